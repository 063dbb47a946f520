/*
 * Helpers behind the main window handle four jobs: checking structured quiz questions, turning the
 * project title and topic into file and folder names under Documents\RapidQuizMaker, refreshing
 * the summary, preview and cost texts, and preparing the JSON image manifest. They share the
 * window's QuizQuestions and GenerationItems collections, and they read each item's state only by
 * comparing its Status text with the literal strings "✓ Kész", "✕ Hiba" and "■ Leállítva".
 * TryGetJsonExportSettings must succeed first, because its path and base URL are what
 * SaveJsonManifestAsync needs. Provider errors are sorted by searching their code and message for
 * known phrases.
 */
using QuizImageGenerator.Models;
using QuizImageGenerator.Providers;
using QuizImageGenerator.Services;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace QuizImageGenerator;

public partial class MainWindow : Window
{
    /// <summary>
    /// Any unsaved edits in the selected question's editor are saved first, and a failed save
    /// returns false with no further message. After that there must be at least one question. Each
    /// one needs non-blank text and four non-blank options that stay distinct when compared
    /// case-insensitively in the current culture. Checking stops at the first bad question and
    /// shows its Number.
    /// </summary>
    private bool ValidateStructuredQuestions()
    {
        if (QuizQuestionsDataGrid.SelectedItem is QuizQuestion selectedQuestion && HasPendingQuestionEditorChanges(selectedQuestion) && !SaveQuestionEditor(selectedQuestion))
            return false;

        if (QuizQuestions.Count == 0)
        {
            ShowValidationError("Nincs exportálható strukturált kérdés.");
            return false;
        }

        foreach (var question in QuizQuestions)
        {
            var options = question.GetOptions();
            // Options "Paris", "paris", "Rome", "Oslo" give only 3 distinct values, so this
            // question fails. An option list of any length other than four also fails.
            var valid = !string.IsNullOrWhiteSpace(question.Question)
                        && !options.Any(string.IsNullOrWhiteSpace)
                        && options.Distinct(StringComparer.CurrentCultureIgnoreCase).Count() == 4;
            if (valid)
                continue;

            ShowValidationError(LF("A(z) {0}. kérdés vagy valamelyik válasza hiányos, illetve ismétlődik.", question.Number));
            return false;
        }

        return true;
    }

    private string BuildSafeProjectFileName()
    {
        return BuildSafePathSegment(ProjectTitleTextBox.Text, "uj_projekt");
    }

    /// <summary>
    /// A title of "My Quiz!" and a topic of "Földrajz 1" give "my_quiz.földrajz_1.json". Each part
    /// uses its own fallback when nothing usable is left.
    /// </summary>
    private string BuildSafeProjectDocumentFileName()
    {
        var projectName = BuildSafePathSegment(ProjectTitleTextBox.Text, "projekt_neve");
        var topicName = BuildSafePathSegment(ProjectTopicTextBox.Text, "temakor_neve");
        return $"{projectName}.{topicName}.json";
    }

    private static string GetProjectsRootDirectory()
    {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "RapidQuizMaker");
    }

    private string GetDefaultProjectDirectory()
    {
        return Path.Combine(GetProjectsRootDirectory(), BuildSafeProjectFileName());
    }

    /// <summary>
    /// Unicode letters and decimal digits are kept. Each run of any other characters becomes a
    /// single underscore, and underscores at either end are trimmed. "My Quiz!" becomes "my quiz!",
    /// then "my_quiz_", then "my_quiz". Input made only of symbols, such as "!!!", becomes empty
    /// and returns the fallback. The value must not be null, because Trim is called on it.
    /// </summary>
    private static string BuildSafePathSegment(string value, string fallback)
    {
        var sanitized = Regex.Replace(value.Trim().ToLowerInvariant(), @"[^\p{L}\p{Nd}]+", "_").Trim('_');
        return string.IsNullOrWhiteSpace(sanitized) ? fallback : sanitized;
    }

    private void ApplyStandaloneImageDefaults()
    {
        FilePatternTextBox.Text = "quiz_###";
        StartNumberTextBox.Text = "0";
        OutputFolderTextBox.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "RapidQuizMaker");
    }

    /// <summary>
    /// Images go to Documents\RapidQuizMaker\&lt;project&gt;\&lt;topic&gt;\Pictures, and the file
    /// pattern is named after the topic. The topic fallback here is "tema", not the "temakor_neve"
    /// used for the project document name. The previews are refreshed because the pattern and
    /// folder have just changed.
    /// </summary>
    private void ApplyProjectImageDefaults()
    {
        var projectFolder = BuildSafeProjectFileName();
        var topicFolder = BuildSafePathSegment(ProjectTopicTextBox.Text, "tema");
        FilePatternTextBox.Text = $"{topicFolder}_###";
        StartNumberTextBox.Text = "0";
        OutputFolderTextBox.Text = Path.Combine(GetProjectsRootDirectory(), projectFolder, topicFolder, "Pictures");
        UpdateQuestionAndFilePreviews();
    }

    /// <summary>
    /// Clears the path, every form field, both collections and the run state, then returns to the
    /// project workspace.
    /// </summary>
    private void ResetProject()
    {
        _currentProjectPath = string.Empty;
        ProjectTitleTextBox.Text = string.Empty;
        ProjectTopicTextBox.Text = string.Empty;
        ApplyDefaultQuizLanguage();
        ProjectDifficultyComboBox.SelectedIndex = 1;
        ProjectQuestionCountTextBox.Text = "20";
        ProjectTargetAudienceTextBox.Text = string.Empty;
        ProjectExplanationComboBox.SelectedIndex = 0;
        ProjectAdditionalInstructionsTextBox.Text = string.Empty;
        QuizQuestions.Clear();
        GenerationItems.Clear();
        SyncQuestionTextFromProject();
        QuestionsTextBox.IsReadOnly = false;
        QuestionsTextBox.Text = string.Empty;
        ApplyStandaloneImageDefaults();
        OutputFormatComboBox.SelectedIndex = 1;
        GenerationProgressBar.Value = 0;
        StatusTextBlock.Text = L("Készen áll.");
        SummaryTextBlock.Text = L("Nincs futó feladat.");
        QuizGenerationStatusTextBlock.Text = L("A kérdések egymás után, külön API-hívásokban készülnek.");
        QuizGenerationProgressBar.Visibility = Visibility.Collapsed;
        QuizGenerationProgressBar.Value = 0;
        ProjectSaveStatusBorder.Visibility = Visibility.Collapsed;
        ClearRunWarning();
        UpdateOverallSummary();
        UpdateStudioSummary();
        NavigateToWorkspace("project");
        // The signature is taken last, so the saved baseline is the fully reset state. Taking it
        // before any field is cleared would record a baseline that no longer matches the form.
        _savedProjectSignature = CreateProjectStateSignature();
    }

    /// <summary>
    /// The question count and summaries are refreshed first, so they stay current even when a check
    /// below returns early. The start number must be a non-negative integer. After that, the file
    /// names for the first and last numbers are built and shown as a range. For example, start 0
    /// with 20 questions covers numbers 0 to 19.
    /// </summary>
    private void UpdateQuestionAndFilePreviews()
    {
        var questions = GetQuestions();
        QuestionCountTextBlock.Text = LF("Kérdések: {0}", questions.Count);
        UpdateCostSummary();
        UpdateStudioSummary();

        if (!int.TryParse(StartNumberTextBox.Text.Trim(), out var startNumber) || startNumber < 0)
        {
            FilePreviewTextBlock.Text = L("Első kép: érvénytelen sorszám");
            RangePreviewTextBlock.Text = questions.Count == 0 ? L("Nincs feldolgozandó kérdés.") : L("A kezdő sorszám érvénytelen.");
            return;
        }

        var pattern = FilePatternTextBox.Text.Trim();
        var extension = GetCurrentGenerationOptions().FileExtension;
        if (!FileNameService.TryBuildFileName(pattern, startNumber, extension, out var firstName, out var error))
        {
            FilePreviewTextBlock.Text = LF("Első kép: {0}", L(error));
            RangePreviewTextBlock.Text = questions.Count == 0 ? L("Nincs feldolgozandó kérdés.") : L(error);
            return;
        }

        FilePreviewTextBlock.Text = LF("Első kép: {0}", firstName);

        if (questions.Count == 0)
        {
            RangePreviewTextBlock.Text = L("Nincs feldolgozandó kérdés.");
            return;
        }

        int lastNumber;
        try
        {
            // checked turns an overflow into an exception. With a start of int.MaxValue and 2
            // questions, the user gets a message instead of a wrapped negative number.
            lastNumber = checked(startNumber + questions.Count - 1);
        }
        catch (OverflowException)
        {
            RangePreviewTextBlock.Text = L("A számozási tartomány túl nagy.");
            return;
        }

        // The last number goes through TryBuildFileName on its own, and that call's error is shown
        // if it is rejected, even though the first name was accepted.
        if (!FileNameService.TryBuildFileName(pattern, lastNumber, extension, out var lastName, out var lastError))
        {
            RangePreviewTextBlock.Text = L(lastError);
            return;
        }

        RangePreviewTextBlock.Text = LF("Képek: {0} • {1} → {2}", questions.Count, firstName, lastName);
    }

    /// <summary>
    /// When the instructions contain "{question}" in any letter case, every occurrence is replaced.
    /// Otherwise the question is appended under a fixed heading after the trimmed instructions. The
    /// MatchEvaluator inserts the question word for word, so a "$1" or "$&amp;" in the question is
    /// not read as replacement syntax.
    /// </summary>
    private static string BuildPrompt(string instructions, string question)
    {
        if (instructions.Contains("{question}", StringComparison.OrdinalIgnoreCase))
        {
            return Regex.Replace(
                instructions,
                Regex.Escape("{question}"),
                _ => question,
                RegexOptions.IgnoreCase);
        }

        return instructions.Trim() + "\n\nQUIZ QUESTION:\n" + question;
    }

    /// <summary>
    /// Locks the settings while a run is active and enables Stop only during a run. Orientation
    /// stays disabled for a 1:1 aspect ratio, and Quality only applies to the "openai" provider.
    /// Retry needs at least one failed or stopped item.
    /// </summary>
    private void SetUiRunning(bool running)
    {
        ProviderComboBox.IsEnabled = !running;
        ApiKeyPasswordBox.IsEnabled = !running;
        ApiKeyVisibleTextBox.IsEnabled = !running;
        ShowKeyButton.IsEnabled = !running;
        KeyFilePathTextBox.IsEnabled = !running;
        BrowseKeyFileButton.IsEnabled = !running;
        FilePatternTextBox.IsEnabled = !running;
        StartNumberTextBox.IsEnabled = !running;
        OutputFolderTextBox.IsEnabled = !running;
        BrowseOutputFolderButton.IsEnabled = !running;
        AspectRatioComboBox.IsEnabled = !running;
        OrientationComboBox.IsEnabled = !running && GetComboText(AspectRatioComboBox) != "1:1";
        ResolutionComboBox.IsEnabled = !running;
        QualityComboBox.IsEnabled = !running && CurrentProviderKey == "openai";
        OutputFormatComboBox.IsEnabled = !running;
        InstructionStyleComboBox.IsEnabled = !running;
        InstructionsTextBox.IsEnabled = !running;
        QuestionsTextBox.IsEnabled = !running;
        JsonGenerationCheckBox.IsEnabled = !running;
        ImageBaseUrlTextBox.IsEnabled = !running;
        JsonFileNameTextBox.IsEnabled = !running;
        GenerateButton.IsEnabled = !running;
        StopButton.IsEnabled = running;
        RetryFailedButton.IsEnabled = !running && GenerationItems.Any(item => item.Status == "✕ Hiba" || item.Status == "■ Leállítva");
        NavProjectButton.IsEnabled = !running;
        NavQuestionsButton.IsEnabled = !running;
        NavExportButton.IsEnabled = !running;
        NavSettingsButton.IsEnabled = !running;
        ShellStatusTextBlock.Text = running ? L("Képgenerálás folyamatban…") : L("Készen áll.");
    }

    /// <summary>
    /// processed and targetCount come from the caller's loop, while the done and failed counts are
    /// recounted from item statuses on every call.
    /// </summary>
    private void UpdateRunSummary(int processed, int targetCount)
    {
        var done = GenerationItems.Count(item => item.Status == "✓ Kész");
        var failed = GenerationItems.Count(item => item.Status == "✕ Hiba");
        SummaryTextBlock.Text = LF("Folyamat: {0}/{1} • kész: {2} • hiba: {3}", processed, targetCount, done, failed);
        UpdateCostSummary();
    }

    private void UpdateOverallSummary()
    {
        var total = GenerationItems.Count;
        var done = GenerationItems.Count(item => item.Status == "✓ Kész");
        var failed = GenerationItems.Count(item => item.Status == "✕ Hiba");
        var stopped = GenerationItems.Count(item => item.Status == "■ Leállítva");
        SummaryTextBlock.Text = total == 0
            ? L("Nincs futó feladat.")
            : LF("Összesen: {0} • kész: {1} • hiba: {2} • leállítva: {3}", total, done, failed, stopped);
        // Retry is enabled only when no cancellation source is set and at least one item has
        // failed or was stopped.
        RetryFailedButton.IsEnabled = _generationCancellation is null && (failed > 0 || stopped > 0);
        UpdateCostSummary();
        UpdateStudioSummary();
    }

    /// <summary>
    /// Returns early while this navigation text block is still null, so calls made before it exists
    /// do nothing.
    /// </summary>
    private void UpdateStudioSummary()
    {
        if (NavQuestionCountTextBlock is null)
            return;

        var questionCount = GetQuestions().Count;
        // With structured questions present, an image counts as generated only if its file exists
        // on disk. Otherwise, items with the done status are counted.
        var generatedCount = QuizQuestions.Count > 0
            ? QuizQuestions.Count(question => File.Exists(question.ImageFullPath))
            : GenerationItems.Count(item => item.Status == "✓ Kész");
        NavQuestionCountTextBlock.Text = questionCount.ToString();
        NavImageCountTextBlock.Text = $"{generatedCount} / {questionCount}";
        EditorQuestionCountTextBlock.Text = LF("Kérdések: {0}", questionCount);
        ProjectSummaryTextBlock.Text = LF("Kérdések: {0} • Képek: {1}", questionCount, generatedCount);
        ExportQuestionSummaryTextBlock.Text = questionCount == 0 ? L("○  Nincs elérhető kérdés") : LF("✓  Elérhető kérdések: {0}", questionCount);
        ExportImageSummaryTextBlock.Text = generatedCount == 0 ? L("○  Nincs elkészült kép") : LF("✓  Elkészült képek: {0}", generatedCount);
        // Uses the same rule as ValidateStructuredQuestions without showing a dialog. Both export
        // buttons need at least one question, and every question must pass.
        var validStructuredCount = QuizQuestions.Count(question =>
            !string.IsNullOrWhiteSpace(question.Question)
            && question.GetOptions().All(option => !string.IsNullOrWhiteSpace(option))
            && question.GetOptions().Distinct(StringComparer.CurrentCultureIgnoreCase).Count() == 4);
        var reviewedCount = QuizQuestions.Count(question => question.ReviewStatus == "Ellenőrzött");
        ExportValidationSummaryTextBlock.Text = QuizQuestions.Count == 0
            ? L("○  Nincs ellenőrizhető kérdés")
            : validStructuredCount != QuizQuestions.Count
                ? LF("⚠  Hiányos kérdések: {0}", QuizQuestions.Count - validStructuredCount)
                : LF("✓  Minden kérdés szerkezetileg érvényes • ellenőrzött: {0}/{1}", reviewedCount, QuizQuestions.Count);
        ExportJsonButton.IsEnabled = validStructuredCount > 0 && validStructuredCount == QuizQuestions.Count;
        ExportPackageButton.IsEnabled = ExportJsonButton.IsEnabled;
        ShellProviderTextBlock.Text = L("AI provider") + ": " + CurrentProviderDisplayName;

        // The preview list is rebuilt from scratch on each call. Each question is matched to the
        // first item with exactly the same text, so duplicate question texts share one status. The
        // review column is always the unchecked label here.
        var questions = GetQuestions();
        QuestionPreviewItems.Clear();
        for (var index = 0; index < questions.Count; index++)
        {
            var item = GenerationItems.FirstOrDefault(candidate => string.Equals(candidate.Question, questions[index], StringComparison.Ordinal));
            QuestionPreviewItems.Add(new QuizQuestionPreviewItem(
                index + 1,
                "Ellenőrizetlen",
                questions[index],
                item?.Status == "✓ Kész" ? "Kész" : "Nincs"));
        }
    }

    /// <summary>
    /// Matches by exact (ordinal) question text and takes the first match. A question with no match
    /// is left alone. A blank generated alt text never overwrites an existing one.
    /// </summary>
    private void ApplyGeneratedImageToQuizQuestion(GenerationItem item)
    {
        var match = QuizQuestions.FirstOrDefault(candidate => string.Equals(candidate.Question, item.Question, StringComparison.Ordinal));
        if (match is null)
            return;

        match.ImageFullPath = item.FullPath;
        match.ImageFileName = item.FileName;
        if (!string.IsNullOrWhiteSpace(item.AltText))
            match.AltText = item.AltText;
        match.RefreshImageStatus();
        // The open editor shows the new values, so a later save does not write its old alt text back.
        if (ReferenceEquals(match, QuizQuestionsDataGrid.SelectedItem))
        {
            QuestionAltTextBox.Text = match.AltText;
            LoadQuestionImagePreview(match);
        }
        UpdateStudioSummary();
    }

    /// <summary>
    /// Shows a dash unless the question count parses to a whole number from 1 to 200. The estimate
    /// request is built from the project form fields with fixed remaining arguments. Any exception
    /// during the estimate also shows the dash instead of propagating.
    /// </summary>
    private void UpdateQuizCostSummary()
    {
        if (QuizCostSummaryRun is null)
            return;

        if (!int.TryParse(ProjectQuestionCountTextBox?.Text.Trim(), out var count) || count is < 1 or > 200)
        {
            QuizCostSummaryRun.Text = L("Becsült költség: —");
            return;
        }

        try
        {
            var request = new QuizGenerationRequest(
                ProjectTopicTextBox?.Text.Trim() ?? string.Empty,
                GetComboTag(ProjectLanguageComboBox),
                GetComboTag(ProjectDifficultyComboBox),
                ProjectTargetAudienceTextBox?.Text.Trim() ?? string.Empty,
                GetComboTag(ProjectExplanationComboBox).Equals("true", StringComparison.OrdinalIgnoreCase),
                ProjectAdditionalInstructionsTextBox?.Text.Trim() ?? string.Empty,
                1,
                Array.Empty<string>(),
                0,
                0);
            var estimate = CostEstimationService.EstimateQuizGeneration(CurrentProviderKey, request, count);
            QuizCostSummaryRun.Text = LocalizationService.FormatEstimatedQuestionCost(CostEstimationService.FormatUsd(estimate), count);
        }
        catch
        {
            QuizCostSummaryRun.Text = L("Becsült költség: —");
        }
    }

    /// <summary>
    /// The per-image estimate is multiplied by the question count, so 0.04 per image with 20
    /// questions gives 0.80. The third argument is true when JSON generation is on or structured
    /// questions exist. Any failure shows a dash.
    /// </summary>
    private void UpdateCostSummary()
    {
        if (CostSummaryRun is null)
        {
            return;
        }

        try
        {
            var options = GetCurrentGenerationOptions();
            var questionCount = GetQuestions().Count;
            var estimatedTotal = CostEstimationService.EstimatePerImage(CurrentProviderKey, options, IsJsonGenerationEnabled || QuizQuestions.Count > 0) * questionCount;
            CostSummaryRun.Text = LocalizationService.FormatEstimatedCost(
                CostEstimationService.FormatUsd(estimatedTotal),
                questionCount);
        }
        catch
        {
            CostSummaryRun.Text = L("Becsült költség: —");
        }
    }

    /// <summary>
    /// Returns true while JSON generation is off. Otherwise it runs the full check, which shows its
    /// own error dialog, and discards the outputs.
    /// </summary>
    private bool ValidateJsonExportSettings()
    {
        return !IsJsonGenerationEnabled || TryGetJsonExportSettings(out _, out _);
    }

    /// <summary>
    /// While JSON generation is off, it returns true with both outputs empty, so callers must not
    /// treat that as a usable path. Otherwise it checks the base URL, then the file name, then the
    /// output folder, and stops at the first failure with its message.
    /// </summary>
    private bool TryGetJsonExportSettings(out string jsonPath, out string imageBaseUrl)
    {
        jsonPath = string.Empty;
        imageBaseUrl = string.Empty;

        if (!IsJsonGenerationEnabled)
        {
            return true;
        }

        if (!JsonManifestService.TryNormalizeBaseUrl(ImageBaseUrlTextBox.Text, out imageBaseUrl, out var urlError))
        {
            ShowValidationError(urlError);
            return false;
        }

        if (!JsonManifestService.TryNormalizeFileName(JsonFileNameTextBox.Text, out var jsonFileName, out var fileNameError))
        {
            ShowValidationError(fileNameError);
            return false;
        }

        var outputFolder = OutputFolderTextBox.Text.Trim();
        if (string.IsNullOrWhiteSpace(outputFolder))
        {
            ShowValidationError("Válasszon kimeneti mappát a JSON fájlhoz.");
            return false;
        }

        // The normalized file name is written back to the text box, so the field shows the name
        // that is actually used.
        JsonFileNameTextBox.Text = jsonFileName;
        jsonPath = Path.Combine(outputFolder, jsonFileName);
        return true;
    }

    /// <summary>
    /// Only items marked as generated that have alt text and whose image file still exists are
    /// written, in GenerationItems order. The URLs are built from the base URL and the file name
    /// alone, not the local path.
    /// </summary>
    private Task SaveJsonManifestAsync(string jsonPath, string imageBaseUrl, CancellationToken cancellationToken)
    {
        var records = GenerationItems
            .Where(item => item.ImageGenerated && !string.IsNullOrWhiteSpace(item.AltText) && File.Exists(item.FullPath))
            .Select(item => new JsonImageRecord(
                item.Question,
                JsonManifestService.BuildImageUrl(imageBaseUrl, item.FileName),
                item.AltText))
            .ToList();

        return _jsonManifestService.SaveAsync(jsonPath, records, cancellationToken);
    }

    private void ShowRunWarning(string message)
    {
        RunWarningTextBlock.Text = message;
        RunWarningBorder.Visibility = Visibility.Visible;
    }

    private void ClearRunWarning()
    {
        RunWarningTextBlock.Text = string.Empty;
        RunWarningBorder.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Searches the lower-cased error code and message, joined by a space, for known moderation and
    /// policy phrases.
    /// </summary>
    private static bool IsSafetyViolation(ProviderException ex)
    {
        var searchable = (ex.ErrorCode + " " + ex.Message).ToLowerInvariant();
        return searchable.Contains("safety violation")
               || searchable.Contains("safety violations")
               || searchable.Contains("blocked due to safety")
               || searchable.Contains("moderation_blocked")
               || searchable.Contains("content_policy_violation")
               || searchable.Contains("content policy")
               || searchable.Contains("safety policy");
    }

    /// <summary>
    /// The order of the checks decides the result. Billing and credit phrases return true even on a
    /// 429. Next, a 429 that mentions per-minute or per-second rate limits returns false before the
    /// generic quota phrases are checked. So "Rate limit reached for requests per minute; quota
    /// exceeded" on a 429 counts as a rate limit, not a quota problem. "credit" is a plain
    /// substring, so "credits" also matches.
    /// </summary>
    private static bool IsCreditOrQuotaIssue(ProviderException ex)
    {
        var searchable = (ex.ErrorCode + " " + ex.Message).ToLowerInvariant();

        if (searchable.Contains("insufficient_quota")
            || searchable.Contains("insufficient balance")
            || searchable.Contains("insufficient_balance")
            || searchable.Contains("billing_hard_limit")
            || searchable.Contains("billing hard limit")
            || searchable.Contains("check your plan and billing")
            || searchable.Contains("credit")
            || searchable.Contains("payment required"))
        {
            return true;
        }

        if (ex.StatusCode == HttpStatusCode.TooManyRequests
            && (searchable.Contains("rate limit")
                || searchable.Contains("too many requests")
                || searchable.Contains("requests per minute")
                || searchable.Contains("requests per second")
                || searchable.Contains("tokens per minute")
                || searchable.Contains("per-minute")
                || searchable.Contains("per-second")))
        {
            return false;
        }

        if (searchable.Contains("quota exceeded")
            || searchable.Contains("quota_exceeded")
            || searchable.Contains("daily quota")
            || searchable.Contains("monthly quota"))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The message is translated and stamped with local HH:mm:ss time. A newline goes in only
    /// between entries, so the box never starts with a blank line. The view then scrolls to the
    /// newest entry.
    /// </summary>
    private void Log(string message)
    {
        var line = $"[{DateTime.Now:HH:mm:ss}] {LocalizationService.Translate(message)}";
        if (LogTextBox.Text.Length > 0) LogTextBox.AppendText(Environment.NewLine);
        LogTextBox.AppendText(line);
        LogTextBox.ScrollToEnd();
    }

    /// <summary>
    /// Every CR and LF becomes a space, so "a\r\nb" becomes "a  b". After trimming, anything over
    /// 280 characters is cut to 280 with "…" added, giving 281 characters.
    /// </summary>
    private static string CompactError(string message)
    {
        var normalized = message.Replace("\r", " ").Replace("\n", " ").Trim();
        return normalized.Length <= 280 ? normalized : normalized[..280] + "…";
    }

    /// <summary>
    /// Both the message and the dialog title are passed through translation before display.
    /// </summary>
    private static void ShowValidationError(string message)
    {
        MessageBox.Show(LocalizationService.Translate(message), LocalizationService.Translate("Ellenőrzés"), MessageBoxButton.OK, MessageBoxImage.Warning);
    }
    /// <summary>
    /// L translates a single source string, and LF translates a template and fills in its
    /// arguments.
    /// </summary>
    private static string L(string source) => LocalizationService.Translate(source);
    private static string LF(string sourceTemplate, params object[] arguments) => LocalizationService.Format(sourceTemplate, arguments);
}
