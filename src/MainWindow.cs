/*
 * Core of the main window: it holds the providers, services, collections and state flags that its
 * partial parts share, runs startup, switches workspaces, reapplies localization on a language
 * change and generates quiz questions. Window_Loaded sets default selections while _uiReady is
 * false so change handlers ignore them, then enables it before the summaries are built and the
 * saved-project signature is taken. Question generation asks for one question per call, passing
 * earlier ones as exclusions, and keeps its own cancellation source so the same button can stop
 * it. Questions made before a stop or failure are still applied to the question list.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuizImageGenerator.Models;
using QuizImageGenerator.Providers;
using QuizImageGenerator.Services;

namespace QuizImageGenerator;

public partial class MainWindow : Window
{
    private const int MaxAttempts = 3;
    private const string OpenAiBillingUrl = "https://platform.openai.com/settings/organization/billing/overview";
    private const string GeminiBillingUrl = "https://aistudio.google.com/billing";

    /// <summary>
    /// Non-null only while an image run is active; GenerateImagesAsync creates it and disposes it
    /// in its finally block.
    /// </summary>
    private CancellationTokenSource? _generationCancellation;
    /// <summary>
    /// Non-null only while question generation runs; its presence is what makes the generate button
    /// act as a stop button.
    /// </summary>
    private CancellationTokenSource? _quizGenerationCancellation;

    /// <summary>
    /// False while Window_Loaded applies default selections, so the change handlers that check it
    /// skip their updates; set true once defaults are in place.
    /// </summary>
    private bool _uiReady;
    private bool _syncingApiKey;
    private bool _apiKeyDirty;
    private bool _showApiKey;
    private bool _updatingTechnicalControls;
    private bool _updatingInstructionStyle;
    private bool _hasCustomInstructionChanges;
    private bool _syncingQuestionText;
    private bool _allowWindowClose;
    private bool _closingSaveInProgress;
    private bool _questionImageOperationInProgress;
    /// <summary>
    /// Keeps LanguageComboBox_SelectionChanged from reacting while InitializeLanguageSelector
    /// selects the current language in code.
    /// </summary>
    private bool _languageUiReady;

    private readonly KeyFileService _keyFileService = new();
    private readonly string _defaultKeyFilePath = KeyFileService.DefaultPath;

    private readonly JsonManifestService _jsonManifestService = new();
    private readonly ProjectFileService _projectFileService = new();
    private readonly RapidQuizExportService _rapidQuizExportService = new();

    private readonly IImageProvider _openAiProvider = new OpenAiImageProvider();
    private readonly IImageProvider _geminiProvider = new GeminiImageProvider();
    private readonly IImageDescriptionProvider _openAiDescriptionProvider = new OpenAiImageDescriptionProvider();
    private readonly IImageDescriptionProvider _geminiDescriptionProvider = new GeminiImageDescriptionProvider();
    private readonly IQuizQuestionProvider _openAiQuizProvider = new OpenAiQuizQuestionProvider();
    private readonly IQuizQuestionProvider _geminiQuizProvider = new GeminiQuizQuestionProvider();
    /// <summary>
    /// Per-provider API keys for the session, looked up without regard to case; both known provider
    /// keys start empty.
    /// </summary>
    private readonly Dictionary<string, string> _sessionKeys = new(StringComparer.OrdinalIgnoreCase)
    {
        ["openai"] = string.Empty,
        ["gemini"] = string.Empty
    };
    private string _lastEditedProviderKey = "openai";
    private string _lastInstructionStyleKey = "clipart";
    private string _currentProjectPath = string.Empty;
    /// <summary>
    /// Set at the end of Window_Loaded so the startup defaults count as the saved state of a new
    /// window.
    /// </summary>
    private string _savedProjectSignature = string.Empty;
    /// <summary>
    /// Name of the visible workspace; navigated to again after a language change so its title and
    /// subtitle are retranslated.
    /// </summary>
    private string _currentWorkspace = "project";

    public ObservableCollection<GenerationItem> GenerationItems { get; } = new();
    public ObservableCollection<QuizQuestionPreviewItem> QuestionPreviewItems { get; } = new();
    public ObservableCollection<QuizQuestion> QuizQuestions { get; } = new();

    /// <summary>
    /// Localization is initialized before the XAML is loaded; DataContext is the window itself, so
    /// bindings reach the public collections above.
    /// </summary>
    public MainWindow()
    {
        LocalizationService.Initialize();
        InitializeComponent();
        DataContext = this;
    }

    /// <summary>
    /// Order matters: combos, presets, language and quiz defaults are set while _uiReady is false,
    /// translations are applied after, and API keys and summaries then read the final selections.
    /// The signature is taken last so nothing done at startup counts as an unsaved change.
    /// </summary>
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        _uiReady = false;
        ProviderComboBox.SelectedIndex = 0;
        AspectRatioComboBox.SelectedIndex = 1;
        OrientationComboBox.SelectedIndex = 0;
        OutputFormatComboBox.SelectedIndex = 1;
        ConfigureProviderTechnicalOptions();
        ConfigureInstructionPresets();
        InitializeLanguageSelector();
        ApplyDefaultQuizLanguage();
        ApplyStandaloneImageDefaults();
        _uiReady = true;
        LocalizationService.ApplyTo(this);
        UpdateVersionText();
        UpdateLanguageHeader();
        InitializeApiKeys();
        UpdateProviderInfo();
        UpdateTechnicalSummary();
        UpdateQuestionAndFilePreviews();
        UpdateCostSummary();
        UpdateQuizCostSummary();
        NavigateToWorkspace("project");
        UpdateStudioSummary();
        _savedProjectSignature = CreateProjectStateSignature();
        Log("Program elindult.");
    }

    private void NavigationButton_Click(object sender, RoutedEventArgs e)
    {
        // Buttons carry their workspace name in Tag; a click from anything else is ignored.
        if (sender is not Button button || button.Tag is not string target)
        {
            return;
        }

        NavigateToWorkspace(target);
    }

    /// <summary>
    /// Shows at most one workspace panel; an unknown target hides all panels, selects no nav button
    /// and gets the project title and overview subtitle from the default arm.
    /// </summary>
    private void NavigateToWorkspace(string target)
    {
        _currentWorkspace = target;
        ProjectWorkspace.Visibility = target == "project" ? Visibility.Visible : Visibility.Collapsed;
        QuestionsWorkspace.Visibility = target == "questions" ? Visibility.Visible : Visibility.Collapsed;
        ImagesWorkspace.Visibility = target == "images" ? Visibility.Visible : Visibility.Collapsed;
        ExportWorkspace.Visibility = target == "export" ? Visibility.Visible : Visibility.Collapsed;
        SettingsWorkspace.Visibility = target == "settings" ? Visibility.Visible : Visibility.Collapsed;
        HelpWorkspace.Visibility = target == "help" ? Visibility.Visible : Visibility.Collapsed;
        UpdatesWorkspace.Visibility = target == "updates" ? Visibility.Visible : Visibility.Collapsed;
        PrivacyWorkspace.Visibility = target == "privacy" ? Visibility.Visible : Visibility.Collapsed;
        LicenseWorkspace.Visibility = target == "license" ? Visibility.Visible : Visibility.Collapsed;
        // Information pages sit under a collapsible menu, which is expanded whenever one of them
        // opens.
        if (target is "help" or "updates" or "privacy" or "license")
        {
            InformationMenu.IsExpanded = true;
        }

        // The privacy text is fetched for the current language code each time its page opens; a
        // language change refreshes it too.
        if (target == "privacy")
        {
            UpdatePrivacyNotice();
        }

        if (target == "license")
        {
            LicenseTextBlock.Text = LicenseService.GetText();
        }

        SetNavigationState(NavProjectButton, target == "project");
        SetNavigationState(NavQuestionsButton, target == "questions");
        SetNavigationState(NavImagesButton, target == "images");
        SetNavigationState(NavExportButton, target == "export");
        SetNavigationState(NavSettingsButton, target == "settings");
        SetNavigationState(NavHelpButton, target == "help");
        SetNavigationState(NavUpdatesButton, target == "updates");
        SetNavigationState(NavPrivacyButton, target == "privacy");
        SetNavigationState(NavLicenseButton, target == "license");

        // Project pages show the project name as title, while settings and information pages use a
        // fixed translated title.
        var (title, subtitle) = target switch
        {
            "questions" => (GetProjectDisplayName(), L("Kérdések ellenőrzése és szerkesztése")),
            "images" => (GetProjectDisplayName(), L("Képek és alt text generálása")),
            "export" => (GetProjectDisplayName(), L("RapidQuizMaker export előkészítése")),
            "settings" => (L("Beállítások"), L("API-kapcsolatok és kulcsfájl")),
            "help" => (L("Súgó"), L("A Studio használatának lépései")),
            "updates" => (L("Frissítés"), L("Verzió és telepítés")),
            "privacy" => (L("Adatkezelési tájékoztató"), L("Offline elérhető tájékoztatás")),
            "license" => (L("Felhasználói szerződés"), L("A Studio használati feltételei")),
            "project" => (GetProjectDisplayName(), L("Projekt áttekintése")),
            _ => (GetProjectDisplayName(), L("Projekt áttekintése"))
        };
        WorkspaceTitleTextBlock.Text = title;
        WorkspaceSubtitleTextBlock.Text = subtitle;
    }

    /// <summary>
    /// Selects the item whose Tag matches the current language code exactly; if none matches, the
    /// selection is left as it was. The flag keeps this selection from being handled as a user
    /// change.
    /// </summary>
    private void InitializeLanguageSelector()
    {
        _languageUiReady = false;
        foreach (object item in LanguageComboBox.Items)
        {
            if (item is ComboBoxItem option && string.Equals(option.Tag?.ToString(), LocalizationService.CurrentCode, StringComparison.Ordinal))
            {
                LanguageComboBox.SelectedItem = option;
                break;
            }
        }

        _languageUiReady = true;
    }

    private void ApplyDefaultQuizLanguage()
    {
        SelectComboByTagOrContent(ProjectLanguageComboBox, LocalizationService.DefaultQuizLanguageTag);
    }

    private void HeaderLanguageButton_Click(object sender, RoutedEventArgs e)
    {
        NavigateToWorkspace("settings");
        LanguageSettingsCard.BringIntoView();
        LanguageComboBox.Focus();
        LanguageComboBox.IsDropDownOpen = true;
    }

    /// <summary>
    /// SetLanguage with persist runs only when the code really changes, but translations are
    /// reapplied either way. Each text built in code is then rebuilt and both grids are refreshed
    /// so their rows are rendered again.
    /// </summary>
    private void LanguageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!_languageUiReady || LanguageComboBox.SelectedItem is not ComboBoxItem option || option.Tag is not string code)
        {
            return;
        }

        if (!string.Equals(LocalizationService.CurrentCode, code, StringComparison.Ordinal))
        {
            LocalizationService.SetLanguage(code, persist: true);
        }

        LocalizationService.ApplyTo(this);

        if (_currentWorkspace == "privacy")
        {
            UpdatePrivacyNotice();
        }

        UpdateVersionText();
        UpdateLanguageHeader();
        NavigateToWorkspace(_currentWorkspace);
        UpdateProviderInfo();
        UpdateTechnicalSummary();
        UpdateQuestionAndFilePreviews();
        UpdateQuizCostSummary();
        UpdateStudioSummary();
        QuizQuestionsDataGrid.Items.Refresh();
        GenerationDataGrid.Items.Refresh();
        ShellStatusTextBlock.Text = L("Készen áll.");
    }

    private void UpdatePrivacyNotice()
    {
        PrivacyNoticeTextBlock.Text = PrivacyNoticeService.GetText(LocalizationService.CurrentCode);
    }

    private void UpdateVersionText()
    {
        // ToString(3) keeps major, minor and build; the literal fallback is used only when the
        // assembly has no version.
        Version? version = typeof(MainWindow).Assembly.GetName().Version;
        CurrentVersionTextBlock.Text = LF("Telepített verzió: {0}", version?.ToString(3) ?? "1.4.12");
    }

    private void UpdateLanguageHeader()
    {
        HeaderLanguageButton.Content = LocalizationService.Translate("Nyelv") + ": " + LocalizationService.CurrentNativeName;
        HeaderLanguageButton.ToolTip = LocalizationService.Translate("Nyelvi beállítások megnyitása");
    }

    /// <summary>
    /// Selected buttons get a solid background and white text, others a transparent background and
    /// a second foreground brush; new brushes are created on each call.
    /// </summary>
    private static void SetNavigationState(Button button, bool selected)
    {
        button.Background = selected
            ? new SolidColorBrush(Color.FromRgb(49, 46, 129))
            : Brushes.Transparent;
        button.Foreground = selected
            ? Brushes.White
            : new SolidColorBrush(Color.FromRgb(203, 213, 225));
    }

    private void ProjectTitleTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        // Skips updates during startup and when the title block has not been created yet.
        if (!_uiReady || WorkspaceTitleTextBlock is null)
        {
            return;
        }

        WorkspaceTitleTextBlock.Text = GetProjectDisplayName();
    }

    private void QuizCostInput_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (_uiReady)
        {
            UpdateQuizCostSummary();
        }
    }

    private void QuizCostSelection_Changed(object sender, SelectionChangedEventArgs e)
    {
        if (_uiReady)
        {
            UpdateQuizCostSummary();
        }
    }

    private void ProjectInstructionsResizeThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
    {
        // Height is NaN while the box sizes itself, so the rendered ActualHeight is the start
        // value; the result is clamped to 62–420, e.g. 400 plus a 50 drag becomes 420.
        double currentHeight = double.IsNaN(ProjectAdditionalInstructionsTextBox.Height) ? ProjectAdditionalInstructionsTextBox.ActualHeight : ProjectAdditionalInstructionsTextBox.Height;
        ProjectAdditionalInstructionsTextBox.Height = Math.Clamp(currentHeight + e.VerticalChange, 62.0, 420.0);
        e.Handled = true;
    }

    private string GetProjectDisplayName()
    {
        // The null-conditional covers calls before the text box exists; a blank title shows the
        // translated untitled-project name.
        string title = ProjectTitleTextBox?.Text.Trim() ?? string.Empty;
        return string.IsNullOrWhiteSpace(title) ? L("Névtelen projekt") : title;
    }

    private async void GenerateQuizButton_Click(object sender, RoutedEventArgs e)
    {
        // While a run exists the click only requests cancellation, which surfaces as
        // OperationCanceledException inside the running loop below.
        if (_quizGenerationCancellation is not null)
        {
            _quizGenerationCancellation.Cancel();
            return;
        }

        string topic = ProjectTopicTextBox.Text.Trim();
        if (string.IsNullOrWhiteSpace(topic))
        {
            ShowValidationError("Adja meg a kvíz témakörét.");
            return;
        }

        // The count must parse as an integer from 1 to 200; e.g. "0", "250" or "abc" is rejected.
        if (!int.TryParse(ProjectQuestionCountTextBox.Text.Trim(), out int requestedCount) || requestedCount < 1 || requestedCount > 200)
        {
            ShowValidationError("A kérdések száma 1 és 200 közötti egész szám legyen.");
            return;
        }

        string apiKey = GetCurrentApiKey().Trim();
        if (string.IsNullOrWhiteSpace(apiKey))
        {
            ShowValidationError("A kérdésgeneráláshoz adja meg a kiválasztott provider API-kulcsát a Beállítások oldalon.");
            return;
        }

        // Replacing an existing question set needs confirmation; any answer other than Yes leaves
        // it untouched.
        if (QuizQuestions.Count > 0 && MessageBox.Show("A jelenlegi kérdéssor lecserélődjön az újonnan generált kérdésekre?", "Kérdések generálása", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
        {
            return;
        }

        _quizGenerationCancellation = new CancellationTokenSource();
        CancellationToken token = _quizGenerationCancellation.Token;
        GenerateQuizButton.Content = L("Leállítás");
        ShellStatusTextBlock.Text = L("Kérdések generálása folyamatban…");
        QuizGenerationProgressBar.Visibility = Visibility.Visible;
        QuizGenerationProgressBar.Minimum = 0;
        QuizGenerationProgressBar.Maximum = requestedCount;
        QuizGenerationProgressBar.Value = 0;
        SetProjectControlsEnabled(false);

        var generated = new List<GeneratedQuizQuestion>();
        IQuizQuestionProvider provider = CurrentQuizProvider;
        bool savedAfterGeneration = false;

        try
        {
            // One question is requested per call (count 1) with the texts of all earlier questions
            // as exclusions, so progress shows per question and a stop keeps finished ones;
            // questionNumber and requestedCount give the provider its position.
            while (generated.Count < requestedCount)
            {
                token.ThrowIfCancellationRequested();
                int questionNumber = generated.Count + 1;
                QuizGenerationStatusTextBlock.Text = LF("Elkészült: {0}/{1} kérdés • Generálás: {2}/{1}. kérdés • AI provider: {3} • {4}", generated.Count, requestedCount, questionNumber, CurrentProviderDisplayName, provider.ModelDescription);

                var request = new QuizGenerationRequest(
                    topic,
                    GetComboTag(ProjectLanguageComboBox),
                    GetComboTag(ProjectDifficultyComboBox),
                    ProjectTargetAudienceTextBox.Text.Trim(),
                    GetComboTag(ProjectExplanationComboBox).Equals("true", StringComparison.OrdinalIgnoreCase),
                    ProjectAdditionalInstructionsTextBox.Text.Trim(),
                    1,
                    generated.Select(question => question.Question).ToList(),
                    questionNumber,
                    requestedCount);

                // The retry helper receives the progress numbers along with the call itself.
                IReadOnlyList<GeneratedQuizQuestion> result = await ExecuteQuizOperationWithRetryAsync(
                    () => provider.GenerateAsync(apiKey, request, token),
                    generated.Count,
                    questionNumber,
                    requestedCount,
                    token);
                // An empty result ends the run through the general catch, which keeps questions
                // made so far; from a non-empty result only the first question is used.
                if (result.Count == 0)
                {
                    throw new ProviderException("A kérdésgeneráló nem adott vissza új kérdést.", null, false, null, null, null);
                }

                generated.Add(result[0]);
                QuizGenerationProgressBar.Value = generated.Count;
                QuizGenerationStatusTextBlock.Text = LF("Elkészült: {0}/{1} kérdés.", generated.Count, requestedCount);
                Log(LF("Kérdés elkészült: {0}/{1}.", generated.Count, requestedCount));
            }

            // The existing set is replaced only here or in the catch blocks, so it stays intact
            // until generation ends.
            ApplyGeneratedQuizQuestions(generated);
            QuizGenerationStatusTextBlock.Text = LF("Elkészült {0} kérdés. A Kérdések oldalon ellenőrizheti őket.", QuizQuestions.Count);
            Log(LF("Kérdésgenerálás kész: {0} kérdés, provider: {1}, modell: {2}.", QuizQuestions.Count, CurrentProviderDisplayName, provider.ModelDescription));
            if (MessageBox.Show("A kérdéssor elkészült. Szeretné most menteni a projektet?", "Projekt mentése", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                savedAfterGeneration = await SaveProjectAsync();
            }
        }
        catch (OperationCanceledException)
        {
            // Partial results replace the set only when at least one question was made; with none,
            // the previous set is kept.
            if (generated.Count > 0)
            {
                ApplyGeneratedQuizQuestions(generated);
            }

            QuizGenerationStatusTextBlock.Text = generated.Count > 0
                ? LF("A kérdésgenerálás leállítva. {0} elkészült kérdés megmaradt; mentse a projektet.", generated.Count)
                : L("A kérdésgenerálás leállítva.");
            Log("A kérdésgenerálás leállítva.");
        }
        catch (Exception ex)
        {
            if (generated.Count > 0)
            {
                ApplyGeneratedQuizQuestions(generated);
            }

            QuizGenerationStatusTextBlock.Text = generated.Count > 0
                ? LF("A generálás megszakadt. {0} elkészült kérdés megmaradt; mentse a projektet.", generated.Count)
                : L("A kérdésgenerálás sikertelen.");
            MessageBox.Show(generated.Count > 0 ? ex.Message + "\n\n" + LF("{0} elkészült kérdés a Kérdések oldalon megmaradt. Mentse a projektet.", generated.Count) : ex.Message,
                "Kérdésgenerálási hiba", MessageBoxButton.OK, MessageBoxImage.Error);
            Log(LF("Kérdésgenerálási hiba: {0}", CompactError(ex.Message)));
        }
        finally
        {
            // Clears the field so the next click starts a new run; the ready message is skipped
            // after a save, so the status the save left stays visible.
            _quizGenerationCancellation.Dispose();
            _quizGenerationCancellation = null;
            GenerateQuizButton.Content = L("Kérdések generálása");
            SetProjectControlsEnabled(true);
            if (!savedAfterGeneration)
            {
                ShellStatusTextBlock.Text = L("Készen áll.");
            }
        }
    }
}
