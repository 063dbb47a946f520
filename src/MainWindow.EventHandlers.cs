/*
 * Handles the main window's user events: opening a project and saving it when the window closes,
 * importing and exporting question sets as JSON or ZIP, keeping the two API key inputs in step,
 * switching instruction styles, and starting, retrying and stopping image generation. Unsaved
 * changes are found by serializing the current project document and comparing it with
 * _savedProjectSignature, which is captured after a project is opened. Generation runs through
 * TryBuildNewGenerationItems, then GenerateButton_Click's prompts about existing files, then
 * GenerateImagesAsync. Flags such as _uiReady, _syncingApiKey, _updatingTechnicalControls and
 * _updatingInstructionStyle make handlers return early during setup or while the code changes
 * controls itself.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using QuizImageGenerator.Models;
using QuizImageGenerator.Providers;
using QuizImageGenerator.Services;

namespace QuizImageGenerator;

public partial class MainWindow : Window
{
    /// <summary>
    /// Loads the chosen project, applies it and records it as the saved baseline. If LoadAsync
    /// throws, the current path and signature keep their old values and only a message box is
    /// shown.
    /// </summary>
    private async void OpenProjectButton_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new OpenFileDialog
        {
            Title = L("Studio projekt megnyitása"),
            Filter = L("RapidQuizMaker Studio projekt (*.json)|*.json")
        };

        // ShowDialog returns bool?, so comparing with true treats both cancel and null as no
        // selection.
        if (dialog.ShowDialog(this) != true)
            return;

        try
        {
            var document = await _projectFileService.LoadAsync(dialog.FileName);
            ApplyProjectDocument(document);
            _currentProjectPath = dialog.FileName;
            // The signature is taken after the image defaults are applied, so changes made by
            // those defaults do not count as unsaved and the freshly opened project reads as
            // unmodified.
            ApplyProjectImageDefaults();
            _savedProjectSignature = CreateProjectStateSignature();
            ProjectSaveStatusBorder.Visibility = Visibility.Collapsed;
            Log(LF("Projekt megnyitva: {0}", Path.GetFileName(dialog.FileName)));
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "Megnyitási hiba", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    /// <summary>
    /// Because this is async void, the handler returns to WPF at its first await, so e.Cancel must
    /// already be set by then. Every path that awaits sets e.Cancel = true first, and a real close
    /// happens only through the queued Close() call after _allowWindowClose is set.
    /// </summary>
    private async void MainWindow_Closing(object? sender, CancelEventArgs e)
    {
        // A pending key edit is saved to the key file before any early return. With showErrors:
        // false, a failed save shows no message while the window closes.
        PersistEditedApiKey(showErrors: false);

        if (_allowWindowClose)
            return;

        // A second close request while the closing save is still awaiting is refused, so the
        // prompt and the save do not run twice.
        if (_closingSaveInProgress)
        {
            e.Cancel = true;
            return;
        }

        // Any image generation, quiz generation or question image operation in progress blocks
        // closing entirely, whether or not the project has unsaved changes.
        if (_generationCancellation != null || _quizGenerationCancellation != null || _questionImageOperationInProgress)
        {
            e.Cancel = true;
            MessageBox.Show(
                "Generálás van folyamatban. Először állítsa le vagy várja meg a művelet végét, majd zárja be újra a programot.",
                "Folyamatban lévő művelet",
                MessageBoxButton.OK,
                MessageBoxImage.Warning);
            return;
        }

        // With nothing unsaved, e.Cancel stays false and the window closes without a prompt.
        if (!HasUnsavedProjectChanges())
            return;

        // Cancelled up front, and _allowWindowClose lets the later Close() call pass straight
        // through. That call is queued with Dispatcher.BeginInvoke, because WPF refuses Close()
        // while the window is still inside its Closing event.
        e.Cancel = true;

        var result = MessageBox.Show(
            "A projekt az utolsó mentés óta módosult.\n\nIgen: projekt mentése és kilépés.\nNem: kilépés mentés nélkül.\nMégse: visszatérés a programba.",
            "Projekt mentése bezárás előtt",
            MessageBoxButton.YesNoCancel,
            MessageBoxImage.Question);

        // On Cancel, the window stays open because e.Cancel was already set above.
        if (result == MessageBoxResult.Cancel)
            return;

        if (result == MessageBoxResult.No)
        {
            _allowWindowClose = true;
            _ = Dispatcher.BeginInvoke(Close);
            return;
        }

        // The flag stays set until the save finishes. If SaveProjectAsync returns false, the
        // window stays open and the user can close again.
        _closingSaveInProgress = true;

        try
        {
            var saved = await SaveProjectAsync();
            if (saved)
            {
                _allowWindowClose = true;
                _ = Dispatcher.BeginInvoke(Close);
            }
        }
        finally
        {
            _closingSaveInProgress = false;
        }
    }

    /// <summary>
    /// The editor check is needed because edits that have not been committed to the selected
    /// question are not in the question object yet, so they would not show up in the serialized
    /// document.
    /// </summary>
    private bool HasUnsavedProjectChanges()
    {
        return HasPendingQuestionEditorChanges(QuizQuestionsDataGrid.SelectedItem as QuizQuestion)
               || !string.Equals(
                   CreateProjectStateSignature(),
                   _savedProjectSignature,
                   StringComparison.Ordinal);
    }

    /// <summary>
    /// Returns false when nothing is selected or the editor is disabled. Each editor field is
    /// trimmed before an ordinal comparison, so "  What? " against a stored "What?" is not a
    /// change. The radio buttons map B, C and D to 1, 2 and 3, and anything else, including A or no
    /// selection, maps to 0.
    /// </summary>
    private bool HasPendingQuestionEditorChanges(QuizQuestion? question)
    {
        if (question is null || !QuestionEditorTextBox.IsEnabled)
            return false;

        var selectedCorrectIndex = CorrectBButton.IsChecked == true ? 1
            : CorrectCButton.IsChecked == true ? 2
            : CorrectDButton.IsChecked == true ? 3
            : 0;

        return !string.Equals(QuestionEditorTextBox.Text.Trim(), question.Question, StringComparison.Ordinal)
               || !string.Equals(OptionATextBox.Text.Trim(), question.OptionA, StringComparison.Ordinal)
               || !string.Equals(OptionBTextBox.Text.Trim(), question.OptionB, StringComparison.Ordinal)
               || !string.Equals(OptionCTextBox.Text.Trim(), question.OptionC, StringComparison.Ordinal)
               || !string.Equals(OptionDTextBox.Text.Trim(), question.OptionD, StringComparison.Ordinal)
               || selectedCorrectIndex != question.CorrectIndex
               || !string.Equals(QuestionExplanationTextBox.Text.Trim(), question.Explanation, StringComparison.Ordinal)
               || !string.Equals(QuestionAltTextBox.Text.Trim(), question.AltText, StringComparison.Ordinal);
    }

    /// <summary>
    /// The signature is the JSON text of the whole project document, so every property that
    /// BuildProjectDocument fills and the serializer writes takes part in change detection.
    /// </summary>
    private string CreateProjectStateSignature()
    {
        var document = BuildProjectDocument();
        return System.Text.Json.JsonSerializer.Serialize(document);
    }

    /// <summary>
    /// The imported questions are applied with the file's base name, taken without its extension,
    /// as the second argument. Any load or apply exception is shown in a message box, and nothing
    /// else changes here.
    /// </summary>
    private async void ImportJsonButton_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new OpenFileDialog
        {
            Title = L("RapidQuizMaker JSON importálása"),
            Filter = "JSON (*.json)|*.json"
        };

        if (dialog.ShowDialog(this) != true)
            return;

        try
        {
            var documents = await _rapidQuizExportService.LoadJsonAsync(dialog.FileName);
            ApplyImportedQuestions(documents, Path.GetFileNameWithoutExtension(dialog.FileName), false);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "JSON importálási hiba", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    /// <summary>
    /// Mirrors the JSON import, but reads a ZIP package through LoadPackageAsync.
    /// </summary>
    private async void ImportPackageButton_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new OpenFileDialog
        {
            Title = L("RapidQuizMaker ZIP importálása"),
            Filter = "ZIP (*.zip)|*.zip"
        };

        if (dialog.ShowDialog(this) != true)
            return;

        try
        {
            var documents = await _rapidQuizExportService.LoadPackageAsync(dialog.FileName);
            ApplyImportedQuestions(documents, Path.GetFileNameWithoutExtension(dialog.FileName), false);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "ZIP importálási hiba", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    /// <summary>
    /// Questions are validated first. The image base URL is checked only when at least one
    /// question's image file exists on disk.
    /// </summary>
    private async void ExportJsonButton_Click(object sender, RoutedEventArgs e)
    {
        if (!ValidateStructuredQuestions())
            return;

        var hasImageFiles = QuizQuestions.Any(q => File.Exists(q.ImageFullPath));

        var imgBaseUrl = ExportImageBaseUrlTextBox.Text.Trim();
        // TryNormalizeBaseUrl writes its result back into imgBaseUrl, so the export receives the
        // normalized URL. When there are no image files, the trimmed text is passed unchecked.
        if (hasImageFiles &&
            !JsonManifestService.TryNormalizeBaseUrl(imgBaseUrl, out imgBaseUrl, out var imgUrlError))
        {
            ShowValidationError(imgUrlError);
            return;
        }

        // The suggested file name comes from BuildSafeProjectFileName, and AddExtension appends
        // .json if the user types a name without it.
        var dialog = new SaveFileDialog
        {
            Title = L("RapidQuizMaker JSON exportálása"),
            Filter = "JSON (*.json)|*.json",
            FileName = BuildSafeProjectFileName() + ".json",
            AddExtension = true
        };

        if (dialog.ShowDialog(this) != true)
            return;

        try
        {
            await _rapidQuizExportService.SaveJsonAsync(dialog.FileName, QuizQuestions, imgBaseUrl);
            MessageBox.Show("A RapidQuizMaker JSON elkészült.", "Export", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "JSON exportálási hiba", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    /// <summary>
    /// Unlike the JSON export, no base URL is needed here. The suggested name is built from the
    /// topic text through BuildSafePathSegment, with a fixed default segment as its second
    /// argument.
    /// </summary>
    private async void ExportPackageButton_Click(object sender, RoutedEventArgs e)
    {
        if (!ValidateStructuredQuestions())
            return;

        var dialog = new SaveFileDialog
        {
            Title = L("RapidQuizMaker ZIP exportálása"),
            Filter = "ZIP (*.zip)|*.zip",
            FileName = BuildSafePathSegment(ProjectTopicTextBox.Text, "tema") + "_with_images.zip",
            AddExtension = true
        };

        if (dialog.ShowDialog(this) != true)
            return;

        try
        {
            await _rapidQuizExportService.SavePackageAsync(dialog.FileName, QuizQuestions);
            MessageBox.Show("A hordozható RapidQuizMaker ZIP elkészült.", "Export", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "ZIP exportálási hiba", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }



    /// <summary>
    /// PersistEditedApiKey runs before SetApiKeyForCurrentProvider replaces the input text with the
    /// newly selected provider's session key. Running it in the other order would overwrite the
    /// pending edit before it is saved.
    /// </summary>
    private void ProviderComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!_uiReady)
            return;

        PersistEditedApiKey(showErrors: true);
        ConfigureProviderTechnicalOptions();
        UpdateProviderInfo();
        UpdateTechnicalSummary();
        UpdateQuestionAndFilePreviews();
        SetApiKeyForCurrentProvider(GetSessionKey(CurrentProviderKey));
        UpdateStudioSummary();
        LocalizationService.ApplyTo(this);
        UpdateQuizCostSummary();
    }

    /// <summary>
    /// A 1:1 aspect ratio disables the orientation choice and forces orientation index 0. Setting
    /// SelectedIndex raises SelectionChanged, and _updatingTechnicalControls makes any nested call
    /// of this handler return at once. The finally block clears the flag even if an exception is
    /// thrown.
    /// </summary>
    private void TechnicalSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!_uiReady || _updatingTechnicalControls)
            return;

        var isSquare = GetComboText(AspectRatioComboBox) == "1:1";
        OrientationComboBox.IsEnabled = !isSquare;

        if (isSquare && OrientationComboBox.SelectedIndex != 0)
        {
            _updatingTechnicalControls = true;
            try
            {
                OrientationComboBox.SelectedIndex = 0;
            }
            finally
            {
                _updatingTechnicalControls = false;
            }
        }

        UpdateTechnicalSummary();
        UpdateQuestionAndFilePreviews();
    }

    /// <summary>
    /// The password box and the visible text box mirror each other. Writing the other control
    /// raises its change event, and _syncingApiKey turns that call into an immediate return, so the
    /// pair does not loop.
    /// </summary>
    private void ApiKeyPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
    {
        if (_syncingApiKey || !_uiReady)
            return;

        _syncingApiKey = true;

        try
        {
            var value = ApiKeyPasswordBox.Password;
            ApiKeyVisibleTextBox.Text = value;
            // The key is stored per provider and marked dirty, with the provider remembered, so
            // PersistEditedApiKey can later write it for the provider it was typed for.
            _sessionKeys[CurrentProviderKey] = value;
            _lastEditedProviderKey = CurrentProviderKey;
            _apiKeyDirty = true;
            UpdateApiKeyPlaceholder();
        }
        finally
        {
            _syncingApiKey = false;
        }
    }

    /// <summary>
    /// Same mirroring as the password handler, in the opposite direction.
    /// </summary>
    private void ApiKeyVisibleTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (_syncingApiKey || !_uiReady)
            return;

        _syncingApiKey = true;

        try
        {
            var value = ApiKeyVisibleTextBox.Text;
            ApiKeyPasswordBox.Password = value;
            _sessionKeys[CurrentProviderKey] = value;
            _lastEditedProviderKey = CurrentProviderKey;
            _apiKeyDirty = true;
            UpdateApiKeyPlaceholder();
        }
        finally
        {
            _syncingApiKey = false;
        }
    }

    /// <summary>
    /// Only one of the two inputs is visible at a time. Because their contents are kept equal,
    /// toggling loses nothing.
    /// </summary>
    private void ShowKeyButton_Click(object sender, RoutedEventArgs e)
    {
        _showApiKey = !_showApiKey;

        ApiKeyPasswordBox.Visibility = _showApiKey ? Visibility.Collapsed : Visibility.Visible;
        ApiKeyVisibleTextBox.Visibility = _showApiKey ? Visibility.Visible : Visibility.Collapsed;
        ShowKeyButton.Content = _showApiKey ? L("Rejt") : L("Mutat");
        UpdateApiKeyPlaceholder();

        if (_showApiKey)
        {
            ApiKeyVisibleTextBox.Focus();
            // Moves the caret to the end of the text, so typing continues after the existing key.
            ApiKeyVisibleTextBox.CaretIndex = ApiKeyVisibleTextBox.Text.Length;
        }
        else
        {
            ApiKeyPasswordBox.Focus();
        }
    }

    /// <summary>
    /// Leaving either key input saves a pending edit and shows any error.
    /// </summary>
    private void ApiKeyInput_LostFocus(object sender, RoutedEventArgs e)
    {
        PersistEditedApiKey(showErrors: true);
    }

    private void BrowseKeyFileButton_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new OpenFileDialog
        {
            Title = L("API kulcsfájl kiválasztása"),
            Filter = L("JSON fájl (*.json)|*.json|Minden fájl (*.*)|*.*"),
            CheckFileExists = true,
            Multiselect = false
        };

        // Errors are shown because the user explicitly picked this file.
        if (dialog.ShowDialog(this) == true)
            TryLoadKeyFile(dialog.FileName, showErrors: true);
    }

    private void BrowseOutputFolderButton_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new OpenFolderDialog
        {
            Title = L("Kimeneti mappa kiválasztása"),
            Multiselect = false
        };

        // The dialog starts in the current output folder only if that folder exists; otherwise it
        // keeps its own default location.
        if (Directory.Exists(OutputFolderTextBox.Text))
            dialog.InitialDirectory = OutputFolderTextBox.Text;

        if (dialog.ShowDialog(this) == true)
        {
            OutputFolderTextBox.Text = dialog.FolderName;
            UpdateQuestionAndFilePreviews();
        }
    }

    private void FilePatternTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (_uiReady)
            UpdateQuestionAndFilePreviews();
    }

    private void StartNumberTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (_uiReady)
            UpdateQuestionAndFilePreviews();
    }

    /// <summary>
    /// Typed characters that DigitsOnlyRegex does not match are swallowed by marking the event
    /// handled. The start number is still parsed and range-checked at generation time.
    /// </summary>
    private void StartNumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        e.Handled = !DigitsOnlyRegex.IsMatch(e.Text);
    }

    /// <summary>
    /// _syncingQuestionText suppresses the preview refresh while the question text is being set by
    /// code.
    /// </summary>
    private void QuestionsTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (_uiReady && !_syncingQuestionText)
            UpdateQuestionAndFilePreviews();
    }

    private void JsonGenerationCheckBox_Changed(object sender, RoutedEventArgs e)
    {
        // The border can still be null when the checkbox raises this event while the window's XAML
        // is loading, so the handler stops there.
        if (JsonOptionsBorder == null)
            return;

        JsonOptionsBorder.Visibility = IsJsonGenerationEnabled
            ? Visibility.Visible
            : Visibility.Collapsed;

        if (_uiReady)
            UpdateCostSummary();
    }

    /// <summary>
    /// Returns early if the style did not really change. Choosing "custom" keeps the current text
    /// and resets the change flag. Leaving "custom" with unsaved edits asks for confirmation first,
    /// and declining restores the previous selection instead of loading a preset.
    /// </summary>
    private void InstructionStyleComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!_uiReady || _updatingInstructionStyle)
            return;

        var selectedKey = CurrentInstructionStyleKey;
        if (string.Equals(selectedKey, _lastInstructionStyleKey, StringComparison.OrdinalIgnoreCase))
            return;

        if (string.Equals(selectedKey, "custom", StringComparison.OrdinalIgnoreCase))
        {
            _lastInstructionStyleKey = selectedKey;
            _hasCustomInstructionChanges = false;
            return;
        }

        if (string.Equals(_lastInstructionStyleKey, "custom", StringComparison.OrdinalIgnoreCase)
            && _hasCustomInstructionChanges)
        {
            var confirm = MessageBox.Show(
                "Az egyéni instrukció módosításai elvesznek, ha másik stílust tölt be. Folytatja?",
                "Instrukciós stílus váltása",
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning);

            if (confirm != MessageBoxResult.Yes)
            {
                SelectInstructionStyle(_lastInstructionStyleKey);
                return;
            }
        }

        LoadInstructionPreset(selectedKey);
    }

    /// <summary>
    /// Any typed change marks the instructions as custom. It also records "custom" as the last
    /// style, so a later switch to a preset triggers the loss warning.
    /// </summary>
    private void InstructionsTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (!_uiReady || _updatingInstructionStyle)
            return;

        _hasCustomInstructionChanges = true;

        if (!string.Equals(CurrentInstructionStyleKey, "custom", StringComparison.OrdinalIgnoreCase))
        {
            SelectInstructionStyle("custom");
            _lastInstructionStyleKey = "custom";
        }
    }

    /// <summary>
    /// The item list is shown in GenerationItems before the prompts, and it is cleared again if the
    /// user cancels either one. Yes reuses existing images and only fills in missing descriptions,
    /// while No leaves those items to be regenerated and overwritten.
    /// </summary>
    private async void GenerateButton_Click(object sender, RoutedEventArgs e)
    {
        if (!TryBuildNewGenerationItems(out var items))
            return;

        GenerationItems.Clear();
        foreach (var item in items)
            GenerationItems.Add(item);

        // Existence is checked against each item's target path.
        var existingCount = items.Count(item => File.Exists(item.FullPath));
        // These values are initialized up front because the && chain may skip
        // TryGetJsonExportSettings, the call that would assign them.
        var jsonExportPath = string.Empty;
        var jsonExportImageBaseUrl = string.Empty;
        var jsonPathExists = IsJsonGenerationEnabled
                             && TryGetJsonExportSettings(out jsonExportPath, out jsonExportImageBaseUrl)
                             && File.Exists(jsonExportPath);

        if (existingCount > 0)
        {
            var result = MessageBox.Show(
                LF("{0} célkép már létezik.\n\nIgen: a meglévő képek használata, csak a hiányzó képleírások elkészítése.\nNem: a képek felülírása és újragenerálása.\nMégse: a művelet megszakítása.", existingCount),
                L("Meglévő képek"),
                MessageBoxButton.YesNoCancel,
                MessageBoxImage.Warning);

            if (result == MessageBoxResult.Cancel)
            {
                GenerationItems.Clear();
                return;
            }

            if (result == MessageBoxResult.Yes)
            {
                foreach (var item in items.Where(item => File.Exists(item.FullPath)))
                {
                    // A reused item is marked as already generated, and its alt text is copied
                    // from the first question whose text matches exactly. If no question matches,
                    // the item's alt text is left unchanged.
                    item.ImageGenerated = true;

                    var question = QuizQuestions.FirstOrDefault(question =>
                        string.Equals(question.Question, item.Question, StringComparison.Ordinal));

                    if (question != null)
                        item.AltText = question.AltText;
                }

                Log(LF("Meglévő képek újrafelhasználása kiválasztva: {0} fájl.", existingCount));
            }
        }

        if (jsonPathExists)
        {
            var jsonOverwrite = MessageBox.Show(
                LF("A JSON fájl már létezik: {0}\n\nFrissíti és felülírja a fájlt?",
                    Path.GetFileName(jsonExportPath)),
                "Meglévő JSON fájl",
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning);

            if (jsonOverwrite != MessageBoxResult.Yes)
            {
                GenerationItems.Clear();
                return;
            }
        }

        await GenerateImagesAsync(items, false);
    }

    /// <summary>
    /// Failed and stopped items are found by exact status text. These strings must match the ones
    /// the generation code assigns, or items will not be picked up for retry.
    /// </summary>
    private async void RetryFailedButton_Click(object sender, RoutedEventArgs e)
    {
        var failedItems = GenerationItems
            .Where(item => item.Status == "✕ Hiba" || item.Status == "■ Leállítva")
            .ToList();

        if (failedItems.Count == 0)
            return;

        if (!ValidateProviderAndPrompt() || !ValidateJsonExportSettings())
            return;

        // Attempts and errors are reset so the retry starts counting from the beginning. The true
        // flag tells GenerateImagesAsync that this run is a retry.
        foreach (var item in failedItems)
        {
            item.Status = "⏳ Várakozik";
            item.Attempts = 0;
            item.ErrorMessage = string.Empty;
        }

        await GenerateImagesAsync(failedItems, true);
    }

    /// <summary>
    /// This only signals the token. The disabled button prevents repeated requests, and the running
    /// generation code decides how it stops.
    /// </summary>
    private void StopButton_Click(object sender, RoutedEventArgs e)
    {
        if (_generationCancellation == null)
            return;

        StopButton.IsEnabled = false;
        StatusTextBlock.Text = L("Leállítás folyamatban…");
        Log("Leállítás kérve. A futó API-hívás megszakítása folyamatban.");
        _generationCancellation.Cancel();
    }

    /// <summary>
    /// Runs the operation up to MaxAttempts times. A retry happens only for a transient
    /// ProviderException that is neither a safety violation nor a credit or quota problem, and
    /// never after the last attempt, so the final failure propagates unchanged. Cancellation during
    /// the delay throws from Task.Delay. The exception at the end is reached only if MaxAttempts is
    /// below 1.
    /// </summary>
    private async Task<T> ExecuteProviderOperationWithRetryAsync<T>(
        GenerationItem item,
        string operationName,
        Func<Task<T>> operation,
        CancellationToken cancellationToken)
    {
        for (var attempt = 1; attempt <= MaxAttempts; attempt++)
        {
            cancellationToken.ThrowIfCancellationRequested();
            item.Attempts = attempt;

            try
            {
                return await operation();
            }
            catch (ProviderException ex)
                when (ex.IsTransient
                      && !IsSafetyViolation(ex)
                      && !IsCreditOrQuotaIssue(ex)
                      && attempt < MaxAttempts)
            {
                item.Status = "↻ Újrapróbálás";

                // Uses the server's RetryAfter when it is given, otherwise 5 seconds per attempt
                // capped at 30, with a floor of 1 second. Examples: attempt 1 waits 5 s, attempt 3
                // waits 15 s, attempt 7 waits 30 s, and a RetryAfter of 0.2 s becomes 1 s.
                var delay = ex.RetryAfter ?? TimeSpan.FromSeconds(Math.Min(30, 5 * attempt));

                if (delay < TimeSpan.FromSeconds(1))
                    delay = TimeSpan.FromSeconds(1);

                Log(LF("Átmeneti API-hiba, {0} ({1}, {2}/{3}). Újrapróbálás {4} mp múlva: {5}",
                    L(operationName),
                    item.FileName,
                    attempt,
                    MaxAttempts,
                    Math.Ceiling(delay.TotalSeconds),
                    CompactError(ex.Message)));

                await Task.Delay(delay, cancellationToken);
                item.Status = "● Generálás";
            }
        }

        throw new InvalidOperationException(LF("A(z) {0} nem fejeződött be.", L(operationName)));
    }

    /// <summary>
    /// Validates in order (provider and prompt, questions, start number, pattern, number range,
    /// last file name, output folder, JSON settings) and stops at the first failure with a message.
    /// The output folder is created before the JSON settings are checked, so it can exist even when
    /// the method returns false.
    /// </summary>
    private bool TryBuildNewGenerationItems(out List<GenerationItem> items)
    {
        items = new List<GenerationItem>();

        if (!ValidateProviderAndPrompt())
            return false;

        var extension = GetCurrentGenerationOptions().FileExtension;

        var questions = GetQuestions();
        if (questions.Count == 0)
        {
            ShowValidationError("Adjon meg legalább egy kérdést. Egy kérdés egy sorba kerüljön.");
            return false;
        }

        if (!int.TryParse(StartNumberTextBox.Text.Trim(), out var startNumber) || startNumber < 0)
        {
            ShowValidationError("A kezdő sorszám nem érvényes nemnegatív egész szám.");
            return false;
        }

        var pattern = FilePatternTextBox.Text.Trim();
        if (!FileNameService.TryGetPatternInfo(pattern, out _, out _, out var warning))
        {
            ShowValidationError(warning);
            return false;
        }

        int lastNumber;
        try
        {
            // For example, a start of 7 with 3 questions gives 9, while a start of int.MaxValue
            // with 2 questions overflows and is rejected here.
            lastNumber = checked(startNumber + questions.Count - 1);
        }
        catch (OverflowException)
        {
            ShowValidationError("A megadott kezdő sorszám és a kérdések száma túl nagy.");
            return false;
        }

        // Building the name for the largest number first catches a pattern too narrow for the
        // range before any items are created.
        if (!FileNameService.TryBuildFileName(pattern, lastNumber, extension, out _, out var lastFileNameError))
        {
            ShowValidationError(lastFileNameError);
            return false;
        }

        var outputFolder = OutputFolderTextBox.Text.Trim();
        if (string.IsNullOrWhiteSpace(outputFolder))
        {
            ShowValidationError("Válasszon kimeneti mappát.");
            return false;
        }

        try
        {
            Directory.CreateDirectory(outputFolder);
        }
        catch (Exception ex)
        {
            ShowValidationError(LF("A kimeneti mappa nem hozható létre: {0}", ex.Message));
            return false;
        }

        if (!ValidateJsonExportSettings())
            return false;

        for (var index = 0; index < questions.Count; index++)
        {
            // This sum cannot overflow, because the largest value was already checked above.
            var number = startNumber + index;

            if (!FileNameService.TryBuildFileName(pattern, number, extension, out var fileName, out var fileNameError))
            {
                ShowValidationError(fileNameError);
                return false;
            }

            items.Add(new GenerationItem
            {
                Number = number,
                FileName = fileName,
                FullPath = Path.Combine(outputFolder, fileName),
                Question = questions[index]
            });
        }

        return true;
    }

    /// <summary>
    /// An empty folder field does nothing. Otherwise the folder is created if it is missing and
    /// then opened through the shell.
    /// </summary>
    private void OpenOutputFolderButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            var folder = OutputFolderTextBox.Text.Trim();
            if (string.IsNullOrWhiteSpace(folder))
                return;

            Directory.CreateDirectory(folder);
            Process.Start(new ProcessStartInfo
            {
                FileName = folder,
                UseShellExecute = true
            });
        }
        catch (Exception ex)
        {
            MessageBox.Show(LF("A mappa nem nyitható meg.\n\n{0}", ex.Message), "Hiba", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    private void CostSummaryHyperlink_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // The provider key "gemini" selects one billing URL; every other provider key selects
            // the other.
            var url = CurrentProviderKey == "gemini" ? GeminiBillingUrl : OpenAiBillingUrl;
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }
        catch (Exception ex)
        {
            MessageBox.Show(LF("A számlázási oldal nem nyitható meg.\n\n{0}", ex.Message), "Hiba", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    private void ProviderHelpLink_Click(object sender, RoutedEventArgs e)
    {
        // The link's Tag must hold an absolute URI with the https scheme. Anything else, including
        // a missing Tag, shows an error and opens nothing.
        if (sender is not System.Windows.Documents.Hyperlink link
            || link.Tag is not string rawUrl
            || !Uri.TryCreate(rawUrl, UriKind.Absolute, out var uri)
            || uri.Scheme != Uri.UriSchemeHttps)
        {
            MessageBox.Show("A hivatkozás nem érvényes.", "Hivatkozási hiba", MessageBoxButton.OK, MessageBoxImage.Error);
            return;
        }

        try
        {
            Process.Start(new ProcessStartInfo
            {
                FileName = uri.AbsoluteUri,
                UseShellExecute = true
            });
        }
        catch (Exception ex)
        {
            MessageBox.Show(LF("A szolgáltatói oldal nem nyitható meg.\n\n{0}", ex.Message), "Hiba", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

}
