/*
 * Translates the WPF interface from Hungarian source strings into six other languages and
 * remembers the chosen language between runs. A single text catalog is parsed once into a lookup
 * keyed by the exact Hungarian text. Translate, Format and the two cost formatters read from that
 * lookup according to CurrentCode. Initialize must run first: it records the Windows language and
 * then calls SetLanguage with the saved code or the system code. ApplyTo walks an element tree,
 * stores each element's original Hungarian text in a shared table and replaces the displayed text,
 * while property watchers translate text that other code assigns later. A static flag stops the
 * service's own writes from being recorded as new source text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace QuizImageGenerator.Services;

/// <summary>
/// Built-in localization service; Hungarian is the developer-language fallback.
/// </summary>
public static class LocalizationService
{
    /// <summary>
    /// Two-letter codes in catalog column order: index 0 is the Hungarian source column, and
    /// indexes 1 to 6 name the language of each later column, so BuildTranslations maps column i to
    /// CultureCodes[i]. NormalizeCode also accepts only these codes. Reordering this array without
    /// reordering every catalog column would assign texts to the wrong language. It is declared
    /// above Translations because static fields initialize in textual order and BuildTranslations
    /// reads it.
    /// </summary>
    private static readonly string[] CultureCodes = ["hu", "en", "de", "es", "fr", "ru", "it"];
    /// <summary>
    /// Holds one row per source string, with rows separated by a real newline and fields by the
    /// broken bar '¦'. The first field is the exact Hungarian lookup key, and the next six follow
    /// CultureCodes order. Inside a field, the two-character sequence backslash-n stands for a line
    /// break that Decode restores. The pipe '|' in file-dialog filter rows is ordinary text, not a
    /// separator. Every row needs exactly seven fields. Placeholders such as {0} must match across
    /// all fields, because Format passes the translated field to string.Format. Rows starting with
    /// '#' are skipped.
    /// </summary>
    private const string Catalog =
        "# HU¦EN¦DE¦ES¦FR¦RU¦IT\n" +
        "Kvízkészítő és képgeneráló¦Quiz creator and image generator¦Quiz- und Bildgenerator¦Creador de cuestionarios y generador de imágenes¦Créateur de quiz et générateur d’images¦Конструктор викторин и генератор изображений¦Creatore di quiz e generatore di immagini\n" +
        "Nyelv¦Language¦Sprache¦Idioma¦Langue¦Язык¦Lingua\n" +
        "Nyelv: Magyar¦Language: English¦Sprache: Deutsch¦Idioma: Español¦Langue : Français¦Язык: Русский¦Lingua: Italiano\n" +
        "Nyelvi beállítások megnyitása¦Open language settings¦Spracheinstellungen öffnen¦Abrir la configuración de idioma¦Ouvrir les paramètres de langue¦Открыть настройки языка¦Apri le impostazioni della lingua\n" +
        "●  Helyi projekt¦●  Local project¦●  Lokales Projekt¦●  Proyecto local¦●  Projet local¦●  Локальный проект¦●  Progetto locale\n" +
        "MUNKAFOLYAMAT¦WORKFLOW¦ARBEITSABLAUF¦FLUJO DE TRABAJO¦FLUX DE TRAVAIL¦РАБОЧИЙ ПРОЦЕСС¦FLUSSO DI LAVORO\n" +
        "Projekt¦Project¦Projekt¦Proyecto¦Projet¦Проект¦Progetto\n" +
        "Kérdések¦Questions¦Fragen¦Preguntas¦Questions¦Вопросы¦Domande\n" +
        "Képek¦Images¦Bilder¦Imágenes¦Images¦Изображения¦Immagini\n" +
        "Export¦Export¦Export¦Exportar¦Export¦Экспорт¦Esporta\n" +
        "Beállítások¦Settings¦Einstellungen¦Configuración¦Paramètres¦Настройки¦Impostazioni\n" +
        "Segítség és információ¦Help and information¦Hilfe und Informationen¦Ayuda e información¦Aide et informations¦Помощь и сведения¦Aiuto e informazioni\n" +
        "Súgó¦Help¦Hilfe¦Ayuda¦Aide¦Справка¦Guida\n" +
        "Frissítés¦Updates¦Updates¦Actualizaciones¦Mises à jour¦Обновления¦Aggiornamenti\n" +
        "A Studio használatának lépései¦How to use Studio¦Studio verwenden¦Cómo usar Studio¦Utiliser Studio¦Как пользоваться Studio¦Come usare Studio\n" +
        "Verzió és telepítés¦Version and installation¦Version und Installation¦Versión e instalación¦Version et installation¦Версия и установка¦Versione e installazione\n" +
        "Offline elérhető tájékoztatás¦Notice available offline¦Offline verfügbare Hinweise¦Aviso disponible sin conexión¦Notice disponible hors ligne¦Уведомление доступно офлайн¦Informativa disponibile offline\n" +
        "A munka menete¦Workflow¦Arbeitsablauf¦Flujo de trabajo¦Déroulement¦Порядок работы¦Procedura\n" +
        "API-kulcs és mentés¦API key and saving¦API-Schlüssel und Speichern¦Clave API y guardado¦Clé API et sauvegarde¦API-ключ и сохранение¦Chiave API e salvataggio\n" +
        "Telepített verzió: {0}¦Installed version: {0}¦Installierte Version: {0}¦Versión instalada: {0}¦Version installée : {0}¦Установленная версия: {0}¦Versione installata: {0}\n" +
        "1. A Projekt oldalon adja meg a kvíz címét, témáját, nyelvét és a kérdések számát.\\n2. A Kérdések oldalon ellenőrizze és szükség esetén szerkessze a kérdéseket.\\n3. A Képek oldalon hozza létre vagy cserélje a képeket, és ellenőrizze a képleírásokat.\\n4. Az Export oldalon készítsen RapidQuizMaker JSON- vagy ZIP-csomagot.¦1. On Project, enter the quiz title, topic, language and number of questions.\\n2. On Questions, review and edit the questions.\\n3. On Images, create or replace images and review their descriptions.\\n4. On Export, create a RapidQuizMaker JSON or ZIP package.¦1. Unter Projekt Titel, Thema, Sprache und Anzahl der Fragen eingeben.\\n2. Unter Fragen die Fragen prüfen und bearbeiten.\\n3. Unter Bilder Bilder erstellen oder ersetzen und Beschreibungen prüfen.\\n4. Unter Export ein RapidQuizMaker-JSON- oder ZIP-Paket erstellen.¦1. En Proyecto, indique título, tema, idioma y número de preguntas.\\n2. En Preguntas, revise y edite las preguntas.\\n3. En Imágenes, cree o sustituya imágenes y revise sus descripciones.\\n4. En Exportar, cree un paquete JSON o ZIP de RapidQuizMaker.¦1. Dans Projet, indiquez le titre, le sujet, la langue et le nombre de questions.\\n2. Dans Questions, vérifiez et modifiez les questions.\\n3. Dans Images, créez ou remplacez les images et vérifiez leurs descriptions.\\n4. Dans Export, créez un paquet JSON ou ZIP RapidQuizMaker.¦1. В разделе «Проект» задайте название, тему, язык и число вопросов.\\n2. В разделе «Вопросы» проверьте и отредактируйте вопросы.\\n3. В разделе «Изображения» создайте или замените изображения и проверьте описания.\\n4. В разделе «Экспорт» создайте пакет JSON или ZIP для RapidQuizMaker.¦1. In Progetto inserisci titolo, argomento, lingua e numero di domande.\\n2. In Domande controlla e modifica le domande.\\n3. In Immagini crea o sostituisci le immagini e controlla le descrizioni.\\n4. In Esporta crea un pacchetto JSON o ZIP RapidQuizMaker.\n" +
        "A Beállítások oldalon válasszon OpenAI vagy Google Gemini szolgáltatót, majd adja meg a saját API-kulcsát. A külső szolgáltató díjat számíthat fel. A Studio-projektet rendszeresen mentse el, és az MI által létrehozott tartalmat közzététel előtt ellenőrizze.¦In Settings, choose OpenAI or Google Gemini and enter your own API key. The provider may charge for API use. Save your Studio project regularly and review AI-generated content before publishing.¦Wählen Sie unter Einstellungen OpenAI oder Google Gemini und geben Sie Ihren eigenen API-Schlüssel ein. Der Anbieter kann Gebühren verlangen. Speichern Sie Ihr Studio-Projekt regelmäßig und prüfen Sie KI-Inhalte vor der Veröffentlichung.¦En Configuración, elija OpenAI o Google Gemini e introduzca su propia clave API. El proveedor puede cobrar por el uso. Guarde el proyecto con frecuencia y revise el contenido generado por IA antes de publicarlo.¦Dans Paramètres, choisissez OpenAI ou Google Gemini et saisissez votre clé API. Le fournisseur peut facturer l'utilisation. Enregistrez régulièrement le projet et vérifiez le contenu généré par IA avant publication.¦В настройках выберите OpenAI или Google Gemini и введите свой API-ключ. Провайдер может взимать плату. Регулярно сохраняйте проект и проверяйте материалы ИИ перед публикацией.¦Nelle Impostazioni scegli OpenAI o Google Gemini e inserisci la tua chiave API. Il provider può addebitare costi. Salva regolarmente il progetto e verifica i contenuti generati dall'IA prima della pubblicazione.\n" +
        "A program jelenleg nem ellenőrzi automatikusan, hogy elérhető-e újabb kiadás. Frissítéshez mentse el a projektet, zárja be a Studiót, majd futtassa az új kiadás telepítőjét. Az API-kulcsok a felhasználói AppData mappában találhatók; a fontos projektjeiről készítsen biztonsági másolatot.¦The application does not currently check for new releases automatically. To update, save your project, close Studio and run the new installer. API keys are stored in your user AppData folder; back up important projects.¦Die Anwendung sucht derzeit nicht automatisch nach neuen Versionen. Zum Aktualisieren das Projekt speichern, Studio schließen und das neue Installationsprogramm starten. API-Schlüssel liegen im AppData-Ordner; sichern Sie wichtige Projekte.¦La aplicación no comprueba automáticamente si hay nuevas versiones. Para actualizar, guarde el proyecto, cierre Studio y ejecute el nuevo instalador. Las claves API están en AppData; haga copias de seguridad de los proyectos importantes.¦L'application ne vérifie pas automatiquement les nouvelles versions. Pour mettre à jour, enregistrez le projet, fermez Studio, puis lancez le nouvel installateur. Les clés API sont dans AppData ; sauvegardez vos projets importants.¦Программа пока не проверяет новые версии автоматически. Для обновления сохраните проект, закройте Studio и запустите новый установщик. API-ключи находятся в папке AppData; создайте копии важных проектов.¦Il programma non controlla automaticamente le nuove versioni. Per aggiornare, salva il progetto, chiudi Studio e avvia il nuovo installer. Le chiavi API sono nella cartella AppData; esegui il backup dei progetti importanti.\n" +
        "Tájékoztatás¦Information¦Information¦Información¦Informations¦Информация¦Informazioni\n" +
        "Adatkezelési tájékoztató¦Privacy notice¦Datenschutzhinweise¦Aviso de privacidad¦Notice de confidentialité¦Уведомление о конфиденциальности¦Informativa sulla privacy\n" +
        "Felhasználói szerződés¦User agreement¦Nutzungsvereinbarung¦Acuerdo de usuario¦Contrat d'utilisation¦Пользовательское соглашение¦Contratto di utilizzo\n" +
        "A Studio használati feltételei¦Studio terms of use¦Nutzungsbedingungen für Studio¦Condiciones de uso de Studio¦Conditions d'utilisation de Studio¦Условия использования Studio¦Condizioni d'uso di Studio\n" +
        "A szerződés hivatalos szövege magyar nyelvű.¦The official agreement is in Hungarian.¦Der verbindliche Vertragstext ist auf Ungarisch.¦El texto oficial del acuerdo está en húngaro.¦Le texte officiel du contrat est en hongrois.¦Официальный текст соглашения составлен на венгерском языке.¦Il testo ufficiale del contratto è in ungherese.\n" +
        "RapidQuizMaker kapcsolat¦RapidQuizMaker connection¦RapidQuizMaker-Verbindung¦Conexión con RapidQuizMaker¦Connexion RapidQuizMaker¦Подключение RapidQuizMaker¦Connessione RapidQuizMaker\n" +
        "JSON- és hordozható ZIP-export használatra kész.¦JSON and portable ZIP export are ready to use.¦JSON- und portabler ZIP-Export sind einsatzbereit.¦La exportación JSON y ZIP portátil está lista.¦L’export JSON et ZIP portable est prêt.¦Экспорт JSON и переносимого ZIP готов.¦L’esportazione JSON e ZIP portabile è pronta.\n" +
        "Névtelen projekt¦Untitled project¦Unbenanntes Projekt¦Proyecto sin título¦Projet sans titre¦Проект без названия¦Progetto senza titolo\n" +
        "Projekt áttekintése¦Project overview¦Projektübersicht¦Resumen del proyecto¦Vue d’ensemble du projet¦Обзор проекта¦Panoramica del progetto\n" +
        "Adja meg a készítendő kvíz alapadatait, vagy nyisson meg egy meglévő RapidQuizMaker-fájlt.¦Enter the basic quiz details or open an existing RapidQuizMaker file.¦Geben Sie die Quiz-Grunddaten ein oder öffnen Sie eine vorhandene RapidQuizMaker-Datei.¦Introduzca los datos básicos del cuestionario o abra un archivo de RapidQuizMaker.¦Saisissez les informations de base du quiz ou ouvrez un fichier RapidQuizMaker existant.¦Введите основные данные викторины или откройте существующий файл RapidQuizMaker.¦Inserisci i dati di base del quiz o apri un file RapidQuizMaker esistente.\n" +
        "Új kvíz létrehozása¦Create a new quiz¦Neues Quiz erstellen¦Crear un cuestionario nuevo¦Créer un nouveau quiz¦Создать новую викторину¦Crea un nuovo quiz\n" +
        "Projekt / kvíz címe¦Project / quiz title¦Projekt-/Quiztitel¦Título del proyecto / cuestionario¦Titre du projet / quiz¦Название проекта / викторины¦Titolo del progetto / quiz\n" +
        "Témakör¦Topic¦Thema¦Tema¦Sujet¦Тема¦Argomento\n" +
        "Kvíz nyelve¦Quiz language¦Quizsprache¦Idioma del cuestionario¦Langue du quiz¦Язык викторины¦Lingua del quiz\n" +
        "Magyar¦Hungarian¦Ungarisch¦Húngaro¦Hongrois¦Венгерский¦Ungherese\n" +
        "Angol¦English¦Englisch¦Inglés¦Anglais¦Английский¦Inglese\n" +
        "Német¦German¦Deutsch¦Alemán¦Allemand¦Немецкий¦Tedesco\n" +
        "Spanyol¦Spanish¦Spanisch¦Español¦Espagnol¦Испанский¦Spagnolo\n" +
        "Francia¦French¦Französisch¦Francés¦Français¦Французский¦Francese\n" +
        "Orosz¦Russian¦Russisch¦Ruso¦Russe¦Русский¦Russo\n" +
        "Olasz¦Italian¦Italienisch¦Italiano¦Italien¦Итальянский¦Italiano\n" +
        "Egyéb – az instrukció szerint¦Other – follow the instructions¦Andere – gemäß Anweisung¦Otro – según las instrucciones¦Autre – selon les instructions¦Другой — согласно инструкции¦Altro – secondo le istruzioni\n" +
        "Nehézség¦Difficulty¦Schwierigkeitsgrad¦Dificultad¦Difficulté¦Сложность¦Difficoltà\n" +
        "Könnyű¦Easy¦Leicht¦Fácil¦Facile¦Легко¦Facile\n" +
        "Közepes¦Medium¦Mittel¦Media¦Moyen¦Средне¦Media\n" +
        "Nehéz¦Hard¦Schwer¦Difícil¦Difficile¦Сложно¦Difficile\n" +
        "Kérdések száma¦Number of questions¦Anzahl der Fragen¦Número de preguntas¦Nombre de questions¦Количество вопросов¦Numero di domande\n" +
        "Célcsoport / évfolyam¦Target audience / grade¦Zielgruppe / Klassenstufe¦Público objetivo / curso¦Public cible / niveau¦Целевая аудитория / класс¦Destinatari / classe\n" +
        "Válaszlehetőségek¦Answer options¦Antwortmöglichkeiten¦Opciones de respuesta¦Choix de réponse¦Варианты ответа¦Opzioni di risposta\n" +
        "Magyarázat¦Explanation¦Erklärung¦Explicación¦Explication¦Объяснение¦Spiegazione\n" +
        "Készüljön¦Include¦Erstellen¦Incluir¦Inclure¦Добавлять¦Includi\n" +
        "Ne készüljön¦Do not include¦Nicht erstellen¦No incluir¦Ne pas inclure¦Не добавлять¦Non includere\n" +
        "További instrukció a kérdésekhez¦Additional instructions for questions¦Zusätzliche Anweisungen für Fragen¦Instrucciones adicionales para las preguntas¦Instructions supplémentaires pour les questions¦Дополнительные инструкции для вопросов¦Istruzioni aggiuntive per le domande\n" +
        "A kérdések egymás után, külön API-hívásokban készülnek.¦Questions are generated sequentially in separate API calls.¦Die Fragen werden nacheinander in separaten API-Aufrufen erstellt.¦Las preguntas se generan secuencialmente en llamadas API separadas.¦Les questions sont générées successivement dans des appels API séparés.¦Вопросы создаются последовательно отдельными API-запросами.¦Le domande vengono generate in sequenza con chiamate API separate.\n" +
        "Kérdések generálása¦Generate questions¦Fragen generieren¦Generar preguntas¦Générer les questions¦Создать вопросы¦Genera domande\n" +
        "Meglévő tartalom¦Existing content¦Vorhandene Inhalte¦Contenido existente¦Contenu existant¦Существующее содержимое¦Contenuto esistente\n" +
        "Folytasson egy korábbi projektet vagy töltsön be RapidQuizMaker exportot.¦Continue a previous project or load a RapidQuizMaker export.¦Setzen Sie ein früheres Projekt fort oder laden Sie einen RapidQuizMaker-Export.¦Continúe un proyecto anterior o cargue una exportación de RapidQuizMaker.¦Poursuivez un projet précédent ou chargez un export RapidQuizMaker.¦Продолжите предыдущий проект или загрузите экспорт RapidQuizMaker.¦Continua un progetto precedente o carica un’esportazione RapidQuizMaker.\n" +
        "Projekt megnyitása…¦Open project…¦Projekt öffnen…¦Abrir proyecto…¦Ouvrir un projet…¦Открыть проект…¦Apri progetto…\n" +
        "RapidQuizMaker JSON import…¦Import RapidQuizMaker JSON…¦RapidQuizMaker-JSON importieren…¦Importar JSON de RapidQuizMaker…¦Importer un JSON RapidQuizMaker…¦Импорт JSON RapidQuizMaker…¦Importa JSON RapidQuizMaker…\n" +
        "RapidQuizMaker ZIP import…¦Import RapidQuizMaker ZIP…¦RapidQuizMaker-ZIP importieren…¦Importar ZIP de RapidQuizMaker…¦Importer un ZIP RapidQuizMaker…¦Импорт ZIP RapidQuizMaker…¦Importa ZIP RapidQuizMaker…\n" +
        "Jelenlegi projekt¦Current project¦Aktuelles Projekt¦Proyecto actual¦Projet actuel¦Текущий проект¦Progetto corrente\n" +
        "Új projekt¦New project¦Neues Projekt¦Proyecto nuevo¦Nouveau projet¦Новый проект¦Nuovo progetto\n" +
        "Projekt mentése¦Save project¦Projekt speichern¦Guardar proyecto¦Enregistrer le projet¦Сохранить проект¦Salva progetto\n" +
        "✓ Projekt mentve¦✓ Project saved¦✓ Projekt gespeichert¦✓ Proyecto guardado¦✓ Projet enregistré¦✓ Проект сохранён¦✓ Progetto salvato\n" +
        "Tovább a képgeneráláshoz¦Continue to image generation¦Weiter zur Bildgenerierung¦Continuar con la generación de imágenes¦Continuer vers la génération d’images¦Перейти к созданию изображений¦Continua alla generazione delle immagini\n" +
        "A kérdések, válaszlehetőségek és helyes válasz ellenőrzése és szerkesztése.¦Review and edit questions, answer options and the correct answer.¦Fragen, Antwortmöglichkeiten und richtige Antwort prüfen und bearbeiten.¦Revise y edite las preguntas, opciones y respuesta correcta.¦Vérifiez et modifiez les questions, les choix et la bonne réponse.¦Проверяйте и редактируйте вопросы, варианты и правильный ответ.¦Controlla e modifica domande, opzioni e risposta corretta.\n" +
        "+ Új kérdés¦+ New question¦+ Neue Frage¦+ Nueva pregunta¦+ Nouvelle question¦+ Новый вопрос¦+ Nuova domanda\n" +
        "Kijelölt törlése¦Delete selected¦Auswahl löschen¦Eliminar selección¦Supprimer la sélection¦Удалить выбранное¦Elimina selezionata\n" +
        "Kérdéslista¦Question list¦Fragenliste¦Lista de preguntas¦Liste des questions¦Список вопросов¦Elenco domande\n" +
        "Szűrés és állapot szerinti áttekintés¦Filter and status overview¦Filter- und Statusübersicht¦Filtro y resumen de estado¦Filtre et aperçu de l’état¦Фильтр и обзор состояния¦Filtro e riepilogo stato\n" +
        "Állapot¦Status¦Status¦Estado¦État¦Статус¦Stato\n" +
        "Kérdés¦Question¦Frage¦Pregunta¦Question¦Вопрос¦Domanda\n" +
        "Kép¦Image¦Bild¦Imagen¦Image¦Изображение¦Immagine\n" +
        "Kérdés szerkesztése¦Edit question¦Frage bearbeiten¦Editar pregunta¦Modifier la question¦Редактировать вопрос¦Modifica domanda\n" +
        "A rádiógomb jelöli a helyes választ. Mentéskor a program szerkezetileg ellenőrzi a kérdést.¦The radio button marks the correct answer. The question structure is validated when saved.¦Das Optionsfeld markiert die richtige Antwort. Beim Speichern wird die Struktur geprüft.¦El botón de opción marca la respuesta correcta. La estructura se valida al guardar.¦Le bouton radio indique la bonne réponse. La structure est vérifiée à l’enregistrement.¦Переключатель отмечает правильный ответ. При сохранении проверяется структура.¦Il pulsante di opzione indica la risposta corretta. La struttura viene verificata al salvataggio.\n" +
        "Ehhez a kérdéshez még nincs kép.¦This question does not have an image yet.¦Für diese Frage gibt es noch kein Bild.¦Esta pregunta aún no tiene imagen.¦Cette question n’a pas encore d’image.¦Для этого вопроса пока нет изображения.¦Questa domanda non ha ancora un’immagine.\n" +
        "Kép generálása / újragenerálása¦Generate / regenerate image¦Bild generieren / neu generieren¦Generar / regenerar imagen¦Générer / régénérer l’image¦Создать / пересоздать изображение¦Genera / rigenera immagine\n" +
        "Kép cseréje fájlból…¦Replace image from file…¦Bild aus Datei ersetzen…¦Reemplazar imagen desde archivo…¦Remplacer l’image depuis un fichier…¦Заменить изображение из файла…¦Sostituisci immagine da file…\n" +
        "Ellenőrzött¦Reviewed¦Geprüft¦Revisada¦Vérifiée¦Проверено¦Verificata\n" +
        "Ellenőrizetlen¦Not reviewed¦Nicht geprüft¦No revisada¦Non vérifiée¦Не проверено¦Non verificata\n" +
        "Újragenerálás¦Regenerate¦Neu generieren¦Regenerar¦Régénérer¦Пересоздать¦Rigenera\n" +
        "Mentés¦Save¦Speichern¦Guardar¦Enregistrer¦Сохранить¦Salva\n" +
        "Alt text¦Alt text¦Alternativtext¦Texto alternativo¦Texte alternatif¦Альтернативный текст¦Testo alternativo\n" +
        "Kvízképek és egy mondatos alt text generálása kérdésenként, egymás után.¦Generate quiz images and one-sentence alt text sequentially for each question.¦Quizbilder und einzeilige Alternativtexte nacheinander je Frage generieren.¦Genere imágenes y texto alternativo de una frase para cada pregunta.¦Générez successivement une image et un texte alternatif d’une phrase par question.¦Последовательно создавайте изображение и краткое описание для каждого вопроса.¦Genera in sequenza immagini e testo alternativo di una frase per ogni domanda.\n" +
        "Fájlnévminta¦Filename pattern¦Dateinamensmuster¦Patrón de nombre de archivo¦Modèle de nom de fichier¦Шаблон имени файла¦Schema nome file\n" +
        "A # karakterek száma adja a számláló szélességét.¦The number of # characters sets the counter width.¦Die Anzahl der #-Zeichen bestimmt die Zählerbreite.¦El número de caracteres # define el ancho del contador.¦Le nombre de caractères # définit la largeur du compteur.¦Количество символов # задаёт разрядность счётчика.¦Il numero di caratteri # definisce la larghezza del contatore.\n" +
        "Számozás ettől¦Start numbering at¦Nummerierung ab¦Iniciar numeración en¦Numérotation à partir de¦Начать нумерацию с¦Inizia numerazione da\n" +
        "Kimeneti mappa¦Output folder¦Ausgabeordner¦Carpeta de salida¦Dossier de sortie¦Папка вывода¦Cartella di output\n" +
        "Tallózás…¦Browse…¦Durchsuchen…¦Examinar…¦Parcourir…¦Обзор…¦Sfoglia…\n" +
        "Képbeállítások¦Image settings¦Bildeinstellungen¦Configuración de imagen¦Paramètres d’image¦Настройки изображения¦Impostazioni immagine\n" +
        "Oldalarány¦Aspect ratio¦Seitenverhältnis¦Relación de aspecto¦Rapport d’image¦Соотношение сторон¦Proporzioni\n" +
        "Tájolás¦Orientation¦Ausrichtung¦Orientación¦Orientation¦Ориентация¦Orientamento\n" +
        "Landscape¦Landscape¦Querformat¦Horizontal¦Paysage¦Альбомная¦Orizzontale\n" +
        "Portrait¦Portrait¦Hochformat¦Vertical¦Portrait¦Портретная¦Verticale\n" +
        "Méret / Resolution¦Size / Resolution¦Größe / Auflösung¦Tamaño / Resolución¦Taille / Résolution¦Размер / Разрешение¦Dimensione / Risoluzione\n" +
        "Minőség¦Quality¦Qualität¦Calidad¦Qualité¦Качество¦Qualità\n" +
        "Kimeneti formátum¦Output format¦Ausgabeformat¦Formato de salida¦Format de sortie¦Формат вывода¦Formato di output\n" +
        "Instrukciók¦Instructions¦Anweisungen¦Instrucciones¦Instructions¦Инструкции¦Istruzioni\n" +
        "A {question} helyőrző használható. Kézi módosításkor Egyéni instrukcióra vált.¦You can use the {question} placeholder. Manual edits switch to Custom instructions.¦Der Platzhalter {question} kann verwendet werden. Manuelle Änderungen wechseln zu Benutzerdefiniert.¦Puede usar el marcador {question}. Las ediciones manuales cambian a instrucciones personalizadas.¦Vous pouvez utiliser l’espace réservé {question}. Une modification manuelle active les instructions personnalisées.¦Можно использовать заполнитель {question}. Ручные изменения включают пользовательские инструкции.¦È possibile usare il segnaposto {question}. Le modifiche manuali attivano le istruzioni personalizzate.\n" +
        "Instrukciós stílus¦Instruction style¦Anweisungsstil¦Estilo de instrucciones¦Style d’instructions¦Стиль инструкции¦Stile istruzioni\n" +
        "Színes 2D clip-art¦Colorful 2D clip art¦Farbiges 2D-Clipart¦Clip art 2D colorido¦Clipart 2D coloré¦Цветной 2D клипарт¦Clip art 2D colorata\n" +
        "Fotorealisztikus jelenet¦Photorealistic scene¦Fotorealistische Szene¦Escena fotorrealista¦Scène photoréaliste¦Фотореалистичная сцена¦Scena fotorealistica\n" +
        "Fotorealisztikus stúdiókép¦Photorealistic studio image¦Fotorealistisches Studiobild¦Imagen de estudio fotorrealista¦Image de studio photoréaliste¦Фотореалистичное студийное изображение¦Immagine da studio fotorealistica\n" +
        "Tankönyvi digitális illusztráció¦Textbook digital illustration¦Digitale Lehrbuchillustration¦Ilustración digital de libro de texto¦Illustration numérique de manuel¦Цифровая иллюстрация для учебника¦Illustrazione digitale da libro di testo\n" +
        "Minimalista flat vector¦Minimal flat vector¦Minimalistischer Flat Vector¦Vector plano minimalista¦Vecteur plat minimaliste¦Минималистичная плоская векторная графика¦Vettoriale piatto minimalista\n" +
        "Történelmi rekonstrukció¦Historical reconstruction¦Historische Rekonstruktion¦Reconstrucción histórica¦Reconstitution historique¦Историческая реконструкция¦Ricostruzione storica\n" +
        "Vintage metszet¦Vintage engraving¦Vintage-Stich¦Grabado vintage¦Gravure vintage¦Старинная гравюра¦Incisione vintage\n" +
        "3D oktatási render¦3D educational render¦3D-Lernrendering¦Render educativo 3D¦Rendu éducatif 3D¦Учебный 3D-рендер¦Render didattico 3D\n" +
        "Egyéni instrukció¦Custom instructions¦Benutzerdefinierte Anweisungen¦Instrucciones personalizadas¦Instructions personnalisées¦Пользовательские инструкции¦Istruzioni personalizzate\n" +
        "Képmanifest JSON¦Image manifest JSON¦Bildmanifest-JSON¦JSON de manifiesto de imágenes¦JSON de manifeste d’images¦JSON-манифест изображений¦JSON manifest immagini\n" +
        "Képek alap URL-je¦Image base URL¦Bild-Basis-URL¦URL base de imágenes¦URL de base des images¦Базовый URL изображений¦URL di base immagini\n" +
        "Képmanifest fájlnév¦Image manifest filename¦Dateiname des Bildmanifests¦Nombre del manifiesto de imágenes¦Nom du manifeste d’images¦Имя файла манифеста изображений¦Nome file manifest immagini\n" +
        "Mappa megnyitása¦Open folder¦Ordner öffnen¦Abrir carpeta¦Ouvrir le dossier¦Открыть папку¦Apri cartella\n" +
        "Hibásak újra¦Retry failed¦Fehlgeschlagene wiederholen¦Reintentar fallidas¦Réessayer les échecs¦Повторить ошибки¦Riprova errori\n" +
        "Leállítás¦Stop¦Stoppen¦Detener¦Arrêter¦Остановить¦Arresta\n" +
        "Generálás¦Generate¦Generieren¦Generar¦Générer¦Создать¦Genera\n" +
        "Becsült költség: $0.000 0 kép alapján.¦Estimated cost: $0.000 for 0 images.¦Geschätzte Kosten: $0.000 für 0 Bilder.¦Coste estimado: $0.000 para 0 imágenes.¦Coût estimé : $0.000 pour 0 images.¦Ориентировочная стоимость: $0.000 для 0 изображений.¦Costo stimato: $0.000 per 0 immagini.\n" +
        "Nincs futó feladat.¦No active task.¦Keine aktive Aufgabe.¦No hay ninguna tarea activa.¦Aucune tâche active.¦Нет активной задачи.¦Nessuna attività in corso.\n" +
        "Készen áll.¦Ready.¦Bereit.¦Listo.¦Prêt.¦Готово.¦Pronto.\n" +
        "Napló¦Log¦Protokoll¦Registro¦Journal¦Журнал¦Registro\n" +
        "A projekt ellenőrzése és RapidQuizMaker-kompatibilis csomag készítése.¦Validate the project and create a RapidQuizMaker-compatible package.¦Projekt prüfen und ein RapidQuizMaker-kompatibles Paket erstellen.¦Valide el proyecto y cree un paquete compatible con RapidQuizMaker.¦Vérifiez le projet et créez un paquet compatible avec RapidQuizMaker.¦Проверьте проект и создайте пакет, совместимый с RapidQuizMaker.¦Verifica il progetto e crea un pacchetto compatibile con RapidQuizMaker.\n" +
        "Exportálás előtti ellenőrzés¦Pre-export validation¦Prüfung vor dem Export¦Validación previa a la exportación¦Validation avant export¦Проверка перед экспортом¦Verifica pre-esportazione\n" +
        "Exportálási lehetőségek¦Export options¦Exportoptionen¦Opciones de exportación¦Options d’export¦Параметры экспорта¦Opzioni di esportazione\n" +
        "Studio projekt mentése¦Save Studio project¦Studio-Projekt speichern¦Guardar proyecto de Studio¦Enregistrer le projet Studio¦Сохранить проект Studio¦Salva progetto Studio\n" +
        "AI provider, API-kulcs, kulcsfájl és szolgáltatói fiók beállítása.¦Configure the AI provider, API key, key file and provider account.¦AI-Anbieter, API-Schlüssel, Schlüsseldatei und Anbieterkonto konfigurieren.¦Configure el proveedor de IA, la clave API, el archivo de claves y la cuenta.¦Configurez le fournisseur d’IA, la clé API, le fichier de clés et le compte.¦Настройте AI-провайдера, API-ключ, файл ключей и учётную запись.¦Configura provider AI, chiave API, file delle chiavi e account.\n" +
        "Language / Nyelv¦Language¦Sprache¦Idioma¦Langue¦Язык¦Lingua\n" +
        "A program kezelőfelületének nyelve¦Application interface language¦Sprache der Benutzeroberfläche¦Idioma de la interfaz de la aplicación¦Langue de l’interface de l’application¦Язык интерфейса приложения¦Lingua dell’interfaccia\n" +
        "Első indításkor a program és az új kvíz alapnyelve a Windows nyelve; nem támogatott nyelvnél mindkettő angol.¦On first launch, the application and new quizzes use the Windows language; both fall back to English if it is unsupported.¦Beim ersten Start verwenden die Anwendung und neue Quizze die Windows-Sprache; wird sie nicht unterstützt, verwenden beide Englisch.¦En el primer inicio, la aplicación y los cuestionarios nuevos usan el idioma de Windows; si no es compatible, ambos usan inglés.¦Au premier lancement, l’application et les nouveaux quiz utilisent la langue de Windows ; si elle n’est pas prise en charge, les deux utilisent l’anglais.¦При первом запуске приложение и новые викторины используют язык Windows; если он не поддерживается, для обоих используется английский.¦Al primo avvio, l’applicazione e i nuovi quiz usano la lingua di Windows; se non è supportata, entrambi usano l’inglese.\n" +
        "AI provider¦AI provider¦AI-Anbieter¦Proveedor de IA¦Fournisseur d’IA¦AI-провайдер¦Provider AI\n" +
        "API kulcs¦API key¦API-Schlüssel¦Clave API¦Clé API¦API-ключ¦Chiave API\n" +
        "Kulcsfájl¦Key file¦Schlüsseldatei¦Archivo de claves¦Fichier de clés¦Файл ключей¦File chiavi\n" +
        "OpenAI API beállítása¦Set up the OpenAI API¦OpenAI-API einrichten¦Configurar la API de OpenAI¦Configurer l’API OpenAI¦Настройка OpenAI API¦Configura API OpenAI\n" +
        "Google Gemini API beállítása¦Set up the Google Gemini API¦Google Gemini API einrichten¦Configurar la API de Google Gemini¦Configurer l’API Google Gemini¦Настройка Google Gemini API¦Configura API Google Gemini\n" +
        "Regisztráció / bejelentkezés¦Sign up / sign in¦Registrieren / anmelden¦Registrarse / iniciar sesión¦S’inscrire / se connecter¦Регистрация / вход¦Registrazione / accesso\n" +
        "API-kulcsok¦API keys¦API-Schlüssel¦Claves API¦Clés API¦API-ключи¦Chiavi API\n" +
        "Számlázás és kredit¦Billing and credit¦Abrechnung und Guthaben¦Facturación y crédito¦Facturation et crédit¦Оплата и кредит¦Fatturazione e credito\n" +
        "Hivatalos útmutató¦Official guide¦Offizielle Anleitung¦Guía oficial¦Guide officiel¦Официальное руководство¦Guida ufficiale\n" +
        "Kulcs útmutató¦Key guide¦Schlüssel-Anleitung¦Guía de claves¦Guide des clés¦Руководство по ключам¦Guida alle chiavi\n" +
        "Billing útmutató¦Billing guide¦Abrechnungsanleitung¦Guía de facturación¦Guide de facturation¦Руководство по оплате¦Guida alla fatturazione\n" +
        "Az API-kredit és a ChatGPT-előfizetés egymástól külön szolgáltatás.¦API credit and a ChatGPT subscription are separate services.¦API-Guthaben und ChatGPT-Abonnement sind separate Dienste.¦El crédito de API y la suscripción a ChatGPT son servicios separados.¦Le crédit API et l’abonnement ChatGPT sont des services distincts.¦Кредит API и подписка ChatGPT — разные услуги.¦Il credito API e l’abbonamento ChatGPT sono servizi separati.\n" +
        "Ellenőrzés¦Validation¦Prüfung¦Validación¦Validation¦Проверка¦Verifica\n" +
        "Hiba¦Error¦Fehler¦Error¦Erreur¦Ошибка¦Errore\n" +
        "Mentési hiba¦Save error¦Speicherfehler¦Error al guardar¦Erreur d’enregistrement¦Ошибка сохранения¦Errore di salvataggio\n" +
        "Megnyitási hiba¦Open error¦Öffnungsfehler¦Error al abrir¦Erreur d’ouverture¦Ошибка открытия¦Errore di apertura\n" +
        "Kérdésgenerálási hiba¦Question generation error¦Fehler bei der Fragengenerierung¦Error al generar preguntas¦Erreur de génération des questions¦Ошибка создания вопросов¦Errore generazione domande\n" +
        "Képleírási hiba¦Image description error¦Fehler bei der Bildbeschreibung¦Error de descripción de imagen¦Erreur de description d’image¦Ошибка описания изображения¦Errore descrizione immagine\n" +
        "Képcsere hiba¦Image replacement error¦Fehler beim Bildersatz¦Error al reemplazar la imagen¦Erreur de remplacement de l’image¦Ошибка замены изображения¦Errore sostituzione immagine\n" +
        "Kérdés törlése¦Delete question¦Frage löschen¦Eliminar pregunta¦Supprimer la question¦Удалить вопрос¦Elimina domanda\n" +
        "Projekt mentése bezárás előtt¦Save project before closing¦Projekt vor dem Schließen speichern¦Guardar proyecto antes de cerrar¦Enregistrer le projet avant de fermer¦Сохранить проект перед закрытием¦Salva il progetto prima di chiudere\n" +
        "Folyamatban lévő művelet¦Operation in progress¦Vorgang läuft¦Operación en curso¦Opération en cours¦Операция выполняется¦Operazione in corso\n" +
        "Instrukciós stílus váltása¦Change instruction style¦Anweisungsstil wechseln¦Cambiar estilo de instrucciones¦Changer le style d’instructions¦Смена стиля инструкции¦Cambia stile istruzioni\n" +
        "Válasszon providert.¦Select a provider.¦Wählen Sie einen Anbieter.¦Seleccione un proveedor.¦Sélectionnez un fournisseur.¦Выберите провайдера.¦Seleziona un provider.\n" +
        "Nincs API kulcs megadva a kiválasztott providerhez.¦No API key is set for the selected provider.¦Für den ausgewählten Anbieter ist kein API-Schlüssel festgelegt.¦No hay una clave API para el proveedor seleccionado.¦Aucune clé API n’est définie pour le fournisseur sélectionné.¦Для выбранного провайдера не задан API-ключ.¦Nessuna chiave API impostata per il provider selezionato.\n" +
        "Az instrukciók mező nem lehet üres.¦The instructions field cannot be empty.¦Das Anweisungsfeld darf nicht leer sein.¦El campo de instrucciones no puede estar vacío.¦Le champ des instructions ne peut pas être vide.¦Поле инструкций не может быть пустым.¦Il campo delle istruzioni non può essere vuoto.\n" +
        "Adja meg a kvíz témakörét.¦Enter the quiz topic.¦Geben Sie das Quizthema ein.¦Introduzca el tema del cuestionario.¦Saisissez le sujet du quiz.¦Введите тему викторины.¦Inserisci l’argomento del quiz.\n" +
        "A kérdések száma 1 és 200 közötti egész szám legyen.¦The number of questions must be an integer from 1 to 200.¦Die Anzahl der Fragen muss eine ganze Zahl zwischen 1 und 200 sein.¦El número de preguntas debe ser un entero entre 1 y 200.¦Le nombre de questions doit être un entier compris entre 1 et 200.¦Количество вопросов должно быть целым числом от 1 до 200.¦Il numero di domande deve essere un intero da 1 a 200.\n" +
        "A kiválasztott kérdés nem található a projektben.¦The selected question could not be found in the project.¦Die ausgewählte Frage wurde im Projekt nicht gefunden.¦No se encontró la pregunta seleccionada en el proyecto.¦La question sélectionnée est introuvable dans le projet.¦Выбранный вопрос не найден в проекте.¦La domanda selezionata non è stata trovata nel progetto.\n" +
        "Válasszon kimeneti mappát a JSON fájlhoz.¦Select an output folder for the JSON file.¦Wählen Sie einen Ausgabeordner für die JSON-Datei.¦Seleccione una carpeta de salida para el archivo JSON.¦Sélectionnez un dossier de sortie pour le fichier JSON.¦Выберите папку вывода для файла JSON.¦Seleziona una cartella di output per il file JSON.\n" +
        "Adja meg az API-kulcsot a Beállítások oldalon.¦Enter the API key on the Settings page.¦Geben Sie den API-Schlüssel auf der Einstellungsseite ein.¦Introduzca la clave API en Configuración.¦Saisissez la clé API dans les Paramètres.¦Введите API-ключ на странице настроек.¦Inserisci la chiave API nella pagina Impostazioni.\n" +
        "Projekt mentve¦Project saved¦Projekt gespeichert¦Proyecto guardado¦Projet enregistré¦Проект сохранён¦Progetto salvato\n" +
        "Kérdések generálása folyamatban…¦Question generation in progress…¦Fragengenerierung läuft…¦Generación de preguntas en curso…¦Génération des questions en cours…¦Создание вопросов…¦Generazione domande in corso…\n" +
        "Leállítás folyamatban…¦Stopping…¦Wird gestoppt…¦Deteniendo…¦Arrêt en cours…¦Остановка…¦Arresto in corso…\n" +
        "Generálás befejeződött.¦Generation completed.¦Generierung abgeschlossen.¦Generación completada.¦Génération terminée.¦Создание завершено.¦Generazione completata.\n" +
        "A generálás befejeződött hibákkal.¦Generation completed with errors.¦Generierung mit Fehlern abgeschlossen.¦La generación terminó con errores.¦La génération s’est terminée avec des erreurs.¦Создание завершено с ошибками.¦Generazione completata con errori.\n" +
        "A folyamat leállítva.¦The process was stopped.¦Der Vorgang wurde gestoppt.¦El proceso se detuvo.¦Le processus a été arrêté.¦Процесс остановлен.¦Il processo è stato arrestato.\n" +
        "Várakozik¦Waiting¦Wartet¦En espera¦En attente¦Ожидание¦In attesa\n" +
        "Leállítva¦Stopped¦Gestoppt¦Detenida¦Arrêtée¦Остановлено¦Arrestata\n" +
        "Újrapróbálás¦Retrying¦Erneuter Versuch¦Reintentando¦Nouvel essai¦Повторная попытка¦Nuovo tentativo\n" +
        "Kész¦Done¦Fertig¦Lista¦Terminé¦Готово¦Completata\n" +
        "sikertelen¦failed¦fehlgeschlagen¦fallido¦échoué¦ошибка¦non riuscito\n" +
        "folyamatban¦in progress¦läuft¦en curso¦en cours¦выполняется¦in corso\n" +
        "kérdés elkészült¦question completed¦Frage fertig¦pregunta completada¦question terminée¦вопрос готов¦domanda completata\n" +
        "kérdés generálása¦generating question¦Frage wird generiert¦generando pregunta¦génération de la question¦создание вопроса¦generazione domanda\n" +
        "kép elkészült¦image completed¦Bild fertig¦imagen completada¦image terminée¦изображение готово¦immagine completata\n" +
        "kép alapján¦for images¦für Bilder¦para imágenes¦pour les images¦для изображений¦per immagini\n" +
        "Képleírás¦Image description¦Bildbeschreibung¦Descripción de imagen¦Description de l’image¦Описание изображения¦Descrizione immagine\n" +
        "kérdés¦question¦Frage¦pregunta¦question¦вопрос¦domanda\n" +
        "kép¦image¦Bild¦imagen¦image¦изображение¦immagine\n" +
        "képgenerálás¦image generation¦Bildgenerierung¦generación de imagen¦génération d’image¦создание изображения¦generazione immagine\n" +
        "provider¦provider¦Anbieter¦proveedor¦fournisseur¦провайдер¦provider\n" +
        "modell¦model¦Modell¦modelo¦modèle¦модель¦modello\n" +
        "másodperc múlva¦seconds¦Sekunden¦segundos¦secondes¦секунд¦secondi\n" +
        "mp múlva¦seconds¦Sekunden¦segundos¦secondes¦секунд¦secondi\n" +
        "Befejezve¦Completed¦Abgeschlossen¦Completado¦Terminé¦Завершено¦Completato\n" +
        "0 kérdés¦0 questions¦0 Fragen¦0 preguntas¦0 question¦0 вопросов¦0 domande\n" +
        "0 kérdés • 0 kép¦0 questions • 0 images¦0 Fragen • 0 Bilder¦0 preguntas • 0 imágenes¦0 question • 0 image¦0 вопросов • 0 изображений¦0 domande • 0 immagini\n" +
        "Fájl¦File¦Datei¦Archivo¦Fichier¦Файл¦File\n" +
        "Próba¦Attempt¦Versuch¦Intento¦Tentative¦Попытка¦Tentativo\n" +
        "Mutat¦Show¦Anzeigen¦Mostrar¦Afficher¦Показать¦Mostra\n" +
        "Első kép: quiz_000.jpg¦First image: quiz_000.jpg¦Erstes Bild: quiz_000.jpg¦Primera imagen: quiz_000.jpg¦Première image : quiz_000.jpg¦Первое изображение: quiz_000.jpg¦Prima immagine: quiz_000.jpg\n" +
        "Húzza függőlegesen az instrukciómező méretezéséhez.¦Drag vertically to resize the instructions field.¦Vertikal ziehen, um das Anweisungsfeld zu skalieren.¦Arrastre verticalmente para cambiar el tamaño del campo.¦Faites glisser verticalement pour redimensionner le champ.¦Перетащите по вертикали, чтобы изменить размер поля.¦Trascina verticalmente per ridimensionare il campo.\n" +
        "Például: 10. évfolyam¦For example: grade 10¦Zum Beispiel: 10. Klasse¦Por ejemplo: 10.º curso¦Par exemple : classe de seconde¦Например: 10-й класс¦Ad esempio: classe 10\n" +
        "Például: A francia forradalom¦For example: The French Revolution¦Zum Beispiel: Die Französische Revolution¦Por ejemplo: La Revolución francesa¦Par exemple : La Révolution française¦Например: Французская революция¦Ad esempio: La Rivoluzione francese\n" +
        "Például: Kerülje a pontos évszámokra épülő kérdéseket.¦For example: Avoid questions based on exact years.¦Zum Beispiel: Fragen zu genauen Jahreszahlen vermeiden.¦Por ejemplo: Evite preguntas basadas en años exactos.¦Par exemple : Évitez les questions fondées sur des années exactes.¦Например: избегайте вопросов, основанных на точных годах.¦Ad esempio: evita domande basate su anni esatti.\n" +
        "Studio-projektnél a Kérdések oldal tartalma jelenik meg; kép-only módban soronként írható be.¦For Studio projects, the Questions page content is shown; in image-only mode enter one question per line.¦Bei Studio-Projekten wird der Inhalt der Fragenseite angezeigt; im Nur-Bild-Modus eine Frage pro Zeile eingeben.¦En proyectos de Studio se muestra la página Preguntas; en modo solo imágenes, una pregunta por línea.¦Pour les projets Studio, le contenu de la page Questions est affiché ; en mode image uniquement, saisissez une question par ligne.¦Для проектов Studio отображается страница вопросов; в режиме только изображений вводите по одному вопросу в строке.¦Nei progetti Studio viene mostrata la pagina Domande; in modalità solo immagini inserisci una domanda per riga.\n" +
        "Régi, csak q/image_url/alt_text mezőket tartalmazó képmanifest. A teljes RapidQuizMaker export az Export oldalon készül.¦Legacy image manifest containing only q/image_url/alt_text fields. Create the full RapidQuizMaker export on the Export page.¦Altes Bildmanifest nur mit q/image_url/alt_text. Den vollständigen RapidQuizMaker-Export auf der Exportseite erstellen.¦Manifiesto antiguo solo con q/image_url/alt_text. Cree la exportación completa en la página Exportar.¦Ancien manifeste contenant uniquement q/image_url/alt_text. Créez l’export complet sur la page Export.¦Старый манифест только с полями q/image_url/alt_text. Полный экспорт создаётся на странице экспорта.¦Manifest precedente con soli campi q/image_url/alt_text. Crea l’esportazione completa nella pagina Esporta.\n" +
        "JSON képek alap URL-je¦Base URL for JSON images¦Basis-URL für JSON-Bilder¦URL base de imágenes JSON¦URL de base des images JSON¦Базовый URL изображений JSON¦URL di base immagini JSON\n" +
        "A JSON képlinkjeihez adja meg a WordPress feltöltési alap URL-jét. A ZIP-hez erre nincs szükség.¦Enter the WordPress upload base URL for JSON image links. ZIP export does not require it.¦Für JSON-Bildlinks die WordPress-Upload-Basis-URL angeben. Für ZIP ist sie nicht erforderlich.¦Introduzca la URL base de cargas de WordPress para los enlaces JSON. El ZIP no la necesita.¦Saisissez l’URL de base des médias WordPress pour les liens JSON. Le ZIP n’en a pas besoin.¦Укажите базовый URL загрузок WordPress для ссылок JSON. Для ZIP он не нужен.¦Inserisci l’URL base dei caricamenti WordPress per i link JSON. Non serve per lo ZIP.\n" +
        "A ZIP domainfüggetlen: a képeket SHA-256 néven csomagolja, a WordPress import új médiaazonosítókat hoz létre.¦The ZIP is domain-independent: images use SHA-256 names and WordPress creates new media IDs during import.¦Das ZIP ist domainunabhängig: Bilder erhalten SHA-256-Namen und WordPress erstellt beim Import neue Medien-IDs.¦El ZIP es independiente del dominio: usa nombres SHA-256 y WordPress crea nuevos ID de medios al importar.¦Le ZIP est indépendant du domaine : les images portent des noms SHA-256 et WordPress crée de nouveaux ID de médias.¦ZIP не зависит от домена: изображения имеют имена SHA-256, а WordPress создаёт новые ID медиа.¦Lo ZIP è indipendente dal dominio: usa nomi SHA-256 e WordPress crea nuovi ID media all’importazione.\n" +
        "A beírt kulcs automatikusan mentésre kerül a felhasználói AppData mappában lévő keys.json fájlba.¦The entered key is saved automatically to keys.json in your user AppData folder.¦Der eingegebene Schlüssel wird automatisch in keys.json im AppData-Ordner des Benutzers gespeichert.¦La clave introducida se guarda automáticamente en keys.json dentro de la carpeta AppData del usuario.¦La clé saisie est enregistrée automatiquement dans keys.json, dans le dossier AppData de l’utilisateur.¦Введённый ключ автоматически сохраняется в keys.json в пользовательской папке AppData.¦La chiave inserita viene salvata automaticamente in keys.json nella cartella AppData dell’utente.\n" +
        "Számlázás és egyenleg megnyitása¦Open billing and balance¦Abrechnung und Guthaben öffnen¦Abrir facturación y saldo¦Ouvrir la facturation et le solde¦Открыть оплату и баланс¦Apri fatturazione e saldo\n" +
        "A fizetős szint és a feltöltési lehetőség a Google-fiókhoz, projekthez és elérhető számlázási csomaghoz igazodhat.¦Paid tier and top-up options may depend on the Google account, project and available billing plan.¦Bezahlstufe und Aufladeoptionen können vom Google-Konto, Projekt und Abrechnungsplan abhängen.¦El nivel de pago y la recarga pueden depender de la cuenta, el proyecto y el plan disponible.¦Le niveau payant et la recharge peuvent dépendre du compte Google, du projet et du plan disponible.¦Платный уровень и пополнение зависят от аккаунта Google, проекта и доступного плана.¦Il livello a pagamento e la ricarica possono dipendere dall’account Google, dal progetto e dal piano disponibile.\n" +
        "○  0 kérdés áll rendelkezésre¦○  0 questions available¦○  0 Fragen verfügbar¦○  0 preguntas disponibles¦○  0 question disponible¦○  Доступно 0 вопросов¦○  0 domande disponibili\n" +
        "○  0 kép készült el¦○  0 images completed¦○  0 Bilder fertig¦○  0 imágenes completadas¦○  0 image terminée¦○  Готово 0 изображений¦○  0 immagini completate\n" +
        "○  Nincs ellenőrizhető kérdés¦○  No questions to validate¦○  Keine Fragen zur Prüfung¦○  No hay preguntas para validar¦○  Aucune question à vérifier¦○  Нет вопросов для проверки¦○  Nessuna domanda da verificare\n" +
        "AI provider: OpenAI • GPT-5 Nano¦AI provider: OpenAI • GPT-5 Nano¦AI-Anbieter: OpenAI • GPT-5 Nano¦Proveedor de IA: OpenAI • GPT-5 Nano¦Fournisseur d’IA : OpenAI • GPT-5 Nano¦AI-провайдер: OpenAI • GPT-5 Nano¦Provider AI: OpenAI • GPT-5 Nano\n" +
        "AI provider: OpenAI • kép: GPT Image 2 • alt text: GPT-5 Nano vision¦AI provider: OpenAI • image: GPT Image 2 • alt text: GPT-5 Nano vision¦AI-Anbieter: OpenAI • Bild: GPT Image 2 • Alternativtext: GPT-5 Nano vision¦Proveedor de IA: OpenAI • imagen: GPT Image 2 • texto alternativo: GPT-5 Nano vision¦Fournisseur d’IA : OpenAI • image : GPT Image 2 • texte alternatif : GPT-5 Nano vision¦AI-провайдер: OpenAI • изображение: GPT Image 2 • описание: GPT-5 Nano vision¦Provider AI: OpenAI • immagine: GPT Image 2 • testo alternativo: GPT-5 Nano vision\n" +
        "AI provider: OpenAI • kérdés: GPT-5 Nano • kép: GPT Image 2 • alt text: GPT-5 Nano vision¦AI provider: OpenAI • question: GPT-5 Nano • image: GPT Image 2 • alt text: GPT-5 Nano vision¦AI-Anbieter: OpenAI • Frage: GPT-5 Nano • Bild: GPT Image 2 • Alternativtext: GPT-5 Nano vision¦Proveedor de IA: OpenAI • pregunta: GPT-5 Nano • imagen: GPT Image 2 • texto alternativo: GPT-5 Nano vision¦Fournisseur d’IA : OpenAI • question : GPT-5 Nano • image : GPT Image 2 • texte alternatif : GPT-5 Nano vision¦AI-провайдер: OpenAI • вопрос: GPT-5 Nano • изображение: GPT Image 2 • описание: GPT-5 Nano vision¦Provider AI: OpenAI • domanda: GPT-5 Nano • immagine: GPT Image 2 • testo alternativo: GPT-5 Nano vision\n" +
        "1. Regisztráljon vagy jelentkezzen be az OpenAI Platformon.\\n2. Az API Keys oldalon hozzon létre egy új titkos kulcsot.\\n3. A Billing oldalon adjon meg fizetési módot, majd töltsön fel kreditet.\\n4. Másolja a kulcsot a fenti mezőbe. A program a felhasználói AppData mappában menti.¦1. Sign up or sign in to the OpenAI Platform.\\n2. Create a new secret key on the API Keys page.\\n3. Add a payment method and credit on the Billing page.\\n4. Copy the key to the field above. The app saves it in your user AppData folder.¦1. Auf der OpenAI Platform registrieren oder anmelden.\\n2. Auf der API-Keys-Seite einen neuen geheimen Schlüssel erstellen.\\n3. Auf der Billing-Seite Zahlungsmethode und Guthaben hinzufügen.\\n4. Den Schlüssel oben einfügen. Die App speichert ihn im AppData-Ordner des Benutzers.¦1. Regístrese o inicie sesión en OpenAI Platform.\\n2. Cree una clave secreta en API Keys.\\n3. Añada un método de pago y crédito en Billing.\\n4. Copie la clave en el campo superior. La aplicación la guarda en la carpeta AppData del usuario.¦1. Inscrivez-vous ou connectez-vous à OpenAI Platform.\\n2. Créez une clé secrète dans API Keys.\\n3. Ajoutez un moyen de paiement et du crédit dans Billing.\\n4. Copiez la clé dans le champ ci-dessus. L’application l’enregistre dans le dossier AppData de l’utilisateur.¦1. Зарегистрируйтесь или войдите в OpenAI Platform.\\n2. Создайте секретный ключ на странице API Keys.\\n3. Добавьте способ оплаты и кредит на странице Billing.\\n4. Скопируйте ключ в поле выше. Приложение сохранит его в пользовательской папке AppData.¦1. Registrati o accedi a OpenAI Platform.\\n2. Crea una chiave segreta in API Keys.\\n3. Aggiungi metodo di pagamento e credito in Billing.\\n4. Copia la chiave nel campo sopra. L’app la salva nella cartella AppData dell’utente.\n" +
        "1. Jelentkezzen be a Google AI Studio oldalán.\\n2. Az API Keys oldalon hozzon létre vagy válasszon projektet és API-kulcsot.\\n3. Fizetős használathoz a projektnél válassza a Set up billing lehetőséget, kapcsoljon számlázási fiókot, majd szükség esetén töltsön fel kreditet.\\n4. Másolja a kulcsot a fenti mezőbe. A program a felhasználói AppData mappában menti.¦1. Sign in to Google AI Studio.\\n2. Create or select a project and API key on API Keys.\\n3. For paid use, choose Set up billing, link a billing account and add credit if required.\\n4. Copy the key to the field above. The app saves it in your user AppData folder.¦1. Bei Google AI Studio anmelden.\\n2. Auf API Keys ein Projekt und einen API-Schlüssel erstellen oder wählen.\\n3. Für bezahlte Nutzung Set up billing wählen, ein Abrechnungskonto verknüpfen und ggf. Guthaben laden.\\n4. Den Schlüssel oben einfügen. Die App speichert ihn im AppData-Ordner des Benutzers.¦1. Inicie sesión en Google AI Studio.\\n2. Cree o seleccione un proyecto y una clave API.\\n3. Para uso de pago, elija Set up billing, vincule una cuenta y añada crédito si es necesario.\\n4. Copie la clave en el campo superior. La aplicación la guarda en la carpeta AppData del usuario.¦1. Connectez-vous à Google AI Studio.\\n2. Créez ou sélectionnez un projet et une clé API.\\n3. Pour l’usage payant, choisissez Set up billing, associez un compte et ajoutez du crédit si nécessaire.\\n4. Copiez la clé dans le champ ci-dessus. L’application l’enregistre dans le dossier AppData de l’utilisateur.¦1. Войдите в Google AI Studio.\\n2. Создайте или выберите проект и API-ключ.\\n3. Для платного режима выберите Set up billing, привяжите платёжный аккаунт и при необходимости пополните кредит.\\n4. Скопируйте ключ в поле выше. Приложение сохранит его в пользовательской папке AppData.¦1. Accedi a Google AI Studio.\\n2. Crea o seleziona un progetto e una chiave API.\\n3. Per l’uso a pagamento scegli Set up billing, collega un account e aggiungi credito se necessario.\\n4. Copia la chiave nel campo sopra. L’app la salva nella cartella AppData dell’utente.\n" +
        "Kérdések ellenőrzése és szerkesztése¦Review and edit questions¦Fragen prüfen und bearbeiten¦Revisar y editar preguntas¦Vérifier et modifier les questions¦Проверка и редактирование вопросов¦Controlla e modifica domande\n" +
        "Képek és alt text generálása¦Generate images and alt text¦Bilder und Alternativtexte generieren¦Generar imágenes y texto alternativo¦Générer les images et textes alternatifs¦Создание изображений и описаний¦Genera immagini e testo alternativo\n" +
        "RapidQuizMaker export előkészítése¦Prepare RapidQuizMaker export¦RapidQuizMaker-Export vorbereiten¦Preparar exportación de RapidQuizMaker¦Préparer l’export RapidQuizMaker¦Подготовка экспорта RapidQuizMaker¦Prepara esportazione RapidQuizMaker\n" +
        "API-kapcsolatok és kulcsfájl¦API connections and key file¦API-Verbindungen und Schlüsseldatei¦Conexiones API y archivo de claves¦Connexions API et fichier de clés¦API-подключения и файл ключей¦Connessioni API e file chiavi\n" +
        "Studio projekt megnyitása¦Open Studio project¦Studio-Projekt öffnen¦Abrir proyecto de Studio¦Ouvrir un projet Studio¦Открыть проект Studio¦Apri progetto Studio\n" +
        "RapidQuizMaker JSON importálása¦Import RapidQuizMaker JSON¦RapidQuizMaker-JSON importieren¦Importar JSON de RapidQuizMaker¦Importer un JSON RapidQuizMaker¦Импорт JSON RapidQuizMaker¦Importa JSON RapidQuizMaker\n" +
        "RapidQuizMaker ZIP importálása¦Import RapidQuizMaker ZIP¦RapidQuizMaker-ZIP importieren¦Importar ZIP de RapidQuizMaker¦Importer un ZIP RapidQuizMaker¦Импорт ZIP RapidQuizMaker¦Importa ZIP RapidQuizMaker\n" +
        "RapidQuizMaker JSON exportálása¦Export RapidQuizMaker JSON¦RapidQuizMaker-JSON exportieren¦Exportar JSON de RapidQuizMaker¦Exporter le JSON RapidQuizMaker¦Экспорт JSON RapidQuizMaker¦Esporta JSON RapidQuizMaker\n" +
        "RapidQuizMaker ZIP exportálása¦Export RapidQuizMaker ZIP¦RapidQuizMaker-ZIP exportieren¦Exportar ZIP de RapidQuizMaker¦Exporter le ZIP RapidQuizMaker¦Экспорт ZIP RapidQuizMaker¦Esporta ZIP RapidQuizMaker\n" +
        "API kulcsfájl kiválasztása¦Select API key file¦API-Schlüsseldatei auswählen¦Seleccionar archivo de claves API¦Sélectionner le fichier de clés API¦Выбрать файл API-ключей¦Seleziona file chiavi API\n" +
        "Kimeneti mappa kiválasztása¦Select output folder¦Ausgabeordner auswählen¦Seleccionar carpeta de salida¦Sélectionner le dossier de sortie¦Выбрать папку вывода¦Seleziona cartella di output\n" +
        "Kép cseréje fájlból¦Replace image from file¦Bild aus Datei ersetzen¦Reemplazar imagen desde archivo¦Remplacer l’image depuis un fichier¦Заменить изображение из файла¦Sostituisci immagine da file\n" +
        "Nincs¦None¦Keine¦Ninguna¦Aucune¦Нет¦Nessuna\n" +
        "A jelenlegi kérdéssor lecserélődjön az újonnan generált kérdésekre?¦Replace the current questions with the newly generated set?¦Aktuelle Fragen durch die neu generierten ersetzen?¦¿Reemplazar las preguntas actuales por las nuevas?¦Remplacer les questions actuelles par les nouvelles ?¦Заменить текущие вопросы новыми?¦Sostituire le domande correnti con quelle nuove?\n" +
        "A kérdéssor elkészült. Szeretné most menteni a projektet?¦The questions are ready. Save the project now?¦Die Fragen sind fertig. Projekt jetzt speichern?¦Las preguntas están listas. ¿Guardar el proyecto ahora?¦Les questions sont prêtes. Enregistrer le projet maintenant ?¦Вопросы готовы. Сохранить проект сейчас?¦Le domande sono pronte. Salvare ora il progetto?\n" +
        "Az új projekt létrehozása törli a jelenlegi projekt nem mentett adatait a programból. Folytatja?¦Creating a new project removes the current unsaved project data. Continue?¦Ein neues Projekt entfernt die ungespeicherten Daten des aktuellen Projekts. Fortfahren?¦Crear un proyecto nuevo elimina los datos actuales no guardados. ¿Continuar?¦Créer un nouveau projet supprime les données actuelles non enregistrées. Continuer ?¦Создание нового проекта удалит несохранённые данные. Продолжить?¦La creazione di un nuovo progetto rimuove i dati non salvati. Continuare?\n" +
        "Generálás van folyamatban. Először állítsa le vagy várja meg a művelet végét, majd zárja be újra a programot.¦Generation is in progress. Stop it or wait for completion before closing the application.¦Eine Generierung läuft. Stoppen Sie sie oder warten Sie bis zum Abschluss, bevor Sie schließen.¦Hay una generación en curso. Deténgala o espere a que termine antes de cerrar.¦Une génération est en cours. Arrêtez-la ou attendez sa fin avant de fermer.¦Идёт создание. Остановите процесс или дождитесь завершения перед закрытием.¦È in corso una generazione. Arrestala o attendi il completamento prima di chiudere.\n" +
        "A projekt az utolsó mentés óta módosult.\\n\\nIgen: projekt mentése és kilépés.\\nNem: kilépés mentés nélkül.\\nMégse: visszatérés a programba.¦The project has changed since the last save.\\n\\nYes: save and exit.\\nNo: exit without saving.\\nCancel: return to the application.¦Das Projekt wurde seit dem letzten Speichern geändert.\\n\\nJa: speichern und beenden.\\nNein: ohne Speichern beenden.\\nAbbrechen: zum Programm zurückkehren.¦El proyecto ha cambiado desde el último guardado.\\n\\nSí: guardar y salir.\\nNo: salir sin guardar.\\nCancelar: volver a la aplicación.¦Le projet a été modifié depuis le dernier enregistrement.\\n\\nOui : enregistrer et quitter.\\nNon : quitter sans enregistrer.\\nAnnuler : revenir à l’application.¦Проект изменён после последнего сохранения.\\n\\nДа: сохранить и выйти.\\nНет: выйти без сохранения.\\nОтмена: вернуться в программу.¦Il progetto è cambiato dall’ultimo salvataggio.\\n\\nSì: salva ed esci.\\nNo: esci senza salvare.\\nAnnulla: torna all’applicazione.\n" +
        "Az egyéni instrukció módosításai elvesznek, ha másik stílust tölt be. Folytatja?¦Custom instruction changes will be lost when another style is loaded. Continue?¦Änderungen an benutzerdefinierten Anweisungen gehen beim Laden eines anderen Stils verloren. Fortfahren?¦Los cambios de instrucciones personalizadas se perderán al cargar otro estilo. ¿Continuar?¦Les modifications des instructions personnalisées seront perdues en chargeant un autre style. Continuer ?¦Изменения пользовательских инструкций будут потеряны при выборе другого стиля. Продолжить?¦Le modifiche alle istruzioni personalizzate andranno perse caricando un altro stile. Continuare?\n" +
        "A kérdés és mind a négy válaszlehetőség kötelező.¦The question and all four answer options are required.¦Die Frage und alle vier Antwortmöglichkeiten sind erforderlich.¦La pregunta y las cuatro opciones son obligatorias.¦La question et les quatre choix sont obligatoires.¦Вопрос и все четыре варианта ответа обязательны.¦La domanda e tutte e quattro le opzioni sono obbligatorie.\n" +
        "A négy válaszlehetőségnek különbözőnek kell lennie.¦The four answer options must be different.¦Die vier Antwortmöglichkeiten müssen unterschiedlich sein.¦Las cuatro opciones deben ser distintas.¦Les quatre choix doivent être différents.¦Четыре варианта ответа должны различаться.¦Le quattro opzioni devono essere diverse.\n" +
        "A kérdésgeneráláshoz adja meg a kiválasztott provider API-kulcsát a Beállítások oldalon.¦Enter the selected provider’s API key in Settings to generate questions.¦Geben Sie zum Generieren von Fragen den API-Schlüssel des ausgewählten Anbieters in den Einstellungen ein.¦Introduzca en Configuración la clave API del proveedor seleccionado para generar preguntas.¦Saisissez dans les Paramètres la clé API du fournisseur sélectionné pour générer les questions.¦Для создания вопросов укажите API-ключ выбранного провайдера в настройках.¦Per generare domande inserisci nelle Impostazioni la chiave API del provider selezionato.\n" +
        "A kérdésgenerálás leállítva.¦Question generation stopped.¦Fragengenerierung gestoppt.¦Generación de preguntas detenida.¦Génération des questions arrêtée.¦Создание вопросов остановлено.¦Generazione domande arrestata.\n" +
        "A kérdésgenerálás leállítva. {0} elkészült kérdés megmaradt; mentse a projektet.¦Question generation stopped. {0} completed questions were kept; save the project.¦Fragengenerierung gestoppt. {0} fertige Fragen wurden behalten; speichern Sie das Projekt.¦Generación detenida. Se conservaron {0} preguntas; guarde el proyecto.¦Génération arrêtée. {0} questions terminées ont été conservées ; enregistrez le projet.¦Создание вопросов остановлено. Готовых вопросов сохранено: {0}; сохраните проект.¦Generazione arrestata. {0} domande completate sono state conservate; salva il progetto.\n" +
        "A kérdésgenerálás sikertelen.¦Question generation failed.¦Fragengenerierung fehlgeschlagen.¦Error al generar preguntas.¦Échec de la génération des questions.¦Не удалось создать вопросы.¦Generazione domande non riuscita.\n" +
        "A generálás megszakadt. {0} elkészült kérdés megmaradt; mentse a projektet.¦Generation was interrupted. {0} completed questions were kept; save the project.¦Generierung unterbrochen. {0} fertige Fragen wurden behalten; speichern Sie das Projekt.¦Generación interrumpida. Se conservaron {0} preguntas; guarde el proyecto.¦Génération interrompue. {0} questions terminées ont été conservées ; enregistrez le projet.¦Создание вопросов прервано. Готовых вопросов сохранено: {0}; сохраните проект.¦Generazione interrotta. {0} domande completate sono state conservate; salva il progetto.\n" +
        "{0} elkészült kérdés a Kérdések oldalon megmaradt. Mentse a projektet.¦{0} completed questions remain on the Questions page. Save the project.¦{0} fertige Fragen bleiben auf der Seite „Fragen“. Speichern Sie das Projekt.¦Se conservan {0} preguntas en la página Preguntas. Guarde el proyecto.¦{0} questions terminées sont conservées sur la page Questions. Enregistrez le projet.¦Готовых вопросов на странице «Вопросы»: {0}. Сохраните проект.¦{0} domande completate rimangono nella pagina Domande. Salva il progetto.\n" +
        "A kérdésgeneráló nem adott vissza új kérdést.¦The question generator returned no new question.¦Der Fragengenerator hat keine neue Frage zurückgegeben.¦El generador no devolvió ninguna pregunta nueva.¦Le générateur n’a renvoyé aucune nouvelle question.¦Генератор не вернул новый вопрос.¦Il generatore non ha restituito una nuova domanda.\n" +
        "A kérdésgenerálás három próbálkozás után sem sikerült.¦Question generation failed after three attempts.¦Die Fragengenerierung ist nach drei Versuchen fehlgeschlagen.¦La generación falló después de tres intentos.¦La génération a échoué après trois tentatives.¦Создание вопросов не удалось после трёх попыток.¦La generazione è fallita dopo tre tentativi.\n" +
        "A kezdő sorszám nem érvényes nemnegatív egész szám.¦The starting number must be a valid non-negative integer.¦Die Startnummer muss eine gültige nichtnegative Ganzzahl sein.¦El número inicial debe ser un entero no negativo válido.¦Le numéro de départ doit être un entier positif ou nul valide.¦Начальный номер должен быть целым неотрицательным числом.¦Il numero iniziale deve essere un intero non negativo valido.\n" +
        "A megadott kezdő sorszám és a kérdések száma túl nagy.¦The starting number and question count exceed the available range.¦Startnummer und Fragenanzahl überschreiten den verfügbaren Bereich.¦El número inicial y la cantidad de preguntas superan el intervalo disponible.¦Le numéro de départ et le nombre de questions dépassent la plage disponible.¦Начальный номер и количество вопросов превышают допустимый диапазон.¦Il numero iniziale e il numero di domande superano l’intervallo disponibile.\n" +
        "Adjon meg legalább egy kérdést. Egy kérdés egy sorba kerüljön.¦Enter at least one question, one per line.¦Geben Sie mindestens eine Frage ein, eine pro Zeile.¦Introduzca al menos una pregunta, una por línea.¦Saisissez au moins une question, une par ligne.¦Введите хотя бы один вопрос, по одному в строке.¦Inserisci almeno una domanda, una per riga.\n" +
        "Válasszon kimeneti mappát.¦Select an output folder.¦Wählen Sie einen Ausgabeordner.¦Seleccione una carpeta de salida.¦Sélectionnez un dossier de sortie.¦Выберите папку вывода.¦Seleziona una cartella di output.\n" +
        "Válasszon ki egy kérdést.¦Select a question.¦Wählen Sie eine Frage.¦Seleccione una pregunta.¦Sélectionnez une question.¦Выберите вопрос.¦Seleziona una domanda.\n" +
        "Nincs exportálható strukturált kérdés.¦There are no structured questions to export.¦Es gibt keine strukturierten Fragen zum Exportieren.¦No hay preguntas estructuradas para exportar.¦Aucune question structurée à exporter.¦Нет структурированных вопросов для экспорта.¦Non ci sono domande strutturate da esportare.\n" +
        "Minden kép elkészült.¦All images are complete.¦Alle Bilder sind fertig.¦Todas las imágenes están listas.¦Toutes les images sont terminées.¦Все изображения готовы.¦Tutte le immagini sono pronte.\n" +
        "A generálás leállt.¦Generation stopped.¦Die Generierung wurde gestoppt.¦La generación se detuvo.¦La génération a été arrêtée.¦Создание остановлено.¦La generazione è stata arrestata.\n" +
        "A generálás leállt: kredit vagy quota hiba.¦Generation stopped due to a credit or quota error.¦Generierung wegen Guthaben- oder Kontingentfehler gestoppt.¦La generación se detuvo por un error de crédito o cuota.¦La génération s’est arrêtée en raison d’une erreur de crédit ou de quota.¦Создание остановлено из-за ошибки кредита или квоты.¦Generazione arrestata per errore di credito o quota.\n" +
        "A RapidQuizMaker JSON elkészült.¦The RapidQuizMaker JSON is ready.¦Das RapidQuizMaker-JSON ist fertig.¦El JSON de RapidQuizMaker está listo.¦Le JSON RapidQuizMaker est prêt.¦JSON RapidQuizMaker готов.¦Il JSON RapidQuizMaker è pronto.\n" +
        "A hordozható RapidQuizMaker ZIP elkészült.¦The portable RapidQuizMaker ZIP is ready.¦Das portable RapidQuizMaker-ZIP ist fertig.¦El ZIP portátil de RapidQuizMaker está listo.¦Le ZIP portable RapidQuizMaker est prêt.¦Переносимый ZIP RapidQuizMaker готов.¦Lo ZIP portabile RapidQuizMaker è pronto.\n" +
        "JSON importálási hiba¦JSON import error¦JSON-Importfehler¦Error de importación JSON¦Erreur d’import JSON¦Ошибка импорта JSON¦Errore importazione JSON\n" +
        "ZIP importálási hiba¦ZIP import error¦ZIP-Importfehler¦Error de importación ZIP¦Erreur d’import ZIP¦Ошибка импорта ZIP¦Errore importazione ZIP\n" +
        "JSON exportálási hiba¦JSON export error¦JSON-Exportfehler¦Error de exportación JSON¦Erreur d’export JSON¦Ошибка экспорта JSON¦Errore esportazione JSON\n" +
        "ZIP exportálási hiba¦ZIP export error¦ZIP-Exportfehler¦Error de exportación ZIP¦Erreur d’export ZIP¦Ошибка экспорта ZIP¦Errore esportazione ZIP\n" +
        "Kulcsfájl hiba¦Key file error¦Schlüsseldateifehler¦Error del archivo de claves¦Erreur du fichier de clés¦Ошибка файла ключей¦Errore file chiavi\n" +
        "API-kulcs mentési hiba¦API key save error¦Fehler beim Speichern des API-Schlüssels¦Error al guardar la clave API¦Erreur d’enregistrement de la clé API¦Ошибка сохранения API-ключа¦Errore di salvataggio della chiave API\n" +
        "Az API-kulcs nem menthető a helyi kulcsfájlba.\\n\\n{0}¦The API key could not be saved to the local key file.\\n\\n{0}¦Der API-Schlüssel konnte nicht in der lokalen Schlüsseldatei gespeichert werden.\\n\\n{0}¦No se pudo guardar la clave API en el archivo de claves local.\\n\\n{0}¦Impossible d’enregistrer la clé API dans le fichier de clés local.\\n\\n{0}¦Не удалось сохранить API-ключ в локальный файл ключей.\\n\\n{0}¦Impossibile salvare la chiave API nel file locale delle chiavi.\\n\\n{0}\n" +
        "Kép újragenerálása¦Regenerate image¦Bild neu generieren¦Regenerar imagen¦Régénérer l’image¦Повторно создать изображение¦Rigenera immagine\n" +
        "Meglévő képek¦Existing images¦Vorhandene Bilder¦Imágenes existentes¦Images existantes¦Существующие изображения¦Immagini esistenti\n" +
        "képleírás¦image description¦Bildbeschreibung¦descripción de imagen¦description d’image¦описание изображения¦descrizione immagine\n" +
        "Kredit/quota hiba miatt nem indult el.¦Not started because of a credit/quota error.¦Wegen eines Guthaben-/Kontingentfehlers nicht gestartet.¦No se inició debido a un error de crédito/cuota.¦Non démarré en raison d’une erreur de crédit/quota.¦Не запущено из-за ошибки кредита/квоты.¦Non avviato a causa di un errore di credito/quota.\n" +
        "⚠ A generálás kredit vagy quota hiba miatt automatikusan leállt. Ellenőrizze a szolgáltató számlázását / keretét.¦⚠ Generation stopped automatically because of a credit or quota error. Check the provider billing / quota.¦⚠ Die Generierung wurde wegen eines Guthaben- oder Kontingentfehlers automatisch gestoppt. Prüfen Sie Abrechnung / Kontingent des Anbieters.¦⚠ La generación se detuvo automáticamente por un error de crédito o cuota. Compruebe la facturación / cuota del proveedor.¦⚠ La génération s’est arrêtée automatiquement en raison d’une erreur de crédit ou de quota. Vérifiez la facturation / le quota du fournisseur.¦⚠ Генерация автоматически остановлена из-за ошибки кредита или квоты. Проверьте оплату / квоту провайдера.¦⚠ La generazione è stata arrestata automaticamente per un errore di credito o quota. Controlla fatturazione / quota del provider.\n" +
        "A generálás automatikusan leállt, mert a kredit vagy quota valószínűleg elfogyott.¦Generation stopped automatically because the credit or quota was probably exhausted.¦Die Generierung wurde automatisch gestoppt, da Guthaben oder Kontingent wahrscheinlich aufgebraucht ist.¦La generación se detuvo automáticamente porque probablemente se agotó el crédito o la cuota.¦La génération s’est arrêtée automatiquement car le crédit ou le quota est probablement épuisé.¦Генерация автоматически остановлена: вероятно, закончился кредит или квота.¦La generazione è stata arrestata automaticamente perché il credito o la quota sono probabilmente esauriti.\n" +
        "Hivatkozási hiba¦Link error¦Linkfehler¦Error de enlace¦Erreur de lien¦Ошибка ссылки¦Errore collegamento\n" +
        "Újragenerálási hiba¦Regeneration error¦Fehler bei der Neugenerierung¦Error de regeneración¦Erreur de régénération¦Ошибка повторного создания¦Errore rigenerazione\n" +
        "Nincs automatikus keys.json¦No automatic keys.json¦Keine automatische keys.json¦No hay keys.json automático¦Aucun keys.json automatique¦Автоматический keys.json не найден¦Nessun keys.json automatico\n" +
        "Kulcsfájl nem található. Az API kulcs kézzel is megadható.¦Key file not found. You can enter the API key manually.¦Schlüsseldatei nicht gefunden. Der API-Schlüssel kann manuell eingegeben werden.¦No se encontró el archivo de claves. Puede introducir la clave API manualmente.¦Fichier de clés introuvable. Vous pouvez saisir la clé API manuellement.¦Файл ключей не найден. API-ключ можно ввести вручную.¦File delle chiavi non trovato. Puoi inserire manualmente la chiave API.\n" +
        "A kulcsfájl az első API-kulcs mentésekor jön létre.¦The key file is created when you save the first API key.¦Die Schlüsseldatei wird beim Speichern des ersten API-Schlüssels erstellt.¦El archivo de claves se crea al guardar la primera clave API.¦Le fichier de clés est créé lors de l’enregistrement de la première clé API.¦Файл ключей создаётся при сохранении первого API-ключа.¦Il file delle chiavi viene creato al salvataggio della prima chiave API.\n" +
        "Az API-kulcs nem menthető a helyi kulcsfájlba.¦The API key could not be saved to the local key file.¦Der API-Schlüssel konnte nicht in der lokalen Schlüsseldatei gespeichert werden.¦No se pudo guardar la clave API en el archivo de claves local.¦Impossible d’enregistrer la clé API dans le fichier de clés local.¦Не удалось сохранить API-ключ в локальный файл ключей.¦Impossibile salvare la chiave API nel file locale delle chiavi.\n" +
        "API-kulcs mentve: {0}¦API key saved: {0}¦API-Schlüssel gespeichert: {0}¦Clave API guardada: {0}¦Clé API enregistrée : {0}¦API-ключ сохранён: {0}¦Chiave API salvata: {0}\n" +
        "1.5K (ajánlott)¦1.5K (recommended)¦1,5K (empfohlen)¦1,5K (recomendado)¦1,5K (recommandé)¦1,5K (рекомендуется)¦1,5K (consigliato)\n" +
        "• Gemini JPEG → helyi konverzió¦• Gemini JPEG → local conversion¦• Gemini JPEG → lokale Konvertierung¦• Gemini JPEG → conversión local¦• Gemini JPEG → conversion locale¦• Gemini JPEG → локальное преобразование¦• Gemini JPEG → conversione locale\n" +
        "A hivatkozás nem érvényes.¦The link is invalid.¦Der Link ist ungültig.¦El enlace no es válido.¦Le lien n’est pas valide.¦Ссылка недействительна.¦Il collegamento non è valido.\n" +
        "A kulcsfájl nem tölthető be.¦The key file could not be loaded.¦Die Schlüsseldatei konnte nicht geladen werden.¦No se pudo cargar el archivo de claves.¦Impossible de charger le fichier de clés.¦Не удалось загрузить файл ключей.¦Impossibile caricare il file delle chiavi.\n" +
        "Az alapértelmezett instrukciós stílus nem található.¦The default instruction style could not be found.¦Der Standard-Anweisungsstil wurde nicht gefunden.¦No se encontró el estilo de instrucciones predeterminado.¦Le style d’instructions par défaut est introuvable.¦Стиль инструкций по умолчанию не найден.¦Lo stile di istruzioni predefinito non è stato trovato.\n" +
        "Felhasználói leállítás.¦Stopped by the user.¦Vom Benutzer gestoppt.¦Detenido por el usuario.¦Arrêté par l’utilisateur.¦Остановлено пользователем.¦Arrestato dall’utente.\n" +
        "Új projekt létrehozva.¦New project created.¦Neues Projekt erstellt.¦Proyecto nuevo creado.¦Nouveau projet créé.¦Новый проект создан.¦Nuovo progetto creato.\n" +
        "Meglévő JSON fájl¦Existing JSON file¦Vorhandene JSON-Datei¦Archivo JSON existente¦Fichier JSON existant¦Существующий файл JSON¦File JSON esistente\n" +
        "JSON mentés¦Saving JSON¦JSON speichern¦Guardando JSON¦Enregistrement JSON¦Сохранение JSON¦Salvataggio JSON\n" +
        "JSON fájl (*.json)|*.json|Minden fájl (*.*)|*.*¦JSON file (*.json)|*.json|All files (*.*)|*.*¦JSON-Datei (*.json)|*.json|Alle Dateien (*.*)|*.*¦Archivo JSON (*.json)|*.json|Todos los archivos (*.*)|*.*¦Fichier JSON (*.json)|*.json|Tous les fichiers (*.*)|*.*¦Файл JSON (*.json)|*.json|Все файлы (*.*)|*.*¦File JSON (*.json)|*.json|Tutti i file (*.*)|*.*\n" +
        "Példa: https://site.name/images/¦Example: https://site.name/images/¦Beispiel: https://site.name/images/¦Ejemplo: https://site.name/images/¦Exemple : https://site.name/images/¦Пример: https://site.name/images/¦Esempio: https://site.name/images/\n" +
        "Például: https://site.hu/wp-content/uploads/2026/08/¦Example: https://site.hu/wp-content/uploads/2026/08/¦Beispiel: https://site.hu/wp-content/uploads/2026/08/¦Ejemplo: https://site.hu/wp-content/uploads/2026/08/¦Exemple : https://site.hu/wp-content/uploads/2026/08/¦Пример: https://site.hu/wp-content/uploads/2026/08/¦Esempio: https://site.hu/wp-content/uploads/2026/08/\n" +
        "RapidQuizMaker ZIP – JSON és képek¦RapidQuizMaker ZIP – JSON and images¦RapidQuizMaker-ZIP – JSON und Bilder¦ZIP de RapidQuizMaker – JSON e imágenes¦ZIP RapidQuizMaker – JSON et images¦ZIP RapidQuizMaker — JSON и изображения¦ZIP RapidQuizMaker – JSON e immagini\n" +
        "Elkészült: {0}/{1} kérdés • Generálás: {2}/{1}. kérdés • AI provider: {3} • {4}¦Completed: {0}/{1} questions • Generating question {2}/{1} • AI provider: {3} • {4}¦Fertig: {0}/{1} Fragen • Frage {2}/{1} wird generiert • AI-Anbieter: {3} • {4}¦Completadas: {0}/{1} preguntas • Generando la pregunta {2}/{1} • Proveedor de IA: {3} • {4}¦Terminées : {0}/{1} questions • Génération de la question {2}/{1} • Fournisseur d’IA : {3} • {4}¦Готово: {0}/{1} вопросов • Создание вопроса {2}/{1} • AI-провайдер: {3} • {4}¦Completate: {0}/{1} domande • Generazione della domanda {2}/{1} • Provider AI: {3} • {4}\n" +
        "Elkészült: {0}/{1} kérdés.¦Completed: {0}/{1} questions.¦Fertig: {0}/{1} Fragen.¦Completadas: {0}/{1} preguntas.¦Terminées : {0}/{1} questions.¦Готово: {0}/{1} вопросов.¦Completate: {0}/{1} domande.\n" +
        "Elkészült {0} kérdés. A Kérdések oldalon ellenőrizheti őket.¦Generated {0} questions. Review them on the Questions page.¦{0} Fragen wurden erstellt. Prüfen Sie sie auf der Seite „Fragen“.¦Se han generado {0} preguntas. Revíselas en la página Preguntas.¦{0} questions ont été générées. Vérifiez-les sur la page Questions.¦Создано вопросов: {0}. Проверьте их на странице «Вопросы».¦Sono state generate {0} domande. Controllale nella pagina Domande.\n" +
        "Elkészült: {0}/{1} kérdés • {2}/{1}. kérdés: átmeneti generálási hiba, újrapróbálás {3} másodperc múlva…¦Completed: {0}/{1} questions • Question {2}/{1}: temporary generation error, retrying in {3} seconds…¦Fertig: {0}/{1} Fragen • Frage {2}/{1}: vorübergehender Generierungsfehler, neuer Versuch in {3} Sekunden…¦Completadas: {0}/{1} preguntas • Pregunta {2}/{1}: error temporal de generación, nuevo intento en {3} segundos…¦Terminées : {0}/{1} questions • Question {2}/{1} : erreur temporaire de génération, nouvelle tentative dans {3} secondes…¦Готово: {0}/{1} вопросов • Вопрос {2}/{1}: временная ошибка создания, повтор через {3} с…¦Completate: {0}/{1} domande • Domanda {2}/{1}: errore temporaneo di generazione, nuovo tentativo tra {3} secondi…\n" +
        "✓ Projekt mentve\\n{0}¦✓ Project saved\\n{0}¦✓ Projekt gespeichert\\n{0}¦✓ Proyecto guardado\\n{0}¦✓ Projet enregistré\\n{0}¦✓ Проект сохранён\\n{0}¦✓ Progetto salvato\\n{0}\n" +
        "Projekt mentve: {0}¦Project saved: {0}¦Projekt gespeichert: {0}¦Proyecto guardado: {0}¦Projet enregistré : {0}¦Проект сохранён: {0}¦Progetto salvato: {0}\n" +
        "Képleírás folytatása: {0}¦Continuing image description: {0}¦Bildbeschreibung wird fortgesetzt: {0}¦Continuando la descripción de imagen: {0}¦Suite de la description d’image : {0}¦Продолжение описания изображения: {0}¦Continuazione della descrizione immagine: {0}\n" +
        "Generálás: {0}¦Generating: {0}¦Generierung: {0}¦Generando: {0}¦Génération : {0}¦Создание: {0}¦Generazione: {0}\n" +
        "Képleírás: {0}¦Image description: {0}¦Bildbeschreibung: {0}¦Descripción de imagen: {0}¦Description d’image : {0}¦Описание изображения: {0}¦Descrizione immagine: {0}\n" +
        "Kérdések: {0}¦Questions: {0}¦Fragen: {0}¦Preguntas: {0}¦Questions : {0}¦Вопросы: {0}¦Domande: {0}\n" +
        "Első kép: {0}¦First image: {0}¦Erstes Bild: {0}¦Primera imagen: {0}¦Première image : {0}¦Первое изображение: {0}¦Prima immagine: {0}\n" +
        "Képek: {0} • {1} → {2}¦Images: {0} • {1} → {2}¦Bilder: {0} • {1} → {2}¦Imágenes: {0} • {1} → {2}¦Images : {0} • {1} → {2}¦Изображения: {0} • {1} → {2}¦Immagini: {0} • {1} → {2}\n" +
        "Folyamat: {0}/{1} • kész: {2} • hiba: {3}¦Progress: {0}/{1} • done: {2} • errors: {3}¦Fortschritt: {0}/{1} • fertig: {2} • Fehler: {3}¦Progreso: {0}/{1} • completadas: {2} • errores: {3}¦Progression : {0}/{1} • terminées : {2} • erreurs : {3}¦Ход выполнения: {0}/{1} • готово: {2} • ошибок: {3}¦Avanzamento: {0}/{1} • completate: {2} • errori: {3}\n" +
        "Összesen: {0} • kész: {1} • hiba: {2} • leállítva: {3}¦Total: {0} • done: {1} • errors: {2} • stopped: {3}¦Gesamt: {0} • fertig: {1} • Fehler: {2} • gestoppt: {3}¦Total: {0} • completadas: {1} • errores: {2} • detenidas: {3}¦Total : {0} • terminées : {1} • erreurs : {2} • arrêtées : {3}¦Всего: {0} • готово: {1} • ошибок: {2} • остановлено: {3}¦Totale: {0} • completate: {1} • errori: {2} • arrestate: {3}\n" +
        "Kérdések: {0} • Képek: {1}¦Questions: {0} • Images: {1}¦Fragen: {0} • Bilder: {1}¦Preguntas: {0} • Imágenes: {1}¦Questions : {0} • Images : {1}¦Вопросы: {0} • Изображения: {1}¦Domande: {0} • Immagini: {1}\n" +
        "○  Nincs elérhető kérdés¦○  No questions available¦○  Keine Fragen verfügbar¦○  No hay preguntas disponibles¦○  Aucune question disponible¦○  Нет доступных вопросов¦○  Nessuna domanda disponibile\n" +
        "✓  Elérhető kérdések: {0}¦✓  Questions available: {0}¦✓  Verfügbare Fragen: {0}¦✓  Preguntas disponibles: {0}¦✓  Questions disponibles : {0}¦✓  Доступно вопросов: {0}¦✓  Domande disponibili: {0}\n" +
        "○  Nincs elkészült kép¦○  No completed images¦○  Keine fertigen Bilder¦○  No hay imágenes completadas¦○  Aucune image terminée¦○  Нет готовых изображений¦○  Nessuna immagine completata\n" +
        "✓  Elkészült képek: {0}¦✓  Images completed: {0}¦✓  Fertige Bilder: {0}¦✓  Imágenes completadas: {0}¦✓  Images terminées : {0}¦✓  Готово изображений: {0}¦✓  Immagini completate: {0}\n" +
        "⚠  Hiányos kérdések: {0}¦⚠  Incomplete questions: {0}¦⚠  Unvollständige Fragen: {0}¦⚠  Preguntas incompletas: {0}¦⚠  Questions incomplètes : {0}¦⚠  Неполных вопросов: {0}¦⚠  Domande incomplete: {0}\n" +
        "✓  Minden kérdés szerkezetileg érvényes • ellenőrzött: {0}/{1}¦✓  All questions are structurally valid • reviewed: {0}/{1}¦✓  Alle Fragen sind strukturell gültig • geprüft: {0}/{1}¦✓  Todas las preguntas son estructuralmente válidas • revisadas: {0}/{1}¦✓  Toutes les questions sont structurellement valides • vérifiées : {0}/{1}¦✓  Все вопросы структурно корректны • проверено: {0}/{1}¦✓  Tutte le domande sono strutturalmente valide • verificate: {0}/{1}\n" +
        "Becsült költség: —¦Estimated cost: —¦Geschätzte Kosten: —¦Coste estimado: —¦Coût estimé : —¦Ориентировочная стоимость: —¦Costo stimato: —\n" +
        "Program elindult.¦Program started.¦Programm gestartet.¦Programa iniciado.¦Programme démarré.¦Программа запущена.¦Programma avviato.\n" +
        "Kérdés elkészült: {0}/{1}.¦Question completed: {0}/{1}.¦Frage fertig: {0}/{1}.¦Pregunta completada: {0}/{1}.¦Question terminée : {0}/{1}.¦Вопрос готов: {0}/{1}.¦Domanda completata: {0}/{1}.\n" +
        "Kérdésgenerálás kész: {0} kérdés, provider: {1}, modell: {2}.¦Question generation completed: {0} questions, provider: {1}, model: {2}.¦Fragengenerierung abgeschlossen: {0} Fragen, Anbieter: {1}, Modell: {2}.¦Generación de preguntas completada: {0} preguntas, proveedor: {1}, modelo: {2}.¦Génération terminée : {0} questions, fournisseur : {1}, modèle : {2}.¦Создание вопросов завершено: {0}, провайдер: {1}, модель: {2}.¦Generazione domande completata: {0} domande, provider: {1}, modello: {2}.\n" +
        "Kérdésgenerálási hiba: {0}¦Question generation error: {0}¦Fehler bei der Fragengenerierung: {0}¦Error al generar preguntas: {0}¦Erreur de génération des questions : {0}¦Ошибка создания вопросов: {0}¦Errore di generazione domande: {0}\n" +
        "Kérdés mentve: #{0}.¦Question saved: #{0}.¦Frage gespeichert: #{0}.¦Pregunta guardada: #{0}.¦Question enregistrée : #{0}.¦Вопрос сохранён: №{0}.¦Domanda salvata: #{0}.\n" +
        "Kérdés ellenőrzöttként megjelölve: #{0}.¦Question marked as reviewed: #{0}.¦Frage als geprüft markiert: #{0}.¦Pregunta marcada como revisada: #{0}.¦Question marquée comme vérifiée : #{0}.¦Вопрос отмечен как проверенный: №{0}.¦Domanda contrassegnata come verificata: #{0}.\n" +
        "Kép-előnézeti hiba: {0} — {1}¦Image preview error: {0} — {1}¦Fehler bei der Bildvorschau: {0} — {1}¦Error de vista previa: {0} — {1}¦Erreur d’aperçu de l’image : {0} — {1}¦Ошибка предпросмотра изображения: {0} — {1}¦Errore anteprima immagine: {0} — {1}\n" +
        "Kép fájlból cserélve: {0}¦Image replaced from file: {0}¦Bild aus Datei ersetzt: {0}¦Imagen reemplazada desde archivo: {0}¦Image remplacée depuis un fichier : {0}¦Изображение заменено из файла: {0}¦Immagine sostituita da file: {0}\n" +
        "A cserélt kép képleírása elkészült: {0}¦Description generated for the replaced image: {0}¦Beschreibung für das ersetzte Bild erstellt: {0}¦Descripción generada para la imagen reemplazada: {0}¦Description créée pour l’image remplacée : {0}¦Описание заменённого изображения готово: {0}¦Descrizione creata per l’immagine sostituita: {0}\n" +
        "Hiba a cserélt kép képleírásakor: {0} — {1}¦Error describing the replaced image: {0} — {1}¦Fehler bei der Beschreibung des ersetzten Bildes: {0} — {1}¦Error al describir la imagen reemplazada: {0} — {1}¦Erreur de description de l’image remplacée : {0} — {1}¦Ошибка описания заменённого изображения: {0} — {1}¦Errore nella descrizione dell’immagine sostituita: {0} — {1}\n" +
        "A kép cseréje sikerült, de az alt texthez nincs API-kulcs: {0}¦Image replaced, but no API key is available for alt text: {0}¦Bild ersetzt, aber kein API-Schlüssel für den Alt-Text verfügbar: {0}¦Imagen reemplazada, pero no hay clave API para el texto alternativo: {0}¦Image remplacée, mais aucune clé API n’est disponible pour le texte alternatif : {0}¦Изображение заменено, но для alt text нет API-ключа: {0}¦Immagine sostituita, ma non è disponibile una chiave API per l’alt text: {0}\n" +
        "Projekt megnyitva: {0}¦Project opened: {0}¦Projekt geöffnet: {0}¦Proyecto abierto: {0}¦Projet ouvert : {0}¦Проект открыт: {0}¦Progetto aperto: {0}\n" +
        "Meglévő képek újrafelhasználása kiválasztva: {0} fájl.¦Reuse of existing images selected: {0} files.¦Wiederverwendung vorhandener Bilder gewählt: {0} Dateien.¦Seleccionada la reutilización de imágenes existentes: {0} archivos.¦Réutilisation des images existantes sélectionnée : {0} fichiers.¦Выбрано повторное использование изображений: {0} файлов.¦Selezionato il riutilizzo delle immagini esistenti: {0} file.\n" +
        ", JSON: {0}, képleíró modell: {1}¦, JSON: {0}, image-description model: {1}¦, JSON: {0}, Bildbeschreibungsmodell: {1}¦, JSON: {0}, modelo de descripción: {1}¦, JSON : {0}, modèle de description : {1}¦, JSON: {0}, модель описания изображений: {1}¦, JSON: {0}, modello di descrizione immagini: {1}\n" +
        ", képleíró modell: {0}¦, image-description model: {0}¦, Bildbeschreibungsmodell: {0}¦, modelo de descripción: {0}¦, modèle de description : {0}¦, модель описания изображений: {0}¦, modello di descrizione immagini: {0}\n" +
        "{0} indul: {1} kép, provider: {2}, modell: {3}{4}, instrukciós stílus: {5}, {6}.¦{0} started: {1} images, provider: {2}, model: {3}{4}, instruction style: {5}, {6}.¦{0} gestartet: {1} Bilder, Anbieter: {2}, Modell: {3}{4}, Anweisungsstil: {5}, {6}.¦{0} iniciada: {1} imágenes, proveedor: {2}, modelo: {3}{4}, estilo de instrucciones: {5}, {6}.¦{0} démarrée : {1} images, fournisseur : {2}, modèle : {3}{4}, style d’instructions : {5}, {6}.¦{0} запущено: изображений {1}, провайдер: {2}, модель: {3}{4}, стиль инструкций: {5}, {6}.¦{0} avviata: {1} immagini, provider: {2}, modello: {3}{4}, stile istruzioni: {5}, {6}.\n" +
        "A már elkészült kép újrafelhasználása: {0}¦Reusing completed image: {0}¦Fertiges Bild wird wiederverwendet: {0}¦Reutilizando imagen completada: {0}¦Réutilisation de l’image terminée : {0}¦Повторное использование готового изображения: {0}¦Riutilizzo dell’immagine completata: {0}\n" +
        "Kép elkészült: {0}¦Image completed: {0}¦Bild fertig: {0}¦Imagen completada: {0}¦Image terminée : {0}¦Изображение готово: {0}¦Immagine completata: {0}\n" +
        "Képleírás elkészült: {0}¦Image description completed: {0}¦Bildbeschreibung fertig: {0}¦Descripción de imagen completada: {0}¦Description d’image terminée : {0}¦Описание изображения готово: {0}¦Descrizione immagine completata: {0}\n" +
        "Kész: {0}¦Done: {0}¦Fertig: {0}¦Completado: {0}¦Terminé : {0}¦Готово: {0}¦Completato: {0}\n" +
        "Biztonsági blokkolás ({0}): {1}{2} — {3}¦Safety block ({0}): {1}{2} — {3}¦Sicherheitsblockierung ({0}): {1}{2} — {3}¦Bloqueo de seguridad ({0}): {1}{2} — {3}¦Blocage de sécurité ({0}) : {1}{2} — {3}¦Блокировка безопасностью ({0}): {1}{2} — {3}¦Blocco di sicurezza ({0}): {1}{2} — {3}\n" +
        "Kredit/quota hiba ({0}): {1}{2} — {3}¦Credit/quota error ({0}): {1}{2} — {3}¦Guthaben-/Kontingentfehler ({0}): {1}{2} — {3}¦Error de crédito/cuota ({0}): {1}{2} — {3}¦Erreur de crédit/quota ({0}) : {1}{2} — {3}¦Ошибка кредита/квоты ({0}): {1}{2} — {3}¦Errore credito/quota ({0}): {1}{2} — {3}\n" +
        "Hiba ({0}): {1}{2} — {3}¦Error ({0}): {1}{2} — {3}¦Fehler ({0}): {1}{2} — {3}¦Error ({0}): {1}{2} — {3}¦Erreur ({0}) : {1}{2} — {3}¦Ошибка ({0}): {1}{2} — {3}¦Errore ({0}): {1}{2} — {3}\n" +
        "Fájlírási hiba ({0}): {1} — {2}¦File write error ({0}): {1} — {2}¦Dateischreibfehler ({0}): {1} — {2}¦Error de escritura ({0}): {1} — {2}¦Erreur d’écriture ({0}) : {1} — {2}¦Ошибка записи файла ({0}): {1} — {2}¦Errore di scrittura file ({0}): {1} — {2}\n" +
        "Hozzáférési hiba ({0}): {1} — {2}¦Access error ({0}): {1} — {2}¦Zugriffsfehler ({0}): {1} — {2}¦Error de acceso ({0}): {1} — {2}¦Erreur d’accès ({0}) : {1} — {2}¦Ошибка доступа ({0}): {1} — {2}¦Errore di accesso ({0}): {1} — {2}\n" +
        "Váratlan hiba ({0}): {1} — {2}¦Unexpected error ({0}): {1} — {2}¦Unerwarteter Fehler ({0}): {1} — {2}¦Error inesperado ({0}): {1} — {2}¦Erreur inattendue ({0}) : {1} — {2}¦Непредвиденная ошибка ({0}): {1} — {2}¦Errore imprevisto ({0}): {1} — {2}\n" +
        "Befejezve. Hibás képek száma: {0}.¦Finished. Failed images: {0}.¦Fertig. Fehlgeschlagene Bilder: {0}.¦Finalizado. Imágenes fallidas: {0}.¦Terminé. Images en échec : {0}.¦Завершено. Ошибочных изображений: {0}.¦Completato. Immagini non riuscite: {0}.\n" +
        "Átmeneti API-hiba, {0} ({1}, {2}/{3}). Újrapróbálás {4} mp múlva: {5}¦Temporary API error, {0} ({1}, {2}/{3}). Retrying in {4} s: {5}¦Vorübergehender API-Fehler, {0} ({1}, {2}/{3}). Neuer Versuch in {4} s: {5}¦Error temporal de API, {0} ({1}, {2}/{3}). Nuevo intento en {4} s: {5}¦Erreur API temporaire, {0} ({1}, {2}/{3}). Nouvelle tentative dans {4} s : {5}¦Временная ошибка API, {0} ({1}, {2}/{3}). Повтор через {4} с: {5}¦Errore API temporaneo, {0} ({1}, {2}/{3}). Nuovo tentativo tra {4} s: {5}\n" +
        "Kulcsfájl betöltve: {0}¦Key file loaded: {0}¦Schlüsseldatei geladen: {0}¦Archivo de claves cargado: {0}¦Fichier de clés chargé : {0}¦Файл ключей загружен: {0}¦File delle chiavi caricato: {0}\n" +
        "Kérdések betöltve: {0}.¦Questions loaded: {0}.¦Fragen geladen: {0}.¦Preguntas cargadas: {0}.¦Questions chargées : {0}.¦Вопросов загружено: {0}.¦Domande caricate: {0}.\n" +
        "Leállítás kérve. A futó API-hívás megszakítása folyamatban.¦Stop requested. Cancelling the active API call.¦Stopp angefordert. Der aktive API-Aufruf wird abgebrochen.¦Detención solicitada. Cancelando la llamada API activa.¦Arrêt demandé. Annulation de l’appel API actif.¦Запрошена остановка. Активный API-запрос отменяется.¦Arresto richiesto. Annullamento della chiamata API attiva.\n" +
        "Kép cserélve: {0} • az alt text még hiányzik¦Image replaced: {0} • alt text is still missing¦Bild ersetzt: {0} • Alt-Text fehlt noch¦Imagen reemplazada: {0} • aún falta el texto alternativo¦Image remplacée : {0} • le texte alternatif manque encore¦Изображение заменено: {0} • alt text пока отсутствует¦Immagine sostituita: {0} • manca ancora l’alt text\n" +
        "Kép és alt text frissítve: {0}¦Image and alt text updated: {0}¦Bild und Alt-Text aktualisiert: {0}¦Imagen y texto alternativo actualizados: {0}¦Image et texte alternatif mis à jour : {0}¦Изображение и alt text обновлены: {0}¦Immagine e alt text aggiornati: {0}\n" +
        "Törli a(z) {0}. kérdést?¦Delete question {0}?¦Frage {0} löschen?¦¿Eliminar la pregunta {0}?¦Supprimer la question {0} ?¦Удалить вопрос {0}?¦Eliminare la domanda {0}?\n" +
        "A meglévő kép felülíródik, és az új generálás API-költséggel jár:\\n{0}\\n\\nFolytatja?¦The existing image will be overwritten and generating a new one incurs API cost:\\n{0}\\n\\nContinue?¦Das vorhandene Bild wird überschrieben und die Neugenerierung verursacht API-Kosten:\\n{0}\\n\\nFortfahren?¦La imagen existente se sobrescribirá y la nueva generación tendrá coste de API:\\n{0}\\n\\n¿Continuar?¦L’image existante sera remplacée et la nouvelle génération entraînera un coût API :\\n{0}\\n\\nContinuer ?¦Существующее изображение будет перезаписано, а новая генерация потребует затрат API:\\n{0}\\n\\nПродолжить?¦L’immagine esistente verrà sovrascritta e la nuova generazione comporterà un costo API:\\n{0}\\n\\nContinuare?\n" +
        "A kép cseréje sikerült, de az új alt text nem készült el. Az Alt text mezőben kézzel is megadható.\\n\\n{0}¦The image was replaced, but new alt text could not be generated. You can enter it manually in the Alt text field.\\n\\n{0}¦Das Bild wurde ersetzt, aber kein neuer Alt-Text erstellt. Er kann im Alt-Text-Feld manuell eingegeben werden.\\n\\n{0}¦La imagen se reemplazó, pero no se pudo generar el nuevo texto alternativo. Puede introducirlo manualmente.\\n\\n{0}¦L’image a été remplacée, mais le nouveau texte alternatif n’a pas pu être généré. Vous pouvez le saisir manuellement.\\n\\n{0}¦Изображение заменено, но новый alt text создать не удалось. Его можно ввести вручную.\\n\\n{0}¦L’immagine è stata sostituita, ma non è stato possibile generare il nuovo alt text. Puoi inserirlo manualmente.\\n\\n{0}\n" +
        "A kimeneti mappa nem hozható létre: {0}¦The output folder could not be created: {0}¦Der Ausgabeordner konnte nicht erstellt werden: {0}¦No se pudo crear la carpeta de salida: {0}¦Impossible de créer le dossier de sortie : {0}¦Не удалось создать выходную папку: {0}¦Impossibile creare la cartella di output: {0}\n" +
        "Az alapértelmezett projektmappa nem hozható létre.\\n\\n{0}¦The default project folder could not be created.\\n\\n{0}¦Der Standard-Projektordner konnte nicht erstellt werden.\\n\\n{0}¦No se pudo crear la carpeta de proyecto predeterminada.\\n\\n{0}¦Impossible de créer le dossier de projet par défaut.\\n\\n{0}¦Не удалось создать папку проекта по умолчанию.\\n\\n{0}¦Impossibile creare la cartella di progetto predefinita.\\n\\n{0}\n" +
        "{0} célkép már létezik.\\n\\nIgen: a meglévő képek használata, csak a hiányzó képleírások elkészítése.\\nNem: a képek felülírása és újragenerálása.\\nMégse: a művelet megszakítása.¦{0} target images already exist.\\n\\nYes: reuse them and generate only missing descriptions.\\nNo: overwrite and regenerate the images.\\nCancel: stop the operation.¦{0} Zielbilder sind bereits vorhanden.\\n\\nJa: vorhandene Bilder verwenden und nur fehlende Beschreibungen erstellen.\\nNein: Bilder überschreiben und neu generieren.\\nAbbrechen: Vorgang beenden.¦Ya existen {0} imágenes de destino.\\n\\nSí: reutilizarlas y generar solo las descripciones que faltan.\\nNo: sobrescribir y regenerar las imágenes.\\nCancelar: detener la operación.¦{0} images cibles existent déjà.\\n\\nOui : les réutiliser et créer uniquement les descriptions manquantes.\\nNon : remplacer et régénérer les images.\\nAnnuler : arrêter l’opération.¦Целевых изображений уже существует: {0}.\\n\\nДа: использовать их и создать только недостающие описания.\\nНет: перезаписать и создать изображения заново.\\nОтмена: прекратить операцию.¦Esistono già {0} immagini di destinazione.\\n\\nSì: riutilizzarle e generare solo le descrizioni mancanti.\\nNo: sovrascrivere e rigenerare le immagini.\\nAnnulla: interrompere l’operazione.\n" +
        "A JSON fájl már létezik: {0}\\n\\nFrissíti és felülírja a fájlt?¦The JSON file already exists: {0}\\n\\nUpdate and overwrite it?¦Die JSON-Datei ist bereits vorhanden: {0}\\n\\nAktualisieren und überschreiben?¦El archivo JSON ya existe: {0}\\n\\n¿Actualizarlo y sobrescribirlo?¦Le fichier JSON existe déjà : {0}\\n\\nLe mettre à jour et le remplacer ?¦Файл JSON уже существует: {0}\\n\\nОбновить и перезаписать его?¦Il file JSON esiste già: {0}\\n\\nAggiornarlo e sovrascriverlo?\n" +
        "A mappa nem nyitható meg.\\n\\n{0}¦The folder could not be opened.\\n\\n{0}¦Der Ordner konnte nicht geöffnet werden.\\n\\n{0}¦No se pudo abrir la carpeta.\\n\\n{0}¦Impossible d’ouvrir le dossier.\\n\\n{0}¦Не удалось открыть папку.\\n\\n{0}¦Impossibile aprire la cartella.\\n\\n{0}\n" +
        "A számlázási oldal nem nyitható meg.\\n\\n{0}¦The billing page could not be opened.\\n\\n{0}¦Die Abrechnungsseite konnte nicht geöffnet werden.\\n\\n{0}¦No se pudo abrir la página de facturación.\\n\\n{0}¦Impossible d’ouvrir la page de facturation.\\n\\n{0}¦Не удалось открыть страницу оплаты.\\n\\n{0}¦Impossibile aprire la pagina di fatturazione.\\n\\n{0}\n" +
        "A szolgáltatói oldal nem nyitható meg.\\n\\n{0}¦The provider page could not be opened.\\n\\n{0}¦Die Anbieterseite konnte nicht geöffnet werden.\\n\\n{0}¦No se pudo abrir la página del proveedor.\\n\\n{0}¦Impossible d’ouvrir la page du fournisseur.\\n\\n{0}¦Не удалось открыть страницу провайдера.\\n\\n{0}¦Impossibile aprire la pagina del provider.\\n\\n{0}\n" +
        "A JSON fájl nem hozható létre: {0}¦The JSON file could not be created: {0}¦Die JSON-Datei konnte nicht erstellt werden: {0}¦No se pudo crear el archivo JSON: {0}¦Impossible de créer le fichier JSON : {0}¦Не удалось создать файл JSON: {0}¦Impossibile creare il file JSON: {0}\n" +
        "⚠ A szolgáltató biztonsági szűrője blokkolta a(z) {0} lépést ennél a fájlnál: {1}. A feldolgozás folytatódik.¦⚠ The provider’s safety filter blocked the {0} step for this file: {1}. Processing will continue.¦⚠ Der Sicherheitsfilter des Anbieters hat den Schritt {0} für diese Datei blockiert: {1}. Die Verarbeitung wird fortgesetzt.¦⚠ El filtro de seguridad del proveedor bloqueó el paso {0} para este archivo: {1}. El procesamiento continuará.¦⚠ Le filtre de sécurité du fournisseur a bloqué l’étape {0} pour ce fichier : {1}. Le traitement continue.¦⚠ Фильтр безопасности провайдера заблокировал этап {0} для файла {1}. Обработка продолжится.¦⚠ Il filtro di sicurezza del provider ha bloccato il passaggio {0} per questo file: {1}. L’elaborazione continuerà.\n" +
        "⚠ Biztonsági szűrő által blokkolt lépések: {0}. A hibás elemeket az állapotlistában ✕ Hiba jelöli.¦⚠ Steps blocked by the safety filter: {0}. Failed items are marked ✕ Error in the status list.¦⚠ Vom Sicherheitsfilter blockierte Schritte: {0}. Fehlgeschlagene Elemente sind in der Statusliste mit ✕ Fehler markiert.¦⚠ Pasos bloqueados por el filtro de seguridad: {0}. Los elementos fallidos aparecen como ✕ Error.¦⚠ Étapes bloquées par le filtre de sécurité : {0}. Les éléments en échec sont marqués ✕ Erreur.¦⚠ Этапов заблокировано фильтром безопасности: {0}. Ошибочные элементы отмечены ✕ Ошибка.¦⚠ Passaggi bloccati dal filtro di sicurezza: {0}. Gli elementi non riusciti sono indicati con ✕ Errore.\n" +
        "⚠ Sikertelen képfeldolgozások: {0}. A hibás elemeket az állapotlistában ✕ Hiba jelöli.¦⚠ Failed image operations: {0}. Failed items are marked ✕ Error in the status list.¦⚠ Fehlgeschlagene Bildvorgänge: {0}. Fehlgeschlagene Elemente sind mit ✕ Fehler markiert.¦⚠ Operaciones de imagen fallidas: {0}. Los elementos fallidos aparecen como ✕ Error.¦⚠ Opérations d’image en échec : {0}. Les éléments concernés sont marqués ✕ Erreur.¦⚠ Ошибочных операций с изображениями: {0}. Они отмечены ✕ Ошибка.¦⚠ Operazioni immagine non riuscite: {0}. Gli elementi sono indicati con ✕ Errore.\n" +
        "A(z) {0} nem fejeződött be.¦The {0} operation did not complete.¦Der Vorgang {0} wurde nicht abgeschlossen.¦La operación {0} no se completó.¦L’opération {0} ne s’est pas terminée.¦Операция {0} не завершилась.¦L’operazione {0} non è stata completata.\n" +
        "A kulcsfájl nem tölthető be.\\n\\n{0}¦The key file could not be loaded.\\n\\n{0}¦Die Schlüsseldatei konnte nicht geladen werden.\\n\\n{0}¦No se pudo cargar el archivo de claves.\\n\\n{0}¦Impossible de charger le fichier de clés.\\n\\n{0}¦Не удалось загрузить файл ключей.\\n\\n{0}¦Impossibile caricare il file delle chiavi.\\n\\n{0}\n" +
        "A(z) {0}. kérdés vagy valamelyik válasza hiányos, illetve ismétlődik.¦Question {0} or one of its answers is incomplete or duplicated.¦Frage {0} oder eine ihrer Antworten ist unvollständig oder doppelt.¦La pregunta {0} o alguna de sus respuestas está incompleta o repetida.¦La question {0} ou l’une de ses réponses est incomplète ou répétée.¦Вопрос {0} или один из ответов неполон либо повторяется.¦La domanda {0} o una delle risposte è incompleta o duplicata.\n" +
        "A generálás befejeződött.¦Generation completed.¦Generierung abgeschlossen.¦Generación completada.¦Génération terminée.¦Создание завершено.¦Generazione completata.\n" +
        "A kezdő sorszám érvénytelen.¦The starting number is invalid.¦Die Startnummer ist ungültig.¦El número inicial no es válido.¦Le numéro de départ n’est pas valide.¦Начальный номер недействителен.¦Il numero iniziale non è valido.\n" +
        "A kép előnézete nem tölthető be.¦The image preview could not be loaded.¦Die Bildvorschau konnte nicht geladen werden.¦No se pudo cargar la vista previa.¦Impossible de charger l’aperçu de l’image.¦Не удалось загрузить предпросмотр изображения.¦Impossibile caricare l’anteprima dell’immagine.\n" +
        "A számozási tartomány túl nagy.¦The numbering range is too large.¦Der Nummernbereich ist zu groß.¦El intervalo de numeración es demasiado grande.¦La plage de numérotation est trop grande.¦Диапазон нумерации слишком велик.¦L’intervallo di numerazione è troppo grande.\n" +
        "Első kép: érvénytelen sorszám¦First image: invalid number¦Erstes Bild: ungültige Nummer¦Primera imagen: número no válido¦Première image : numéro non valide¦Первое изображение: недействительный номер¦Prima immagine: numero non valido\n" +
        "Képgenerálás folyamatban…¦Image generation in progress…¦Bildgenerierung läuft…¦Generación de imágenes en curso…¦Génération d’images en cours…¦Создание изображений…¦Generazione immagini in corso…\n" +
        "Nincs feldolgozandó kérdés.¦No questions to process.¦Keine Fragen zu verarbeiten.¦No hay preguntas para procesar.¦Aucune question à traiter.¦Нет вопросов для обработки.¦Nessuna domanda da elaborare.\n" +
        "Rejt¦Hide¦Ausblenden¦Ocultar¦Masquer¦Скрыть¦Nascondi\n" +
        "RapidQuizMaker Studio projekt (*.json)|*.json¦RapidQuizMaker Studio project (*.json)|*.json¦RapidQuizMaker-Studio-Projekt (*.json)|*.json¦Proyecto de RapidQuizMaker Studio (*.json)|*.json¦Projet RapidQuizMaker Studio (*.json)|*.json¦Проект RapidQuizMaker Studio (*.json)|*.json¦Progetto RapidQuizMaker Studio (*.json)|*.json\n" +
        "Támogatott képek (*.png;*.jpg;*.jpeg;*.webp)|*.png;*.jpg;*.jpeg;*.webp|PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|WebP (*.webp)|*.webp¦Supported images (*.png;*.jpg;*.jpeg;*.webp)|*.png;*.jpg;*.jpeg;*.webp|PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|WebP (*.webp)|*.webp¦Unterstützte Bilder (*.png;*.jpg;*.jpeg;*.webp)|*.png;*.jpg;*.jpeg;*.webp|PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|WebP (*.webp)|*.webp¦Imágenes compatibles (*.png;*.jpg;*.jpeg;*.webp)|*.png;*.jpg;*.jpeg;*.webp|PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|WebP (*.webp)|*.webp¦Images prises en charge (*.png;*.jpg;*.jpeg;*.webp)|*.png;*.jpg;*.jpeg;*.webp|PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|WebP (*.webp)|*.webp¦Поддерживаемые изображения (*.png;*.jpg;*.jpeg;*.webp)|*.png;*.jpg;*.jpeg;*.webp|PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|WebP (*.webp)|*.webp¦Immagini supportate (*.png;*.jpg;*.jpeg;*.webp)|*.png;*.jpg;*.jpeg;*.webp|PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|WebP (*.webp)|*.webp\n" +
        "⏳ Várakozik¦⏳ Waiting¦⏳ Wartet¦⏳ En espera¦⏳ En attente¦⏳ Ожидание¦⏳ In attesa\n" +
        "● Generálás¦● Generating¦● Generierung¦● Generando¦● Génération¦● Создание¦● Generazione\n" +
        "↻ Újrapróbálás¦↻ Retrying¦↻ Neuer Versuch¦↻ Reintentando¦↻ Nouvel essai¦↻ Повторная попытка¦↻ Nuovo tentativo\n" +
        "✓ Kész¦✓ Done¦✓ Fertig¦✓ Completado¦✓ Terminé¦✓ Готово¦✓ Completato\n" +
        "✕ Hiba¦✕ Error¦✕ Fehler¦✕ Error¦✕ Erreur¦✕ Ошибка¦✕ Errore\n" +
        "■ Leállítva¦■ Stopped¦■ Gestoppt¦■ Detenida¦■ Arrêtée¦■ Остановлено¦■ Arrestata";
        /// <summary>
        /// Built once, when the class is first used. It maps each Hungarian key to a code-to-text
        /// map using ordinal comparison, so a caller's string must match the key character for
        /// character, including punctuation and the double space after bullets. The inner maps hold
        /// no "hu" entry, because Translate returns Hungarian text before any lookup. If a catalog
        /// row is malformed, the exception is thrown inside the type initializer, so every later
        /// access to the class fails with TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Translations = BuildTranslations();
        /// <summary>
        /// Stores the original text per element and property name, filled by TryAdd on first visit.
        /// Re-applying after a language switch therefore starts from the Hungarian source, not from
        /// the text currently shown. Example: a button showing "Mentés" shows "Save" under en.
        /// Switching to de and calling ApplyTo again looks up the stored "Mentés" and shows
        /// "Speichern", whereas looking up "Save" would find nothing. Entries are never removed, so
        /// this static table keeps every visited element referenced.
        /// </summary>
        private static readonly Dictionary<(DependencyObject Target, string PropertyName), string> Sources = new();
        /// <summary>
        /// Records element/property pairs that already have a value-changed handler.
        /// WatchTextProperty adds to it, so repeated ApplyTo calls attach only one handler per pair
        /// and a single change never fires duplicate handlers.
        /// </summary>
        private static readonly HashSet<(DependencyObject Target, string PropertyName)> Watched = [];
        /// <summary>
        /// True while this class itself writes translated text: for the whole ApplyTo walk, and
        /// around each single write made by a watcher. Watchers check it and ignore the change.
        /// Without it, they would record the translated text as the new source and lose the
        /// Hungarian original. It is one static flag shared by all elements and all watched
        /// properties.
        /// </summary>
        private static bool _applying;

        /// <summary>
        /// Holds the active interface code. Once assigned through SetLanguage it is always one of
        /// CultureCodes, because NormalizeCode returns only those codes. Before Initialize runs it
        /// is "en", so early Translate calls already produce English.
        /// </summary>
        public static string CurrentCode { get; private set; } = "en";
        /// <summary>
        /// Lists the languages offered for selection, in the same order as the catalog columns. The
        /// codes are the same seven as CultureCodes, which is why CurrentNativeName always finds a
        /// match.
        /// </summary>
        public static IReadOnlyList<UiLanguage> SupportedLanguages { get; } = new[]
        {
            new UiLanguage("hu", "Magyar"), new UiLanguage("en", "English"), new UiLanguage("de", "Deutsch"), new UiLanguage("es", "Español"), new UiLanguage("fr", "Français"), new UiLanguage("ru", "Русский"), new UiLanguage("it", "Italiano")
        };
        /// <summary>
        /// Holds the Windows UI language, normalized to a supported code or "en". It is set once in
        /// Initialize and never changed by SetLanguage, so it keeps reflecting the system language
        /// after the user picks another interface language.
        /// </summary>
        public static string SystemLanguageCode { get; private set; } = "en";
        /// <summary>
        /// Derives the default quiz language name from the system language, not from CurrentCode.
        /// With Windows in German and the interface switched to French, this still returns
        /// "German". "en" and every unlisted code fall to "English".
        /// </summary>
        public static string DefaultQuizLanguageTag => SystemLanguageCode switch
        {
            "hu" => "Hungarian",
            "de" => "German",
            "es" => "Spanish",
            "fr" => "French",
            "ru" => "Russian",
            "it" => "Italian",
            _ => "English"
        };

        /// <summary>
        /// Must run before the rest of the service is relied on. Until then, CurrentCode and
        /// SystemLanguageCode are both "en" regardless of the Windows language.
        /// </summary>
        public static void Initialize()
        {
            // Read before SetLanguage, because SetLanguage overwrites CurrentUICulture; reading
            // afterwards would return the saved interface language rather than the system one.
            // Example: "es-ES" gives TwoLetterISOLanguageName "es", which is kept. Portuguese
            // gives "pt", which becomes "en".
            SystemLanguageCode = NormalizeCode(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            // A saved code wins over the system language. With no file or a read error,
            // TryReadSavedLanguage returns null and the system code is used. An empty file returns
            // an empty string rather than null, which NormalizeCode turns into "en", not the
            // system language. persist is false, so a launch following the system default writes
            // nothing and later launches keep following the Windows language until a code is
            // saved.
            SetLanguage(TryReadSavedLanguage() ?? SystemLanguageCode, false);
        }

        /// <summary>
        /// Switches the language for later translations and formatting, but re-translates nothing
        /// already on screen; the caller has to run ApplyTo again on open windows. A null code
        /// throws inside NormalizeCode. Any unsupported or malformed code silently becomes "en".
        /// </summary>
        public static void SetLanguage(string cultureCode, bool persist)
        {
            // Normalization happens here, so "de-AT", "DE" and "de_DE" all store "de", and every
            // later switch in this class compares against plain two-letter codes.
            CurrentCode = NormalizeCode(cultureCode);
            // The code passed here is always a bare supported code, so the result is a neutral
            // culture such as "de", never a specific one such as "de-DE".
            var culture = CultureInfo.GetCultureInfo(CurrentCode);
            // The calling thread's UI culture is what Format uses for number and date formatting,
            // so formatting on this thread follows the new language immediately.
            CultureInfo.CurrentUICulture = culture;
            // Also sets the default UI culture for threads that have not set their own, so work
            // started on other threads formats text the same way.
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            // Written only when persist is true; Initialize passes false. Failures are swallowed
            // inside TrySaveLanguage, so the choice may simply not survive a restart.
            if (persist) TrySaveLanguage(CurrentCode);
        }

        /// <summary>
        /// Returns the display name of the active language. First always finds a match because
        /// CurrentCode can only hold a code that SupportedLanguages also lists.
        /// </summary>
        public static string CurrentNativeName => SupportedLanguages.First(l => l.Code == CurrentCode).NativeName;

        /// <summary>
        /// Looks up a Hungarian source string. Anything that is not a catalog key comes back
        /// unchanged, including text already in another language, so calling it again on its own
        /// output is harmless. Example: with CurrentCode "fr", "Mentés" returns "Enregistrer", and
        /// "Enregistrer" returns "Enregistrer".
        /// </summary>
        public static string Translate(string source)
        {
            // Hungarian needs no lookup because the keys are Hungarian. Null and empty strings
            // pass through as they are, so callers can pass an unset Text without a null check.
            if (CurrentCode == "hu" || string.IsNullOrEmpty(source)) return source;
            // A missing key or a missing language both fall back to the Hungarian source. Every
            // parsed row fills all six non-Hungarian codes, so in practice only the key can be
            // missing.
            return Translations.TryGetValue(source, out var translations) && translations.TryGetValue(CurrentCode, out var translated)
                ? translated : source;
        }

        /// <summary>
        /// Translates the template first, then fills placeholders using the current UI culture, so
        /// numbers follow the interface language. Example: Format("Kép elkészült: {0}", "q01.png")
        /// under "en" gives "Image completed: q01.png". Arguments are positional in the order of
        /// the Hungarian template. Each translation must use the same indexes, otherwise
        /// string.Format throws FormatException for an index beyond the argument list.
        /// </summary>
        public static string Format(string sourceTemplate, params object?[] arguments) =>
            string.Format(CultureInfo.CurrentUICulture, Translate(sourceTemplate), arguments);

        /// <summary>
        /// Unlike Format, this does not consult the catalog, whose cost row holds only a fixed
        /// sentence with zero values. The amount arrives already formatted by the caller and is
        /// inserted untouched. "en" and any other code use the English default branch. Example:
        /// ("$0.120", 3) under "it" gives "Costo stimato: $0.120 per 3 immagini."
        /// </summary>
        public static string FormatEstimatedCost(string formattedUsd, int imageCount) => CurrentCode switch
        {
            "de" => $"Geschätzte Kosten: {formattedUsd} für {imageCount} Bilder.",
            "es" => $"Coste estimado: {formattedUsd} para {imageCount} imágenes.",
            "fr" => $"Coût estimé : {formattedUsd} pour {imageCount} images.",
            "ru" => $"Ориентировочная стоимость: {formattedUsd} для {imageCount} изображений.",
            "it" => $"Costo stimato: {formattedUsd} per {imageCount} immagini.",
            "hu" => $"Becsült költség: {formattedUsd} {imageCount} kép alapján.",
            _ => $"Estimated cost: {formattedUsd} for {imageCount} images."
        };

        /// <summary>
        /// Same pattern for question-generation cost. These sentences are not in the catalog at
        /// all, so changing their wording means editing this switch. Example: ("$0.004", 10) under
        /// "hu" gives "Becsült költség: $0.004 10 kérdés alapján."
        /// </summary>
        public static string FormatEstimatedQuestionCost(string formattedUsd, int questionCount) => CurrentCode switch
        {
            "de" => $"Geschätzte Kosten: {formattedUsd} für {questionCount} Fragen.",
            "es" => $"Coste estimado: {formattedUsd} para {questionCount} preguntas.",
            "fr" => $"Coût estimé : {formattedUsd} pour {questionCount} questions.",
            "ru" => $"Ориентировочная стоимость: {formattedUsd} для {questionCount} вопросов.",
            "it" => $"Costo stimato: {formattedUsd} per {questionCount} domande.",
            "hu" => $"Becsült költség: {formattedUsd} {questionCount} kérdés alapján.",
            _ => $"Estimated cost: {formattedUsd} for {questionCount} questions."
        };

        /// <summary>
        /// Translates a window or any subtree in place; call it once the tree is built and again
        /// after each SetLanguage. The flag stays set for the whole walk, so watchers attached
        /// earlier ignore the writes made during it. The finally block resets the flag even if the
        /// walk throws; otherwise every watcher would stay silent from then on.
        /// </summary>
        public static void ApplyTo(DependencyObject root)
        {
            _applying = true;
            try { ApplyRecursive(root); }
            finally { _applying = false; }
        }

        /// <summary>
        /// Walks depth-first over the logical tree plus ItemsControl items, translating TextBlock
        /// text, inline runs, content, headers, tooltips and DataGrid column headers. Only string
        /// values are touched; content that holds other elements is reached by the recursion
        /// instead. Template-generated visual parts are not logical children and are not visited.
        /// </summary>
        private static void ApplyRecursive(DependencyObject target)
        {
            // The "no-localize" tag stops the walk for the element and its entire subtree, because
            // the return happens before any recursion. Text under such an element stays exactly as
            // assigned, even when it equals a catalog key.
            if (target is FrameworkElement element && string.Equals(element.Tag?.ToString(), "no-localize", StringComparison.Ordinal)) return;

            // Case order matters: the cases are tested top down and only the first match runs.
            switch (target)
            {
                // Assigning TextBlock.Text replaces all inlines, which would remove the
                // hyperlinks. So a TextBlock containing any Hyperlink has each Run translated in
                // place instead, and its Text property is neither stored nor watched.
                case TextBlock textBlock when textBlock.Inlines.OfType<Hyperlink>().Any():
                    ApplyInlines(textBlock.Inlines);
                    break;
                // Handles any other TextBlock as one string: several plain runs are read as one
                // combined Text and written back as one.
                case TextBlock textBlock: ApplyTextBlock(textBlock); break;
                // Covers buttons, labels, check boxes and other content controls whose content is
                // a string. HeaderedContentControl also derives from ContentControl, so such a
                // control lands here whenever its content is a string.
                case ContentControl control when control.Content is string:
                    ApplyContent(control);
                    // A headered control whose content is text too still gets its header translated.
                    if (control is HeaderedContentControl headered && headered.Header is string) ApplyHeader(headered);
                    break;
                // Reached only by headered controls whose content is not a string, for instance a
                // GroupBox holding a panel. The content itself is handled when the recursion
                // visits its children.
                case HeaderedContentControl control when control.Header is string: ApplyHeader(control); break;
            }

            // Only string tooltips are translated; a ToolTip object is left as is. Tooltips get no
            // value-changed watcher, so a tooltip that other code changes later is not
            // re-translated by this service on its own.
            if (target is FrameworkElement fe && fe.ToolTip is string toolTip)
            {
                var key = (target, "ToolTip");
                // The first-seen tooltip text is kept as the source, so later walks translate from
                // the Hungarian original rather than from the tooltip currently displayed.
                Sources.TryAdd(key, toolTip);
                // Translation always reads the stored source, so after a switch back to "hu" the
                // original Hungarian tooltip reappears.
                fe.ToolTip = Translate(Sources[key]);
            }
            // Column headers are read from the Columns collection rather than from the logical
            // tree. Headers that are not strings, such as templated headers, are skipped.
            if (target is DataGrid grid)
                foreach (var column in grid.Columns)
                    if (column.Header is string header)
                    {
                        // DataGridColumn is itself a DependencyObject, so the column can key the
                        // Sources table the same way an element does.
                        var key = (column, "Header");
                        Sources.TryAdd(key, header);
                        // String headers are not watched, so a header that other code changes
                        // later keeps that value until something else translates it.
                        column.Header = Translate(Sources[key]);
                    }

            // Visits items declared as elements, such as ComboBoxItem or ListBoxItem. Plain string
            // or data-object items are not translated. An item reached again through the
            // logical-children loop gives the same result, because translation always starts from
            // the stored source and watchers are attached once.
            if (target is ItemsControl itemsControl)
                foreach (var item in itemsControl.Items)
                    if (item is DependencyObject dependency)
                        ApplyRecursive(dependency);

            // Walks the logical children. Children that are not DependencyObjects, such as the
            // string content of a button, are skipped here because the switch above already
            // handled them.
            foreach (var child in LogicalTreeHelper.GetChildren(target))
                if (child is DependencyObject dependency)
                    ApplyRecursive(dependency);
        }

        /// <summary>
        /// Translates a TextBlock's whole Text and keeps translating future assignments through a
        /// watcher.
        /// </summary>
        private static void ApplyTextBlock(TextBlock textBlock)
        {
            // A bound Text is left alone, because assigning a local value can replace the binding
            // and the bound value would stop updating. Bound text has to be translated by whatever
            // supplies it, for example through Translate or Format.
            if (BindingOperations.IsDataBound(textBlock, TextBlock.TextProperty)) return;
            var key = (textBlock, "Text");
            // The first-seen Text becomes the source. On later walks, TryAdd keeps the existing
            // entry, which a watcher may already have replaced with text assigned by other code.
            Sources.TryAdd(key, textBlock.Text);
            // Watching starts before the write below. That write does not reach the watcher's
            // logic, because ApplyTo has set the flag.
            WatchTextProperty(textBlock, TextBlock.TextProperty, "Text");
            // Writes the translation. Under "hu" this writes back the Hungarian source, which is
            // how switching back to Hungarian restores the original texts.
            textBlock.Text = Translate(Sources[key]);
        }

        /// <summary>
        /// Follows the same sequence as ApplyTextBlock, for the string content of content controls.
        /// </summary>
        private static void ApplyContent(ContentControl control)
        {
            // Skipped when Content is bound, for the same reason as with TextBlock.Text.
            if (BindingOperations.IsDataBound(control, ContentControl.ContentProperty)) return;
            var key = (control, "Content");
            // Stores the original string content as the source on the first visit only.
            Sources.TryAdd(key, control.Content?.ToString() ?? string.Empty);
            // Watching Content means that a new Hungarian string assigned later by other code,
            // such as a status label update, is translated immediately without another ApplyTo.
            // Non-string assignments are ignored by the watcher.
            WatchTextProperty(control, ContentControl.ContentProperty, "Content");
            control.Content = Translate(Sources[key]);
        }

        /// <summary>
        /// Follows the same sequence for string headers of headered controls such as expanders,
        /// group boxes and tab items.
        /// </summary>
        private static void ApplyHeader(HeaderedContentControl control)
        {
            // A bound Header is left alone so the binding keeps supplying it.
            if (BindingOperations.IsDataBound(control, HeaderedContentControl.HeaderProperty)) return;
            var key = (control, "Header");
            Sources.TryAdd(key, control.Header?.ToString() ?? string.Empty);
            // The header is watched, so headers that other code assigns later are also translated.
            WatchTextProperty(control, HeaderedContentControl.HeaderProperty, "Header");
            control.Header = Translate(Sources[key]);
        }

        /// <summary>
        /// Recursively translates each Run inside a TextBlock's inlines, leaving hyperlinks and
        /// other inline elements in place. Hyperlink derives from Span, so the runs inside a
        /// hyperlink are reached through the Span branch.
        /// </summary>
        private static void ApplyInlines(InlineCollection inlines)
        {
            // Iterates over an array copy rather than the live InlineCollection.
            foreach (var inline in inlines.Cast<Inline>().ToArray())
            {
                // Each Run is translated on its own. Text split across runs must therefore exist
                // in the catalog as separate keys: a sentence broken around a hyperlink needs one
                // entry per piece.
                if (inline is Run run)
                {
                    // Each Run has its own Sources entry, so each keeps its own Hungarian original
                    // across language switches.
                    var key = (run, "Text");
                    Sources.TryAdd(key, run.Text);
                    // Run text is watched like other text properties, so runs that other code
                    // changes later are translated too.
                    WatchTextProperty(run, Run.TextProperty, "Text");
                    // Written while ApplyTo holds the flag, so the watcher attached just above
                    // ignores this write.
                    run.Text = Translate(Sources[key]);
                }
                else if (inline is Span span) ApplyInlines(span.Inlines);
            }
        }

        /// <summary>
        /// Attaches, at most once per target and property name, a value-changed handler that
        /// translates Hungarian text any code assigns later. Example: code sets a status TextBlock
        /// to "Kész" while the language is "en". The handler stores "Kész" as the new source and
        /// replaces the displayed value with "Done". Handlers are never removed.
        /// </summary>
        private static void WatchTextProperty(DependencyObject target, DependencyProperty property, string propertyName)
        {
            // Uses the same key shape as Sources, so the handler updates exactly the entry that
            // ApplyRecursive reads.
            var key = (target, propertyName);
            // HashSet.Add returns false for a pair that already has a handler. This makes repeated
            // ApplyTo calls skip re-attachment and prevents one change from firing several
            // handlers.
            if (!Watched.Add(key)) return;
            // If FromProperty returns null, nothing is attached, yet the pair stays recorded in
            // Watched, so no second attempt is made for it.
            DependencyPropertyDescriptor.FromProperty(property, target.GetType())?.AddValueChanged(target, (_, _) =>
            {
                // Ignores changes made by this class (flag set) and values that are not strings,
                // such as content replaced by an element. Reading through GetValue with the
                // property passed in lets the same handler serve Text, Content and Header.
                if (_applying || target.GetValue(property) is not string current) return;
                // Whatever other code assigned becomes the new source, so a later ApplyTo after a
                // language switch translates this text instead of the one stored at first visit.
                // Text assigned in a non-Hungarian language is stored as is and always comes back
                // unchanged.
                Sources[key] = current;
                var translated = Translate(current);
                // If nothing changed under translation (Hungarian is active, or the text is not a
                // key), the value already shown is correct and is not written again. Example:
                // under "de", assigning "Kész" yields "Fertig" and continues, while assigning
                // "Bereit." returns the same string and stops here.
                if (translated == current) return;
                // Sets the flag so that the change notification raised by the write below returns
                // at once instead of recording "Fertig" as the source.
                _applying = true;
                // The finally block resets the flag even if SetValue throws, so this and all other
                // watchers keep working afterwards.
                try { target.SetValue(property, translated); } finally { _applying = false; }
            });
        }

        /// <summary>
        /// Reduces any culture string to a supported two-letter code, defaulting to "en".
        /// </summary>
        private static string NormalizeCode(string cultureCode)
        {
            // Trims, lowercases, then keeps the part before the first hyphen or underscore.
            // Examples: " DE-at " gives "de", "zh_Hans" gives "zh", "" gives "". A null input
            // throws here.
            var shortCode = cultureCode.Trim().ToLowerInvariant().Split(['-', '_'])[0];
            // Matches ordinally against CultureCodes, so "zh" and "" both become "en". Every
            // result is one of the seven supported codes.
            return CultureCodes.Contains(shortCode, StringComparer.Ordinal) ? shortCode : "en";
        }

        /// <summary>
        /// Points to a per-user file under the local application data folder that holds only the
        /// two-letter code as plain text. The path is recomputed on each access.
        /// </summary>
        private static string SettingsPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RapidQuizMakerStudio", "language.txt");
        /// <summary>
        /// Returns the trimmed file text, or null when the file is missing or any exception occurs,
        /// so a locked or unreadable file behaves like a first launch. The text is not validated
        /// here; Initialize passes it to SetLanguage, whose normalization maps anything unsupported
        /// to "en".
        /// </summary>
        private static string? TryReadSavedLanguage() { try { return File.Exists(SettingsPath) ? File.ReadAllText(SettingsPath).Trim() : null; } catch { return null; } }
        /// <summary>
        /// Creates the folder first, because File.WriteAllText does not create directories, then
        /// overwrites the file with the code. Every exception is swallowed, so a failed save leaves
        /// the language switched for this run only.
        /// </summary>
        private static void TrySaveLanguage(string code) { try { var dir = Path.GetDirectoryName(SettingsPath); if (!string.IsNullOrWhiteSpace(dir)) Directory.CreateDirectory(dir); File.WriteAllText(SettingsPath, code); } catch { } }

        /// <summary>
        /// Parses Catalog into the nested lookup used by Translate. It runs during static
        /// initialization, so it must not read static fields declared below Translations.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> BuildTranslations()
        {
            // Uses ordinal comparison, so keys differing in case, accents or punctuation count as
            // different, matching how Translate looks them up.
            var result = new Dictionary<string, Dictionary<string, string>>(StringComparer.Ordinal);
            // Splits into rows on real newlines. TrimEntries strips whitespace at both ends of
            // each row, which trims the start of the Hungarian field and the end of the last
            // field, so a key with leading spaces would never match. RemoveEmptyEntries drops
            // blank rows, including one left by a trailing newline.
            foreach (var row in Catalog.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                // Skips the header row, and any other row whose Hungarian text begins with '#'.
                if (row.StartsWith('#')) continue;
                // Splits on '¦' only, so the pipe characters inside file-dialog filter rows stay
                // within their field.
                var columns = row.Split('¦');
                // A row with a missing or extra field stops parsing with an exception quoting the
                // row. Because this runs in the type initializer, the whole class becomes
                // unusable, so a catalog editing mistake surfaces on the first use of the class.
                if (columns.Length != CultureCodes.Length) throw new InvalidDataException($"Érvénytelen lokalizációs sor: {row}");
                // Decode restores line breaks in the key as well, so callers must pass the key
                // with real newline characters. Example: the unsaved-changes prompt is stored with
                // backslash-n escapes and matches a source string containing real line breaks at
                // those points.
                var source = Decode(columns[0]);
                // Creates a fresh inner map for each row, keyed by language code with ordinal
                // comparison.
                var localized = new Dictionary<string, string>(StringComparer.Ordinal);
                // Column i goes to CultureCodes[i]; index 0 is skipped because Hungarian is the
                // key. Example: the row
                // "Mentés¦Save¦Speichern¦Guardar¦Enregistrer¦Сохранить¦Salva" yields en "Save", de
                // "Speichern", es "Guardar", fr "Enregistrer", ru "Сохранить" and it "Salva".
                for (var i = 1; i < columns.Length; i++) localized[CultureCodes[i]] = Decode(columns[i]);
                // Uses indexer assignment, so a later row with the same Hungarian key replaces the
                // earlier one instead of throwing.
                result[source] = localized;
            }
            return result;
        }

        /// <summary>
        /// Turns the two-character escape backslash-n into a line break. No other escapes are
        /// processed, so a field cannot hold a literal backslash followed by n.
        /// </summary>
        private static string Decode(string value) => value.Replace("\\n", "\n", StringComparison.Ordinal);
}
