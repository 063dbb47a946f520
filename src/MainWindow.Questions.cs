/*
 * Manages the quiz questions in the main window: it applies generated question lists, edits the
 * selected question, adds, deletes and regenerates questions, regenerates or replaces a question's
 * image, and saves the project. Selecting a row in the questions grid drives the editor: the
 * selection handler loads that question into the text boxes and radio buttons, and
 * SaveQuestionEditor validates them and writes them back before any image operation or project
 * save. Image operations build a GenerationItem for the question, put it in GenerationItems in
 * place of matching entries, and lock the grid and editor buttons while they run. Changes to the
 * question collection are followed by renumbering, a question-text sync and a summary refresh.
 */
using Microsoft.Win32;
using QuizImageGenerator.Models;
using QuizImageGenerator.Providers;
using QuizImageGenerator.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace QuizImageGenerator;

public partial class MainWindow : Window
{
    /// <summary>
    /// Replaces every question in the project with the generated list. It does not merge with the
    /// existing questions, so manual edits and added questions are discarded.
    /// </summary>
    private void ApplyGeneratedQuizQuestions(IReadOnlyList<GeneratedQuizQuestion> generated)
    {
        QuizQuestions.Clear();

        foreach (var question in generated)
            QuizQuestions.Add(CreateQuizQuestion(question));

        // Numbers are reassigned only after the whole list is in place, so each question's number
        // follows its final position.
        RenumberQuestions();
        SyncQuestionTextFromProject();
        UpdateStudioSummary();
        ApplyProjectImageDefaults();
        // Setting the progress bar to the resulting count shows it as complete for the questions
        // actually applied.
        QuizGenerationProgressBar.Value = QuizQuestions.Count;
    }

    /// <summary>
    /// Runs a question-generation call and retries it on transient provider failures. The three
    /// counts are used only in the status text. The token cancels the wait between attempts, not
    /// the operation itself.
    /// </summary>
    private async Task<IReadOnlyList<GeneratedQuizQuestion>> ExecuteQuizOperationWithRetryAsync(
        Func<Task<IReadOnlyList<GeneratedQuizQuestion>>> operation,
        int completedCount,
        int currentNumber,
        int requestedCount,
        CancellationToken cancellationToken)
    {
        // Attempts are numbered from 1. On the last attempt the exception filter is false, so a
        // transient error propagates unchanged, and non-transient errors are never retried.
        for (var attempt = 1; attempt <= MaxAttempts; attempt++)
        {
            try
            {
                return await operation();
            }
            catch (ProviderException ex) when (ex.IsTransient && attempt < MaxAttempts)
            {
                // A server-supplied RetryAfter takes precedence. Otherwise the wait doubles per
                // attempt: 2 s after attempt 1 and 4 s after attempt 2. A RetryAfter of 1.2 s is
                // shown as 2 seconds because of the rounding up below.
                var delay = ex.RetryAfter ?? TimeSpan.FromSeconds(Math.Pow(2, attempt));
                QuizGenerationStatusTextBlock.Text = LF(
                    "Elkészült: {0}/{1} kérdés • {2}/{1}. kérdés: átmeneti generálási hiba, újrapróbálás {3} másodperc múlva…",
                    completedCount,
                    requestedCount,
                    currentNumber,
                    Math.Ceiling(delay.TotalSeconds));
                // If cancellation is requested during this wait, Task.Delay throws, and the retry
                // loop ends with that cancellation exception.
                await Task.Delay(delay, cancellationToken);
            }
        }

        // This is reached only if the loop body never runs. Every completed attempt either returns
        // or throws.
        throw new ProviderException("A kérdésgenerálás három próbálkozás után sem sikerült.");
    }

    /// <summary>
    /// Locks or unlocks the project settings fields and the navigation buttons together.
    /// </summary>
    private void SetProjectControlsEnabled(bool enabled)
    {
        ProjectTitleTextBox.IsEnabled = enabled;
        ProjectTopicTextBox.IsEnabled = enabled;
        ProjectLanguageComboBox.IsEnabled = enabled;
        ProjectDifficultyComboBox.IsEnabled = enabled;
        ProjectQuestionCountTextBox.IsEnabled = enabled;
        ProjectTargetAudienceTextBox.IsEnabled = enabled;
        ProjectExplanationComboBox.IsEnabled = enabled;
        ProjectAdditionalInstructionsTextBox.IsEnabled = enabled;
        NavQuestionsButton.IsEnabled = enabled;
        NavImagesButton.IsEnabled = enabled;
        NavExportButton.IsEnabled = enabled;
        NavSettingsButton.IsEnabled = enabled;
        // GenerateQuizButton is enabled in both states, so it stays clickable while the other
        // project controls are locked.
        GenerateQuizButton.IsEnabled = true;
    }

    /// <summary>
    /// When the selection is cleared or is not a question, the editor is disabled, which also
    /// blanks the image preview.
    /// </summary>
    private void QuizQuestionsDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (QuizQuestionsDataGrid.SelectedItem is QuizQuestion question)
            LoadQuestionEditor(question);
        else
            SetQuestionEditorEnabled(false);
    }

    /// <summary>
    /// Copies the question into the editor without validation. Any unsaved text in the editor is
    /// overwritten.
    /// </summary>
    private void LoadQuestionEditor(QuizQuestion question)
    {
        SetQuestionEditorEnabled(true);
        QuestionEditorTextBox.Text = question.Question;
        OptionATextBox.Text = question.OptionA;
        OptionBTextBox.Text = question.OptionB;
        OptionCTextBox.Text = question.OptionC;
        OptionDTextBox.Text = question.OptionD;
        // The radio buttons mirror CorrectIndex 0–3. An index outside that range leaves all four
        // unchecked, and a later save then stores 0, because SaveQuestionEditor falls back to A.
        CorrectAButton.IsChecked = question.CorrectIndex == 0;
        CorrectBButton.IsChecked = question.CorrectIndex == 1;
        CorrectCButton.IsChecked = question.CorrectIndex == 2;
        CorrectDButton.IsChecked = question.CorrectIndex == 3;
        QuestionExplanationTextBox.Text = question.Explanation;
        QuestionAltTextBox.Text = question.AltText;
        LoadQuestionImagePreview(question);
    }

    /// <summary>
    /// Toggles every editor field and action button as a group.
    /// </summary>
    private void SetQuestionEditorEnabled(bool enabled)
    {
        QuestionEditorTextBox.IsEnabled = enabled;
        OptionATextBox.IsEnabled = enabled;
        OptionBTextBox.IsEnabled = enabled;
        OptionCTextBox.IsEnabled = enabled;
        OptionDTextBox.IsEnabled = enabled;
        CorrectAButton.IsEnabled = enabled;
        CorrectBButton.IsEnabled = enabled;
        CorrectCButton.IsEnabled = enabled;
        CorrectDButton.IsEnabled = enabled;
        QuestionExplanationTextBox.IsEnabled = enabled;
        QuestionAltTextBox.IsEnabled = enabled;
        SaveQuestionButton.IsEnabled = enabled;
        MarkReviewedButton.IsEnabled = enabled;
        RegenerateQuestionButton.IsEnabled = enabled;
        RegenerateQuestionImageButton.IsEnabled = enabled;
        ReplaceQuestionImageButton.IsEnabled = enabled;

        // Only disabling resets the preview. Enabling leaves it for LoadQuestionImagePreview to
        // set.
        if (!enabled)
        {
            QuestionImagePreview.Source = null;
            QuestionImagePlaceholderTextBlock.Text = L("Válasszon ki egy kérdést.");
            QuestionImagePlaceholderTextBlock.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Logs only when a row is selected and validation passed. Passing markReviewed false also
    /// resets the review status to unreviewed.
    /// </summary>
    private void SaveQuestionButton_Click(object sender, RoutedEventArgs e)
    {
        if (QuizQuestionsDataGrid.SelectedItem is QuizQuestion question && SaveQuestionEditor(question, markReviewed: false))
            Log(LF("Kérdés mentve: #{0}.", question.Number));
    }

    /// <summary>
    /// Same path as Save, but it marks the question as reviewed.
    /// </summary>
    private void MarkReviewedButton_Click(object sender, RoutedEventArgs e)
    {
        if (QuizQuestionsDataGrid.SelectedItem is QuizQuestion question && SaveQuestionEditor(question, markReviewed: true))
            Log(LF("Kérdés ellenőrzöttként megjelölve: #{0}.", question.Number));
    }

    /// <summary>
    /// Validates the editor and writes it into the question. It returns false and leaves the
    /// question untouched when validation fails. With markReviewed null the review status is kept,
    /// which is how the image actions and project save call it.
    /// </summary>
    private bool SaveQuestionEditor(QuizQuestion question, bool? markReviewed = null)
    {
        var newQuestion = QuestionEditorTextBox.Text.Trim();
        var options = new[]
        {
            OptionATextBox.Text.Trim(),
            OptionBTextBox.Text.Trim(),
            OptionCTextBox.Text.Trim(),
            OptionDTextBox.Text.Trim()
        };

        // Values are trimmed first, so a field that holds only spaces counts as empty.
        if (string.IsNullOrWhiteSpace(newQuestion) ||
            options.Any(string.IsNullOrWhiteSpace))
        {
            ShowValidationError("A kérdés és mind a négy válaszlehetőség kötelező.");
            return false;
        }

        // Duplicates are detected ignoring case under the current culture, so "Paris" and "paris"
        // count as the same option and are rejected.
        if (options.Distinct(StringComparer.CurrentCultureIgnoreCase).Count() != 4)
        {
            ShowValidationError("A négy válaszlehetőségnek különbözőnek kell lennie.");
            return false;
        }

        // A is the default. If A is checked or no button is checked, the index is 0; B, C and D
        // map to 1, 2 and 3.
        var newCorrectIndex = CorrectBButton.IsChecked == true ? 1 :
            CorrectCButton.IsChecked == true ? 2 :
            CorrectDButton.IsChecked == true ? 3 : 0;

        question.Question = newQuestion;
        question.SetOptions(options);
        question.CorrectIndex = newCorrectIndex;
        question.Explanation = QuestionExplanationTextBox.Text.Trim();
        question.AltText = QuestionAltTextBox.Text.Trim();
        if (markReviewed.HasValue)
            question.ReviewStatus = markReviewed.Value ? "Ellenőrzött" : "Ellenőrizetlen";

        // The grid is refreshed explicitly so that its rows show the new values.
        SyncQuestionTextFromProject();
        UpdateStudioSummary();
        QuizQuestionsDataGrid.Items.Refresh();
        return true;
    }

    /// <summary>
    /// Shows the question's image file, or a placeholder text when there is no file or the file
    /// cannot be decoded.
    /// </summary>
    private void LoadQuestionImagePreview(QuizQuestion question)
    {
        // The source is cleared first so that a missing or broken file never leaves the previous
        // question's image on screen.
        QuestionImagePreview.Source = null;
        var path = question.ImageFullPath;
        if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
        {
            QuestionImagePlaceholderTextBlock.Text = L("Ehhez a kérdéshez még nincs kép.");
            QuestionImagePlaceholderTextBlock.Visibility = Visibility.Visible;
            return;
        }

        try
        {
            // The bytes passed through PrepareForAnalysis, not the raw file, are what gets
            // displayed.
            var analysisBytes = ImageFormatService.PrepareForAnalysis(File.ReadAllBytes(path));
            using var stream = new MemoryStream(analysisBytes, writable: false);
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad decodes the whole image during EndInit. Because of that, the using-scoped
            // stream can be disposed when the method returns.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            // Freezing makes the bitmap read-only, so it can be shared across threads.
            bitmap.Freeze();

            QuestionImagePreview.Source = bitmap;
            QuestionImagePlaceholderTextBlock.Visibility = Visibility.Collapsed;
        }
        catch (Exception ex)
        {
            // A decode failure is shown in the placeholder and logged, not raised.
            QuestionImagePlaceholderTextBlock.Text = L("A kép előnézete nem tölthető be.");
            QuestionImagePlaceholderTextBlock.Visibility = Visibility.Visible;
            Log(LF("Kép-előnézeti hiba: {0} — {1}", Path.GetFileName(path), CompactError(ex.Message)));
        }
    }
    /// <summary>
    /// Appends an empty, unreviewed question at the end and selects it. Selecting it opens the
    /// editor for the new question.
    /// </summary>
    private void AddQuestionButton_Click(object sender, RoutedEventArgs e)
    {
        var question = new QuizQuestion { ReviewStatus = "Ellenőrizetlen" };
        QuizQuestions.Add(question);
        RenumberQuestions();
        SyncQuestionTextFromProject();
        UpdateStudioSummary();
        // Setting SelectedItem raises SelectionChanged, which loads the blank question into the
        // editor before focus moves there.
        QuizQuestionsDataGrid.SelectedItem = question;
        QuestionEditorTextBox.Focus();
    }

    /// <summary>
    /// Removes the selected question only after the user confirms with Yes.
    /// </summary>
    private void DeleteQuestionButton_Click(object sender, RoutedEventArgs e)
    {
        if (QuizQuestionsDataGrid.SelectedItem is not QuizQuestion question)
            return;

        if (MessageBox.Show(LF("Törli a(z) {0}. kérdést?", question.Number), "Kérdés törlése",
                MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            return;

        // Renumbering closes the gap, so later questions each move down by one.
        QuizQuestions.Remove(question);
        RenumberQuestions();
        SyncQuestionTextFromProject();
        UpdateStudioSummary();
    }

    /// <summary>
    /// Replaces the selected question's text, options, answer and explanation with one newly
    /// generated question. It clears the image fields, because the old image no longer matches the
    /// new question.
    /// </summary>
    private async void RegenerateQuestionButton_Click(object sender, RoutedEventArgs e)
    {
        if (QuizQuestionsDataGrid.SelectedItem is not QuizQuestion selected)
            return;

        // The key is checked up front, so no request is built without one.
        var apiKey = GetCurrentApiKey().Trim();
        if (string.IsNullOrWhiteSpace(apiKey))
        {
            ShowValidationError("Adja meg az API-kulcsot a Beállítások oldalon.");
            return;
        }

        // Only this button is disabled during the call. The grid stays usable, as the comment
        // below relies on.
        RegenerateQuestionButton.IsEnabled = false;
        try
        {
            // The other questions go in ExistingQuestions, and the one being replaced is quoted in
            // the instructions. This steers the provider away from every current question.
            // Explanations are always requested, whatever the project setting is.
            var generationRequest = new QuizGenerationRequest(
                ProjectTopicTextBox.Text.Trim(),
                GetComboTag(ProjectLanguageComboBox),
                GetComboTag(ProjectDifficultyComboBox),
                ProjectTargetAudienceTextBox.Text.Trim(),
                IncludeExplanations: true,
                AdditionalInstructions: "Replace this question with a different question covering the same subject area: " + selected.Question,
                Count: 1,
                ExistingQuestions: QuizQuestions.Where(question => !ReferenceEquals(question, selected)).Select(question => question.Question).ToList(),
                QuestionNumber: 0);
            // CancellationToken.None means this request cannot be cancelled from the UI.
            var generated = await CurrentQuizProvider.GenerateAsync(apiKey, generationRequest, CancellationToken.None);
            var question = generated[0];
            selected.Question = question.Question;
            selected.SetOptions(question.Options);
            selected.CorrectIndex = question.Correct;
            selected.Explanation = question.Explanation;
            selected.ReviewStatus = "Ellenőrizetlen";
            // Image path, file name, URL and alt text are all cleared together, so that no stale
            // image stays linked to the new text.
            selected.ImageFullPath = string.Empty;
            selected.ImageFileName = string.Empty;
            selected.ImageUrl = string.Empty;
            selected.AltText = string.Empty;
            // The grid stays enabled during the call, so the editor is reloaded only while it still
            // shows the regenerated question.
            if (ReferenceEquals(selected, QuizQuestionsDataGrid.SelectedItem))
                LoadQuestionEditor(selected);
            SyncQuestionTextFromProject();
            UpdateStudioSummary();
        }
        catch (Exception ex)
        {
            // Any failure, including a provider error, is shown to the user. The question keeps
            // whatever fields were already assigned before the failure.
            MessageBox.Show(ex.Message, "Újragenerálási hiba", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        finally
        {
            RegenerateQuestionButton.IsEnabled = true;
        }
    }

    /// <summary>
    /// Generates a new image for the selected question through the shared image pipeline, after
    /// saving the editor and checking the provider settings.
    /// </summary>
    private async void RegenerateQuestionImageButton_Click(object sender, RoutedEventArgs e)
    {
        if (QuizQuestionsDataGrid.SelectedItem is not QuizQuestion selected)
            return;

        // The editor is saved first so that the item built below carries the current question
        // text. Short-circuit evaluation skips the provider check when validation fails.
        if (!SaveQuestionEditor(selected) || !ValidateProviderAndPrompt())
            return;

        if (!TryCreateGenerationItemForQuestion(selected, out var item))
            return;

        // Confirmation is needed only when a file already exists at the target path, because
        // generation overwrites it.
        if (File.Exists(item.FullPath) && MessageBox.Show(
                LF("A meglévő kép felülíródik, és az új generálás API-költséggel jár:\n{0}\n\nFolytatja?", item.FileName),
                L("Kép újragenerálása"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning) != MessageBoxResult.Yes)
        {
            return;
        }

        // The item is reset to the not-generated state so that GenerateImagesAsync treats it as
        // pending.
        item.ImageGenerated = false;
        item.AltText = string.Empty;
        RegisterSingleGenerationItem(item);
        SetQuestionImageControlsRunning(true);
        try
        {
            // The single item goes through the same GenerateImagesAsync path as a batch. Retry
            // mode is off, so it is handled as a first run.
            await GenerateImagesAsync(new[] { item }, isRetry: false);
            // The editor is reloaded so that the preview and alt text reflect the result. The grid
            // was locked, so the same question is still selected.
            LoadQuestionEditor(selected);
        }
        finally
        {
            SetQuestionImageControlsRunning(false);
        }
    }

    /// <summary>
    /// Copies a user-chosen image file onto the question's image path, converting its format when
    /// needed. When an API key is set, it then asks the description provider for new alt text.
    /// </summary>
    private async void ReplaceQuestionImageButton_Click(object sender, RoutedEventArgs e)
    {
        if (QuizQuestionsDataGrid.SelectedItem is not QuizQuestion selected)
            return;

        // The target path is fixed before the dialog opens. If no image exists yet, it comes from
        // the file-name pattern and the start number.
        if (!SaveQuestionEditor(selected) ||
            !TryCreateGenerationItemForQuestion(selected, out var item))
            return;

        var dialog = new OpenFileDialog
        {
            Title = L("Kép cseréje fájlból"),
            Filter = L("Támogatott képek (*.png;*.jpg;*.jpeg;*.webp)|*.png;*.jpg;*.jpeg;*.webp|PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|WebP (*.webp)|*.webp")
        };
        if (dialog.ShowDialog(this) != true)
            return;

        SetQuestionImageControlsRunning(true);
        try
        {
            var sourceBytes = await File.ReadAllBytesAsync(dialog.FileName);
            ImageFormatService.PrepareForAnalysis(sourceBytes);
            var detectedFormat = ImageFormatService.DetectFormat(sourceBytes);
            // The output format follows the extension of the target path. A chosen WebP is
            // therefore converted when the question's file is a PNG, and copied as is when the
            // formats match.
            var targetFormat = ImageFormatService.NormalizeFormat(Path.GetExtension(item.FullPath));
            var outputBytes = ImageFormatService.ConvertIfNeeded(sourceBytes, detectedFormat, targetFormat);
            await File.WriteAllBytesAsync(item.FullPath, outputBytes);

            // Updates the question's image fields only after the file has been written, so a
            // failed write leaves them unchanged.
            selected.ImageFullPath = item.FullPath;
            selected.ImageFileName = item.FileName;
            selected.ImageUrl = string.Empty;
            selected.AltText = string.Empty;
            selected.RefreshImageStatus();
            // The item is marked generated and registered, replacing any older entry with the same
            // path or question text.
            item.ImageGenerated = true;
            item.Status = "✓ Kész";
            RegisterSingleGenerationItem(item);
            LoadQuestionImagePreview(selected);
            UpdateStudioSummary();
            Log(LF("Kép fájlból cserélve: {0}", item.FileName));

            // Alt text is optional here. Without a key the replacement still succeeds, and only a
            // log line notes the missing text.
            var apiKey = GetCurrentApiKey().Trim();
            if (!string.IsNullOrWhiteSpace(apiKey))
            {
                try
                {
                    item.Status = "● Generálás";
                    // The converted output bytes are described, not the original file, so the alt
                    // text matches what was saved.
                    var describerBytes = ImageFormatService.PrepareForAnalysis(outputBytes);
                    var alt = await ExecuteProviderOperationWithRetryAsync(
                        item, "képleírás",
                        () => CurrentDescriptionProvider.DescribeAsync(
                            apiKey, selected.Question, describerBytes, "jpeg", CancellationToken.None),
                        CancellationToken.None);
                    // An empty result after normalization is treated as an error, which sends it
                    // to the warning path below.
                    selected.AltText = AltTextService.Normalize(alt);
                    if (string.IsNullOrWhiteSpace(selected.AltText))
                        throw new ProviderException("A képleíró API üres alt_text értéket adott vissza.");
                    item.AltText = selected.AltText;
                    item.Status = "✓ Kész";
                    Log(LF("A cserélt kép képleírása elkészült: {0}", item.FileName));
                }
                catch (Exception ex)
                {
                    // A failed description does not undo the replacement. The item stays marked
                    // done, and the user can type the alt text by hand.
                    item.Status = "✓ Kész";
                    MessageBox.Show(
                        LF("A kép cseréje sikerült, de az új alt text nem készült el. Az Alt text mezőben kézzel is megadható.\n\n{0}", ex.Message),
                        L("Képleírási hiba"),
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                    Log(LF("Hiba a cserélt kép képleírásakor: {0} — {1}", item.FileName, CompactError(ex.Message)));
                }
            }
            else
            {
                Log(LF("A kép cseréje sikerült, de az alt texthez nincs API-kulcs: {0}", item.FileName));
            }

            // The editor is reloaded once more so that the alt text field shows the new value or
            // the empty one.
            LoadQuestionEditor(selected);
            UpdateOverallSummary();
            ShellStatusTextBlock.Text = string.IsNullOrWhiteSpace(selected.AltText)
                ? LF("Kép cserélve: {0} • az alt text még hiányzik", item.FileName)
                : LF("Kép és alt text frissítve: {0}", item.FileName);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or InvalidDataException)
        {
            // Only file-system and invalid-data errors are reported here. Other exception types
            // are not caught by this handler.
            MessageBox.Show(ex.Message, L("Képcsere hiba"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        finally
        {
            SetQuestionImageControlsRunning(false);
        }
    }

    /// <summary>
    /// Locks or unlocks the grid and the question action buttons for the length of an image
    /// operation. Locking the grid keeps the selected question fixed.
    /// </summary>
    private void SetQuestionImageControlsRunning(bool running)
    {
        // This flag records that an image operation is in progress, and it is cleared together
        // with the controls.
        _questionImageOperationInProgress = running;
        QuizQuestionsDataGrid.IsEnabled = !running;
        RegenerateQuestionImageButton.IsEnabled = !running;
        ReplaceQuestionImageButton.IsEnabled = !running;
        SaveQuestionButton.IsEnabled = !running;
        MarkReviewedButton.IsEnabled = !running;
        RegenerateQuestionButton.IsEnabled = !running;
    }

    /// <summary>
    /// Builds the generation item for a question. It reuses the existing image path when a
    /// supported image file is already there, and otherwise derives a new path from the start
    /// number, file pattern and output folder. Any validation failure shows a message and returns
    /// false.
    /// </summary>
    private bool TryCreateGenerationItemForQuestion(QuizQuestion question, out GenerationItem item)
    {
        item = null!;
        var index = QuizQuestions.IndexOf(question);
        if (index < 0)
        {
            ShowValidationError("A kiválasztott kérdés nem található a projektben.");
            return false;
        }

        var path = question.ImageFullPath;
        var fileName = Path.GetFileName(path);
        var ext = ImageFormatService.NormalizeFormat(Path.GetExtension(path));
        int number;

        // An existing PNG, JPEG or WebP file keeps its path and name, and its number is the
        // 1-based position. The third question gets 3.
        if (File.Exists(path) && ext is "png" or "jpeg" or "webp")
        {
            number = index + 1;
        }
        else
        {
            // A negative or non-numeric start number is rejected before any file name is built.
            if (!int.TryParse(StartNumberTextBox.Text.Trim(), out var startNumber) || startNumber < 0)
            {
                ShowValidationError("A kezdő sorszám nem érvényes nemnegatív egész szám.");
                return false;
            }

            // The number is the start number plus the zero-based index. With a start of 10, the
            // third question (index 2) gets 12.
            number = startNumber + index;
            if (!FileNameService.TryBuildFileName(FilePatternTextBox.Text.Trim(), number, GetCurrentGenerationOptions().FileExtension, out fileName, out var error))
            {
                ShowValidationError(error);
                return false;
            }

            var folder = OutputFolderTextBox.Text.Trim();
            if (string.IsNullOrWhiteSpace(folder))
            {
                ShowValidationError("Válasszon kimeneti mappát.");
                return false;
            }

            try
            {
                // The output folder is created if it is missing, so the later file write has
                // somewhere to go.
                Directory.CreateDirectory(folder);
            }
            catch (Exception ex)
            {
                ShowValidationError(LF("A kimeneti mappa nem hozható létre: {0}", ex.Message));
                return false;
            }

            path = Path.Combine(folder, fileName);
        }

        // The item's Question is the question text. RegisterSingleGenerationItem uses it to find
        // duplicate entries.
        item = new GenerationItem
        {
            Number = number,
            FileName = fileName,
            FullPath = path,
            Question = question.Question
        };
        return true;
    }

    /// <summary>
    /// Makes GenerationItems hold exactly one entry for this image, appended at the end.
    /// </summary>
    private void RegisterSingleGenerationItem(GenerationItem item)
    {
        // Walks backwards so that RemoveAt does not shift entries that have not been checked yet.
        // An entry is dropped if its path matches ignoring case, or if its question text matches
        // exactly.
        for (var i = GenerationItems.Count - 1; i >= 0; i--)
            if (string.Equals(GenerationItems[i].FullPath, item.FullPath, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(GenerationItems[i].Question, item.Question, StringComparison.Ordinal))
                GenerationItems.RemoveAt(i);
        // Appending after the removal keeps one entry per path or per question text.
        GenerationItems.Add(item);
    }

    /// <summary>
    /// Asks for confirmation only when there is something to lose: questions, generation items, or
    /// a title or topic.
    /// </summary>
    private void NewProjectButton_Click(object sender, RoutedEventArgs e)
    {
        if ((QuizQuestions.Count > 0 || GenerationItems.Count > 0 || !string.IsNullOrWhiteSpace(ProjectTitleTextBox.Text) || !string.IsNullOrWhiteSpace(ProjectTopicTextBox.Text)) &&
            MessageBox.Show("Az új projekt létrehozása törli a jelenlegi projekt nem mentett adatait a programból. Folytatja?",
                "Új projekt", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            return;

        ResetProject();
        Log("Új projekt létrehozva.");
    }

    private async void SaveProjectButton_Click(object sender, RoutedEventArgs e)
    {
        await SaveProjectAsync();
    }

    /// <summary>
    /// Saves the project to its current path, or asks for a path on the first save. It returns
    /// whether the save completed.
    /// </summary>
    private async Task<bool> SaveProjectAsync()
    {
        // Pending editor changes are written first. If they fail validation, the project save is
        // cancelled rather than storing stale values.
        if (QuizQuestionsDataGrid.SelectedItem is QuizQuestion pendingQuestion &&
            HasPendingQuestionEditorChanges(pendingQuestion) &&
            !SaveQuestionEditor(pendingQuestion))
            return false;

        var path = _currentProjectPath;
        // With no known path, the dialog opens in the default project folder and suggests a file
        // name built from the project.
        if (string.IsNullOrWhiteSpace(path))
        {
            var folder = GetDefaultProjectDirectory();
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or NotSupportedException)
            {
                MessageBox.Show(LF("Az alapértelmezett projektmappa nem hozható létre.\n\n{0}", ex.Message), "Mentési hiba", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            var dialog = new SaveFileDialog
            {
                Title = L("Studio projekt mentése"),
                Filter = L("RapidQuizMaker Studio projekt (*.json)|*.json"),
                InitialDirectory = folder,
                FileName = BuildSafeProjectDocumentFileName(),
                DefaultExt = ".json",
                AddExtension = true
            };
            if (dialog.ShowDialog(this) != true)
                return false;
            path = dialog.FileName;
        }

        try
        {
            // The target folder is created in case the chosen path points to a folder that does
            // not exist.
            var projectFolder = Path.GetDirectoryName(path);
            if (!string.IsNullOrWhiteSpace(projectFolder)) Directory.CreateDirectory(projectFolder);
            await _projectFileService.SaveAsync(path, BuildProjectDocument());
            _currentProjectPath = path;
            // The signature of the saved state is stored so that later changes can be compared
            // against it.
            _savedProjectSignature = CreateProjectStateSignature();
            ShellStatusTextBlock.Text = L("Projekt mentve");
            ProjectSaveStatusTextBlock.Text = LF("✓ Projekt mentve\n{0}", Path.GetFileName(path));
            ProjectSaveStatusBorder.Visibility = Visibility.Visible;
            Log(LF("Projekt mentve: {0}", Path.GetFileName(path)));
            return true;
        }
        catch (Exception ex)
        {
            // Any save failure is reported. The project path and saved signature stay as they were
            // before.
            MessageBox.Show(ex.Message, "Mentési hiba", MessageBoxButton.OK, MessageBoxImage.Error);
            return false;
        }
    }
}
