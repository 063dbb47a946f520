/*
 * Holds the window's settings logic: API keys, provider choice, instruction presets, image options
 * and quiz project state. Keys are read from a key file into `_sessionKeys` and mirrored into both
 * key boxes. An edited key is written back only for the last edited provider.
 * `CurrentProviderKey`, taken from the provider combo's tag, picks between the OpenAI and Gemini
 * implementations and the option set offered. Combo selections become an `ImageGenerationOptions`
 * value and its summary text. Project documents turn into the observable `QuizQuestions` list and
 * back again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuizImageGenerator.Models;
using QuizImageGenerator.Providers;
using QuizImageGenerator.Services;

namespace QuizImageGenerator;

public partial class MainWindow
{
    /// <summary>
    /// Checks run in order, and only the first failure is reported. The key check reads whichever
    /// key box is active, not `_sessionKeys`, so an unsaved edit still counts.
    /// </summary>
    private bool ValidateProviderAndPrompt()
    {
        if (ProviderComboBox.SelectedIndex < 0)
        {
            ShowValidationError("Válasszon providert.");
            return false;
        }

        if (string.IsNullOrWhiteSpace(GetCurrentApiKey()))
        {
            ShowValidationError("Nincs API kulcs megadva a kiválasztott providerhez.");
            return false;
        }

        if (string.IsNullOrWhiteSpace(InstructionsTextBox.Text))
        {
            ShowValidationError("Az instrukciók mező nem lehet üres.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// The default key file wins; `keys.json` beside the executable is tried only when it is
    /// missing. When neither exists, the path box shows the default path and the key boxes are
    /// emptied.
    /// </summary>
    private void InitializeApiKeys()
    {
        if (File.Exists(_defaultKeyFilePath))
        {
            TryLoadKeyFile(_defaultKeyFilePath, false);
            return;
        }

        var releaseKeyFile = Path.Combine(AppContext.BaseDirectory, "keys.json");
        if (File.Exists(releaseKeyFile))
        {
            TryLoadKeyFile(releaseKeyFile, false);
            return;
        }

        KeyFilePathTextBox.Text = _defaultKeyFilePath;
        KeyFileStatusTextBlock.Text = L("A kulcsfájl az első API-kulcs mentésekor jön létre.");
        SetApiKeyForCurrentProvider(string.Empty);
    }

    /// <summary>
    /// Returns true without touching disk when nothing was edited. Only the key of
    /// `_lastEditedProviderKey` is saved, and always to `_defaultKeyFilePath`, even if a different
    /// file was loaded.
    /// </summary>
    private bool PersistEditedApiKey(bool showErrors)
    {
        if (!_apiKeyDirty)
        {
            return true;
        }

        try
        {
            var providerKey = _lastEditedProviderKey;
            var key = GetSessionKey(providerKey);
            _keyFileService.SaveProvider(_defaultKeyFilePath, providerKey, key);
            _apiKeyDirty = false;
            KeyFilePathTextBox.Text = _defaultKeyFilePath;
            UpdateKeyFileStatus();
            Log(LF("API-kulcs mentve: {0}", Path.GetFileName(_defaultKeyFilePath)));
            return true;
        }
        catch (Exception exception) when (
            exception is IOException or
            UnauthorizedAccessException or
            InvalidDataException or
            ArgumentException or
            NotSupportedException)
        {
            // The listed exception types leave `_apiKeyDirty` set, so a later call tries the save
            // again. Any other exception type propagates to the caller.
            if (showErrors)
            {
                MessageBox.Show(
                    LF("Az API-kulcs nem menthető a helyi kulcsfájlba.\n\n{0}", exception.Message),
                    L("API-kulcs mentési hiba"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            return false;
        }
    }

    /// <summary>
    /// Only the "openai" and "gemini" entries are read, and a missing one becomes an empty string.
    /// Any exception is caught. On failure `_sessionKeys` keeps its previous contents and only the
    /// status text changes.
    /// </summary>
    private void TryLoadKeyFile(string path, bool showErrors)
    {
        try
        {
            var keys = _keyFileService.Load(path);
            _sessionKeys["openai"] = keys.TryGetValue("openai", out var openAiKey) ? openAiKey : string.Empty;
            _sessionKeys["gemini"] = keys.TryGetValue("gemini", out var geminiKey) ? geminiKey : string.Empty;
            _apiKeyDirty = false;

            KeyFilePathTextBox.Text = path;
            UpdateKeyFileStatus();
            // The boxes are refilled after the dictionary is replaced, so they show the loaded key
            // for the provider selected now.
            SetApiKeyForCurrentProvider(GetSessionKey(CurrentProviderKey));
            Log(LF("Kulcsfájl betöltve: {0}", Path.GetFileName(path)));
        }
        catch (Exception exception)
        {
            KeyFilePathTextBox.Text = path;
            KeyFileStatusTextBlock.Text = L("A kulcsfájl nem tölthető be.");
            if (showErrors)
            {
                MessageBox.Show(
                    LF("A kulcsfájl nem tölthető be.\n\n{0}", exception.Message),
                    "Kulcsfájl hiba",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }
    }

    /// <summary>
    /// Shows a check mark for each provider whose session key is not blank, and a dash otherwise.
    /// </summary>
    private void UpdateKeyFileStatus()
    {
        var openAi = string.IsNullOrWhiteSpace(GetSessionKey("openai")) ? "–" : "✓";
        var gemini = string.IsNullOrWhiteSpace(GetSessionKey("gemini")) ? "–" : "✓";

        KeyFileStatusTextBlock.Text = $"OpenAI: {openAi}    Gemini: {gemini}";
    }

    /// <summary>
    /// Writes the same value to the hidden and the visible box, so `GetCurrentApiKey` returns it
    /// whichever box is active. `_syncingApiKey` is true only during the two writes; `finally`
    /// clears it even if a setter throws.
    /// </summary>
    private void SetApiKeyForCurrentProvider(string value)
    {
        _syncingApiKey = true;
        try
        {
            ApiKeyPasswordBox.Password = value;
            ApiKeyVisibleTextBox.Text = value;
        }
        finally
        {
            _syncingApiKey = false;
        }

        UpdateApiKeyPlaceholder();
    }

    private void UpdateApiKeyPlaceholder()
    {
        ApiKeyPlaceholder.Visibility = string.IsNullOrEmpty(GetCurrentApiKey())
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    /// <summary>
    /// `_showApiKey` decides which box is the current source. The two boxes can differ if only one
    /// of them was edited since the last sync.
    /// </summary>
    private string GetCurrentApiKey()
    {
        return _showApiKey ? ApiKeyVisibleTextBox.Text : ApiKeyPasswordBox.Password;
    }

    private string GetSessionKey(string providerKey)
    {
        return _sessionKeys.TryGetValue(providerKey, out var key) ? key : string.Empty;
    }

    /// <summary>
    /// Falls back to "openai" when nothing is selected or the item's tag is not a string. Every key
    /// other than "gemini" therefore resolves to the OpenAI providers in the properties below.
    /// </summary>
    private string CurrentProviderKey
    {
        get
        {
            return ProviderComboBox.SelectedItem is ComboBoxItem item
                && item.Tag is string key
                ? key
                : "openai";
        }
    }

    private IImageProvider CurrentProvider => CurrentProviderKey == "gemini" ? _geminiProvider : _openAiProvider;
    private IQuizQuestionProvider CurrentQuizProvider => CurrentProviderKey == "gemini" ? _geminiQuizProvider : _openAiQuizProvider;
    private IImageDescriptionProvider CurrentDescriptionProvider => CurrentProviderKey == "gemini" ? _geminiDescriptionProvider : _openAiDescriptionProvider;
    /// <summary>
    /// The null-conditional yields false while the checkbox does not exist yet.
    /// </summary>
    private bool IsJsonGenerationEnabled => JsonGenerationCheckBox?.IsChecked == true;

    /// <summary>
    /// Rebuilds four labels from the current provider trio. It has to be called again after the
    /// provider selection changes.
    /// </summary>
    private void UpdateProviderInfo()
    {
        ModelInfoTextBlock.Text = $"{CurrentProviderDisplayName} • {L("Kép")}: {CurrentProvider.ModelDescription} • {L("Kérdések")}: {CurrentQuizProvider.ModelDescription} • {L("Alt text")}: {CurrentDescriptionProvider.ModelDescription}";
        QuizGenerationProviderTextBlock.Text = $"{L("AI provider")}: {CurrentProviderDisplayName} • {CurrentQuizProvider.ModelDescription}";
        QuestionEditorAiProviderTextBlock.Text = $"{L("AI provider")}: {CurrentProviderDisplayName} • {L("Kérdés")}: {CurrentQuizProvider.ModelDescription} • {L("Kép")}: {CurrentProvider.ModelDescription} • {L("Alt text")}: {CurrentDescriptionProvider.ModelDescription}";
        ImageGenerationProviderTextBlock.Text = $"{L("AI provider")}: {CurrentProviderDisplayName} • {L("Kép")}: {CurrentProvider.ModelDescription} • {L("Alt text")}: {CurrentDescriptionProvider.ModelDescription}";
    }

    private string CurrentProviderDisplayName
    {
        get
        {
            return CurrentProviderKey == "gemini"
                ? "Google Gemini"
                : "OpenAI";
        }
    }

    /// <summary>
    /// Fills the style combo from `InstructionPresetService.Presets` and starts on the "clipart"
    /// preset. If that preset is missing, an `InvalidOperationException` is thrown. The instruction
    /// text is written directly rather than through `LoadInstructionPreset`, and
    /// `_updatingInstructionStyle` stays raised for the whole rebuild.
    /// </summary>
    private void ConfigureInstructionPresets()
    {
        _updatingInstructionStyle = true;
        try
        {
            InstructionStyleComboBox.Items.Clear();

            foreach (var preset in InstructionPresetService.Presets)
            {
                InstructionStyleComboBox.Items.Add(new ComboBoxItem
                {
                    Content = preset.DisplayName,
                    Tag = preset.Key
                });
            }

            SelectInstructionStyle("clipart");
            var selectedPreset = InstructionPresetService.Find("clipart") ??
                                 throw new InvalidOperationException("Az alapértelmezett instrukciós stílus nem található.");
            InstructionsTextBox.Text = selectedPreset.Instructions;
            _lastInstructionStyleKey = selectedPreset.Key;
            _hasCustomInstructionChanges = false;
        }
        finally
        {
            _updatingInstructionStyle = false;
        }
    }

    /// <summary>
    /// An unknown key or the "custom" preset leaves the current text untouched, so hand-written
    /// instructions survive. `_hasCustomInstructionChanges` is cleared because the box now holds
    /// preset text.
    /// </summary>
    private void LoadInstructionPreset(string key)
    {
        var preset = InstructionPresetService.Find(key);
        if (preset is null || string.Equals(preset.Key, "custom", StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        _updatingInstructionStyle = true;
        try
        {
            InstructionsTextBox.Text = preset.Instructions;
            // Moves the caret and the view to the top, so a long preset is shown from its start.
            InstructionsTextBox.CaretIndex = 0;
            InstructionsTextBox.ScrollToLine(0);
            _lastInstructionStyleKey = preset.Key;
            _hasCustomInstructionChanges = false;
        }
        finally
        {
            _updatingInstructionStyle = false;
        }
    }

    /// <summary>
    /// The tag is matched case-insensitively. With no match the selection is left unchanged, and
    /// the early return still clears the flag through `finally`.
    /// </summary>
    private void SelectInstructionStyle(string key)
    {
        _updatingInstructionStyle = true;
        try
        {
            foreach (var item in InstructionStyleComboBox.Items)
            {
                if (item is ComboBoxItem comboBoxItem &&
                    string.Equals(comboBoxItem.Tag?.ToString(), key, StringComparison.OrdinalIgnoreCase))
                {
                    InstructionStyleComboBox.SelectedItem = comboBoxItem;
                    return;
                }
            }
        }
        finally
        {
            _updatingInstructionStyle = false;
        }
    }

    private string CurrentInstructionStyleKey => GetComboTag(InstructionStyleComboBox);

    /// <summary>
    /// Falls back to a fixed label when nothing is selected.
    /// </summary>
    private string CurrentInstructionStyleName
    {
        get
        {
            var label = GetComboText(InstructionStyleComboBox);
            return string.IsNullOrWhiteSpace(label) ? "Egyéni instrukció" : label;
        }
    }

    /// <summary>
    /// Clearing the items drops the old selection, so a default is chosen for each provider. OpenAI
    /// resolution tags are long-edge pixel counts, parsed later by `GetCurrentGenerationOptions`.
    /// Gemini tags are the labels "1K", "2K" and "4K" themselves. Gemini gets a single placeholder
    /// quality and the combo is disabled.
    /// </summary>
    private void ConfigureProviderTechnicalOptions()
    {
        _updatingTechnicalControls = true;
        try
        {
            ResolutionComboBox.Items.Clear();
            QualityComboBox.Items.Clear();

            if (CurrentProviderKey == "openai")
            {
                ResolutionComboBox.Items.Add(new ComboBoxItem { Content = "1K", Tag = "1024" });
                ResolutionComboBox.Items.Add(new ComboBoxItem { Content = "1.5K (ajánlott)", Tag = "1536" });
                ResolutionComboBox.Items.Add(new ComboBoxItem { Content = "2K", Tag = "2048" });
                ResolutionComboBox.SelectedIndex = 1;

                QualityComboBox.Items.Add(new ComboBoxItem { Content = "Low", Tag = "low" });
                QualityComboBox.Items.Add(new ComboBoxItem { Content = "Medium", Tag = "medium" });
                QualityComboBox.Items.Add(new ComboBoxItem { Content = "High", Tag = "high" });
                QualityComboBox.SelectedIndex = 1;
                QualityComboBox.IsEnabled = true;
            }
            else
            {
                ResolutionComboBox.Items.Add(new ComboBoxItem { Content = "1K", Tag = "1K" });
                ResolutionComboBox.Items.Add(new ComboBoxItem { Content = "2K", Tag = "2K" });
                ResolutionComboBox.Items.Add(new ComboBoxItem { Content = "4K", Tag = "4K" });
                ResolutionComboBox.SelectedIndex = 0;

                QualityComboBox.Items.Add(new ComboBoxItem { Content = "—", Tag = string.Empty });
                QualityComboBox.SelectedIndex = 0;
                QualityComboBox.IsEnabled = false;
            }

            // A 1:1 ratio has no orientation, so the orientation combo is locked to its first
            // item.
            var isSquare = GetComboText(AspectRatioComboBox) == "1:1";
            OrientationComboBox.IsEnabled = !isSquare;
            if (isSquare)
            {
                OrientationComboBox.SelectedIndex = 0;
            }
        }
        finally
        {
            _updatingTechnicalControls = false;
        }
    }

    /// <summary>
    /// Each empty selection is filled with a default: ratio "3:2", orientation "Landscape", format
    /// "png", quality "medium" (OpenAI only) and resolution "1K" (Gemini only). For Gemini,
    /// `OpenAiSize` keeps "1536x1024" and quality stays empty.
    /// </summary>
    private ImageGenerationOptions GetCurrentGenerationOptions()
    {
        string aspectRatio = string.IsNullOrWhiteSpace(GetComboText(AspectRatioComboBox)) ? "3:2" : GetComboText(AspectRatioComboBox);
        string orientation = string.IsNullOrWhiteSpace(GetComboTag(OrientationComboBox)) ? "Landscape" : GetComboTag(OrientationComboBox);
        string effectiveAspectRatio = GetEffectiveAspectRatio(aspectRatio, orientation);
        string outputFormat = GetComboTag(OutputFormatComboBox);
        if (string.IsNullOrWhiteSpace(outputFormat))
        {
            outputFormat = "png";
        }

        string quality = CurrentProviderKey == "openai" ? GetComboTag(QualityComboBox) : string.Empty;
        if (CurrentProviderKey == "openai" && string.IsNullOrWhiteSpace(quality))
        {
            quality = "medium";
        }

        string resolution = GetComboTag(ResolutionComboBox);
        string openAiSize = "1536x1024";
        if (CurrentProviderKey == "openai")
        {
            // A tag that does not parse falls back to 1536. For example, "1536" with ratio 3:2
            // gives "1536x1024".
            if (!int.TryParse(resolution, out int longEdge))
            {
                longEdge = 1536;
            }

            openAiSize = ComputeOpenAiSize(effectiveAspectRatio, longEdge);
        }
        else if (string.IsNullOrWhiteSpace(resolution))
        {
            resolution = "1K";
        }

        return new ImageGenerationOptions
        {
            AspectRatio = effectiveAspectRatio,
            Orientation = orientation,
            Resolution = resolution,
            Quality = quality,
            OutputFormat = ImageFormatService.NormalizeFormat(outputFormat),
            OpenAiSize = openAiSize
        };
    }

    /// <summary>
    /// Returns early only when the UI is not ready and no provider is selected. Either condition
    /// alone lets the summary and the cost summary be rebuilt.
    /// </summary>
    private void UpdateTechnicalSummary()
    {
        if (!_uiReady && ProviderComboBox.SelectedIndex < 0)
        {
            return;
        }

        var options = GetCurrentGenerationOptions();
        TechnicalSummaryTextBlock.Text = BuildTechnicalSummary(options, true);
        UpdateCostSummary();
    }

    /// <summary>
    /// Any format other than "jpeg" or "webp" is labelled PNG.
    /// </summary>
    private string BuildTechnicalSummary(ImageGenerationOptions options, bool includeProvider)
    {
        var outputLabel = options.OutputFormat switch
        {
            "jpeg" => "JPEG",
            "webp" => "WebP",
            _ => "PNG"
        };

        var providerPrefix = includeProvider ? CurrentProvider.Name + " • " + CurrentProvider.ModelDescription + " • " : string.Empty;

        if (CurrentProviderKey == "openai")
        {
            // Upper-cases the first letter, so "medium" becomes "Medium". A blank quality shows
            // "Medium".
            var qualityLabel = string.IsNullOrWhiteSpace(options.Quality)
                ? "Medium"
                : char.ToUpperInvariant(options.Quality[0]) + options.Quality[1..];

            return $"{providerPrefix}{options.AspectRatio} • {L(options.Orientation)} • {options.OpenAiSize.Replace("x", "×")} • {qualityLabel} • {outputLabel}";
        }

        // For Gemini the conversion note is appended whenever the chosen format is not "jpeg".
        var jpegConversion = options.OutputFormat == "jpeg"
            ? string.Empty
            : " " + L("• Gemini JPEG → helyi konverzió");

        return $"{providerPrefix}{options.AspectRatio} • {L(options.Orientation)} • {options.Resolution} • {outputLabel}{jpegConversion}";
    }

    /// <summary>
    /// Only portrait non-square ratios are flipped: "3:2" with "Portrait" gives "2:3". A value
    /// without exactly one colon is returned unchanged.
    /// </summary>
    private static string GetEffectiveAspectRatio(string baseAspectRatio, string orientation)
    {
        if (baseAspectRatio == "1:1" || !orientation.Equals("Portrait", StringComparison.OrdinalIgnoreCase))
        {
            return baseAspectRatio;
        }

        var parts = baseAspectRatio.Split(':');
        if (parts.Length != 2)
        {
            return baseAspectRatio;
        }

        return parts[1] + ":" + parts[0];
    }

    /// <summary>
    /// Each side is the ratio term times 16 times a common factor, so both edges are multiples of
    /// 16. The factor is the target long edge divided by (longer term × 16), rounded half away from
    /// zero, and at least 1. Any unparsable or non-positive ratio returns "1536x1024".
    /// </summary>
    private static string ComputeOpenAiSize(string aspectRatio, int targetLongEdge)
    {
        var parts = aspectRatio.Split(':');
        if (parts.Length != 2 || !int.TryParse(parts[0], out int w) || !int.TryParse(parts[1], out int h) || w <= 0 || h <= 0)
        {
            return "1536x1024";
        }

        int longBase = Math.Max(w, h);
        int factor = Math.Max(1, (int)Math.Round(targetLongEdge / (double)(longBase * 16), MidpointRounding.AwayFromZero));
        int scaledWidth = w * 16 * factor;
        int scaledHeight = h * 16 * factor;

        // Raises the factor until the area reaches 655,360 pixels. For example, 16:9 at 1024 first
        // gives factor 4 (1024×576, area 589,824), then factor 5 gives 1280x720.
        while ((long)scaledWidth * scaledHeight < 655_360)
        {
            factor++;
            scaledWidth = w * 16 * factor;
            scaledHeight = h * 16 * factor;
        }

        return $"{scaledWidth}x{scaledHeight}";
    }

    private static string GetComboText(ComboBox comboBox)
    {
        return comboBox.SelectedItem is ComboBoxItem item
            ? item.Content?.ToString() ?? string.Empty
            : comboBox.SelectedItem?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// Falls back from tag to content to `ToString()`, and to an empty string if nothing is
    /// selected.
    /// </summary>
    private static string GetComboTag(ComboBox comboBox)
    {
        return comboBox.SelectedItem is ComboBoxItem item
            ? item.Tag?.ToString() ?? item.Content?.ToString() ?? string.Empty
            : comboBox.SelectedItem?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// The structured question list takes precedence. The text box is split into lines only when
    /// the list is empty. Blank entries are dropped and the rest trimmed, so the count can be lower
    /// than `QuizQuestions.Count`.
    /// </summary>
    private List<string> GetQuestions()
    {
        if (QuizQuestions.Count > 0)
        {
            return QuizQuestions
                .Select(question => question.Question.Trim())
                .Where(question => !string.IsNullOrWhiteSpace(question))
                .ToList();
        }

        return QuestionsTextBox.Text
            .Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries)
            .Select(line => line.Trim())
            .Where(line => !string.IsNullOrWhiteSpace(line))
            .ToList();
    }

    /// <summary>
    /// `source.Options` needs at least four entries: indexes 0–3 become options A–D. The review
    /// status starts at a fixed "unchecked" value.
    /// </summary>
    private static QuizQuestion CreateQuizQuestion(GeneratedQuizQuestion source)
    {
        return new QuizQuestion
        {
            Question = source.Question,
            OptionA = source.Options[0],
            OptionB = source.Options[1],
            OptionC = source.Options[2],
            OptionD = source.Options[3],
            CorrectIndex = source.Correct,
            Explanation = source.Explanation,
            ReviewStatus = "Ellenőrizetlen"
        };
    }

    /// <summary>
    /// Assigns 1-based numbers in list order. It must run again after inserts, removals or
    /// reordering.
    /// </summary>
    private void RenumberQuestions()
    {
        for (var index = 0; index < QuizQuestions.Count; index++)
        {
            QuizQuestions[index].Number = index + 1;
        }
    }

    /// <summary>
    /// Rewrites the text box from the question list. `_syncingQuestionText` is held during the
    /// write, and the box becomes read-only whenever structured questions exist.
    /// </summary>
    private void SyncQuestionTextFromProject()
    {
        _syncingQuestionText = true;
        try
        {
            QuestionsTextBox.Text = string.Join(Environment.NewLine,
                QuizQuestions.Select(question => question.Question));
            QuestionsTextBox.IsReadOnly = QuizQuestions.Count > 0;
        }
        finally
        {
            _syncingQuestionText = false;
        }

        UpdateQuestionAndFilePreviews();
    }

    /// <summary>
    /// A question count that is not an integer falls back to the number of questions currently in
    /// the list.
    /// </summary>
    private QuizProjectDocument BuildProjectDocument()
    {
        return new QuizProjectDocument
        {
            Title = ProjectTitleTextBox.Text.Trim(),
            Topic = ProjectTopicTextBox.Text.Trim(),
            Language = GetComboTag(ProjectLanguageComboBox),
            Difficulty = GetComboTag(ProjectDifficultyComboBox),
            TargetAudience = ProjectTargetAudienceTextBox.Text.Trim(),
            IncludeExplanations = GetComboTag(ProjectExplanationComboBox).Equals("true", StringComparison.OrdinalIgnoreCase),
            AdditionalInstructions = ProjectAdditionalInstructionsTextBox.Text.Trim(),
            RequestedQuestionCount = int.TryParse(ProjectQuestionCountTextBox.Text.Trim(), out var count) ? count : QuizQuestions.Count,
            Questions = QuizQuestions.Select(question => new QuizQuestionDocument
            {
                Id = question.Id,
                Question = question.Question,
                Options = question.GetOptions().ToList(),
                Correct = question.CorrectIndex,
                Explanation = question.Explanation,
                ReviewStatus = question.ReviewStatus,
                ImageFullPath = question.ImageFullPath,
                ImageFileName = question.ImageFileName,
                ImageUrl = question.ImageUrl,
                AltText = question.AltText
            }).ToList()
        };
    }

    /// <summary>
    /// Languages are normalized first, and a blank language uses
    /// `LocalizationService.DefaultQuizLanguageTag`. The explanation combo relies on item 0 meaning
    /// yes and item 1 meaning no.
    /// </summary>
    private void ApplyProjectDocument(QuizProjectDocument project)
    {
        ProjectTitleTextBox.Text = project.Title;
        ProjectTopicTextBox.Text = project.Topic;
        SelectComboByTagOrContent(ProjectLanguageComboBox, string.IsNullOrWhiteSpace(project.Language) ? LocalizationService.DefaultQuizLanguageTag : NormalizeProjectLanguage(project.Language));
        SelectComboByTagOrContent(ProjectDifficultyComboBox, NormalizeProjectDifficulty(project.Difficulty));
        ProjectTargetAudienceTextBox.Text = project.TargetAudience;
        ProjectExplanationComboBox.SelectedIndex = project.IncludeExplanations ? 0 : 1;
        ProjectAdditionalInstructionsTextBox.Text = project.AdditionalInstructions;
        ApplyImportedQuestions(project.Questions, project.Title, preserveProjectFields: true);
        // This runs after `ApplyImportedQuestions` because that method writes the question count
        // itself. The stored requested count wins here unless it is zero or negative.
        ProjectQuestionCountTextBox.Text = (project.RequestedQuestionCount > 0 ? project.RequestedQuestionCount : project.Questions.Count).ToString();
    }

    /// <summary>
    /// Replaces every question and clears `_currentProjectPath`, so the loaded questions are not
    /// bound to a project file. The title changes only when `preserveProjectFields` is false.
    /// Numbering and text sync run before navigation, and the first row is selected only when the
    /// list has items.
    /// </summary>
    private void ApplyImportedQuestions(IReadOnlyList<QuizQuestionDocument> documents, string title, bool preserveProjectFields = false)
    {
        QuizQuestions.Clear();
        foreach (var document in documents)
        {
            var question = new QuizQuestion
            {
                Id = document.Id,
                Question = document.Question,
                CorrectIndex = document.Correct,
                Explanation = document.Explanation,
                ReviewStatus = document.ReviewStatus,
                ImageFullPath = document.ImageFullPath,
                ImageFileName = document.ImageFileName,
                ImageUrl = document.ImageUrl,
                AltText = document.AltText
            };
            // Options go through `SetOptions` rather than the initializer.
            question.SetOptions(document.Options);
            QuizQuestions.Add(question);
        }

        if (!preserveProjectFields)
        {
            ProjectTitleTextBox.Text = title;
        }

        ProjectQuestionCountTextBox.Text = documents.Count.ToString();
        _currentProjectPath = string.Empty;
        RenumberQuestions();
        SyncQuestionTextFromProject();
        UpdateStudioSummary();
        NavigateToWorkspace("questions");
        if (QuizQuestions.Count > 0)
        {
            QuizQuestionsDataGrid.SelectedIndex = 0;
        }

        Log(LF("Kérdések betöltve: {0}.", QuizQuestions.Count));
    }

    /// <summary>
    /// Matches content only, ignoring case under the current culture. With no match the selection
    /// is unchanged.
    /// </summary>
    private static void SelectComboByContent(ComboBox comboBox, string value)
    {
        foreach (var item in comboBox.Items)
        {
            if (item is ComboBoxItem comboBoxItem && string.Equals(comboBoxItem.Content?.ToString(), value, StringComparison.CurrentCultureIgnoreCase))
            {
                comboBox.SelectedItem = comboBoxItem;
                return;
            }
        }
    }

    /// <summary>
    /// The tag is compared ordinally and the content under the current culture, both ignoring case.
    /// The first item that matches either one is selected.
    /// </summary>
    private static void SelectComboByTagOrContent(ComboBox comboBox, string value)
    {
        foreach (var item in comboBox.Items)
        {
            if (item is ComboBoxItem comboBoxItem &&
                (string.Equals(comboBoxItem.Tag?.ToString(), value, StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(comboBoxItem.Content?.ToString(), value, StringComparison.CurrentCultureIgnoreCase)))
            {
                comboBox.SelectedItem = comboBoxItem;
                return;
            }
        }
    }

    /// <summary>
    /// Maps Hungarian and English names to the English name, so " magyar " gives "Hungarian".
    /// Unknown values are returned as given, untrimmed.
    /// </summary>
    private static string NormalizeProjectLanguage(string value)
    {
        return value.Trim().ToLowerInvariant() switch
        {
            "magyar" or "hungarian" => "Hungarian",
            "angol" or "english" => "English",
            "german" or "német" => "German",
            "spanyol" or "spanish" => "Spanish",
            "french" or "francia" => "French",
            "orosz" or "russian" => "Russian",
            "olasz" or "italian" => "Italian",
            _ => value
        };
    }

    /// <summary>
    /// "könnyű" or "EASY" gives "Easy". Anything else is returned unchanged and untrimmed.
    /// </summary>
    private static string NormalizeProjectDifficulty(string value)
    {
        return value.Trim().ToLowerInvariant() switch
        {
            "könnyű" or "easy" => "Easy",
            "közepes" or "medium" => "Medium",
            "nehéz" or "hard" => "Hard",
            _ => value
        };
    }
}
