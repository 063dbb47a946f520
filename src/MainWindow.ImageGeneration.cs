/*
 * Runs one image-generation batch over the given items. For each item it either reuses an image
 * already on disk or asks the current image provider for one and writes it to the item's path. It
 * then asks the description provider for alt text when descriptions are collected, and rewrites
 * the JSON manifest after the item when JSON export is on. Settings are read once before the loop,
 * so the whole run uses the same key, providers and options even if the UI changes meanwhile. Most
 * failures are recorded on the item and the loop moves on; a credit or quota error stops the
 * batch, and cancelling _generationCancellation unwinds it.
 */
using QuizImageGenerator.Models;
using QuizImageGenerator.Providers;
using QuizImageGenerator.Services;
using System.IO;
using System.Windows;

namespace QuizImageGenerator;

public partial class MainWindow : Window
{
    /// <summary>
    /// targetItems is the subset to process, in list order; isRetry only changes the wording of the
    /// start log line.
    /// </summary>
    private async Task GenerateImagesAsync(
        IReadOnlyList<GenerationItem> targetItems,
        bool isRetry)
    {
        // An empty list returns before the cancellation source is created or the UI is switched to
        // running, so there is nothing to undo.
        if (targetItems.Count == 0)
        {
            return;
        }

        // Everything the loop needs is copied into locals here, so edits to the key, instructions
        // or provider during a run don't reach items still waiting.
        var apiKey = GetCurrentApiKey().Trim();
        var instructions = InstructionsTextBox.Text.Trim();
        var provider = CurrentProvider;
        var descriptionProvider = CurrentDescriptionProvider;
        var generationOptions = GetCurrentGenerationOptions();
        var jsonGenerationEnabled = IsJsonGenerationEnabled;
        // Alt text is produced when JSON export is on or when a question set already exists in
        // memory; e.g. JSON off with 10 loaded questions still describes every image.
        var collectQuizQuestionsInMemory =
            jsonGenerationEnabled ||
            QuizQuestions.Count > 0;

        // jsonPath and imageBaseUrl stay empty when JSON is off and are only read under
        // jsonGenerationEnabled.
        var jsonPath = string.Empty;
        var imageBaseUrl = string.Empty;

        // With JSON on, export settings that fail validation end the method before any UI state
        // changes or provider calls.
        if (jsonGenerationEnabled &&
            !TryGetJsonExportSettings(out jsonPath, out imageBaseUrl))
        {
            return;
        }

        if (jsonGenerationEnabled)
        {
            // Writing the manifest once before the loop proves the target file can be created, so
            // a bad path stops the run with a validation message instead of failing after paid
            // generation calls.
            try
            {
                await SaveJsonManifestAsync(
                    jsonPath,
                    imageBaseUrl,
                    CancellationToken.None);
            }
            catch (Exception ex) when (
                ex is IOException ||
                ex is UnauthorizedAccessException ||
                ex is InvalidDataException)
            {
                ShowValidationError(LF("A JSON fájl nem hozható létre: {0}", ex.Message));
                return;
            }
        }

        // Stored in the field so another handler can cancel the run; the finally block disposes it
        // and sets the field back to null.
        _generationCancellation = new CancellationTokenSource();
        var cancellationToken = _generationCancellation.Token;

        SetUiRunning(true);
        GenerationProgressBar.Minimum = 0;
        // Maximum is the item count and Value later follows the number of processed items, failed
        // ones included.
        GenerationProgressBar.Maximum = targetItems.Count;
        GenerationProgressBar.Value = 0;
        ClearRunWarning();

        // Chooses the suffix for the start log: JSON file name plus description model, description
        // model alone, or nothing when no alt text will be made.
        var jsonModelText = jsonGenerationEnabled
            ? LF(", JSON: {0}, képleíró modell: {1}", Path.GetFileName(jsonPath), descriptionProvider.ModelDescription)
            : collectQuizQuestionsInMemory
                ? LF(", képleíró modell: {0}", descriptionProvider.ModelDescription)
                : string.Empty;

        Log(LF("{0} indul: {1} kép, provider: {2}, modell: {3}{4}, instrukciós stílus: {5}, {6}.",
            L(isRetry ? "Újrapróbálás" : "Generálás"),
            targetItems.Count,
            provider.Name,
            provider.ModelDescription,
            jsonModelText,
            CurrentInstructionStyleName,
            BuildTechnicalSummary(generationOptions, includeProvider: false)));
        // The per-image estimate includes the alt-text add-on when descriptions are collected,
        // then is multiplied by the item count; e.g. 0.067 per image for 12 items logs $0.804.
        var estimatedCost = CostEstimationService.EstimatePerImage(
            CurrentProviderKey,
            generationOptions,
            collectQuizQuestionsInMemory);
        var totalEstimatedCost = estimatedCost * targetItems.Count;
        Log(LocalizationService.FormatEstimatedCost(
            CostEstimationService.FormatUsd(totalEstimatedCost),
            targetItems.Count));

        // completed counts processed items of any outcome; safetyBlocked counts items stopped by
        // the provider's safety filter and decides the final warning.
        var completed = 0;
        var wasCancelled = false;
        var creditBalanceStop = false;
        var safetyBlocked = 0;

        try
        {
            foreach (var item in targetItems)
            {
                // Checked before each item so a stop request between items ends the loop without
                // starting another provider call.
                cancellationToken.ThrowIfCancellationRequested();

                // Status values are compared as literal strings later in this method, so the
                // cancel, credit-stop and final error sweeps depend on these exact texts.
                item.Status = "● Generálás";
                item.ErrorMessage = string.Empty;
                GenerationDataGrid.ScrollIntoView(item);
                var itemCompletedSuccessfully = false;
                // Names the step in progress for error logs and warnings; it moves from image
                // generation to description to JSON save as the item advances.
                var currentWorkLabel = "képgenerálás";

                try
                {
                    var normalizedImageFormat = ImageFormatService.NormalizeFormat(Path.GetExtension(item.FullPath));
                    byte[] imageBytes;

                    // An item whose image was made earlier and still exists on disk skips
                    // generation and only reruns the description and JSON steps, so a retry
                    // doesn't pay for a new image.
                    if (item.ImageGenerated && File.Exists(item.FullPath))
                    {
                        StatusTextBlock.Text = LF("Képleírás folytatása: {0}", item.FileName);
                        imageBytes = await File.ReadAllBytesAsync(item.FullPath, cancellationToken);
                        Log(LF("A már elkészült kép újrafelhasználása: {0}", item.FileName));
                    }
                    else
                    {
                        // Cleared before generating so a failure later leaves the item marked not
                        // generated and old alt text can't be paired with a new image.
                        item.ImageGenerated = false;
                        item.AltText = string.Empty;

                        StatusTextBlock.Text = LF("Generálás: {0}", item.FileName);

                        var prompt = BuildPrompt(instructions, item.Question);
                        // The output format comes from each file's extension rather than the
                        // global option, so the bytes written match the file name.
                        var itemOptions = generationOptions with
                        {
                            OutputFormat = normalizedImageFormat
                        };

                        // The retry helper gets the item and step label; an exception it finally
                        // lets through lands in the catch blocks below.
                        var generatedImage = await ExecuteProviderOperationWithRetryAsync(
                            item,
                            "képgenerálás",
                            () => provider.GenerateAsync(
                                apiKey,
                                prompt,
                                itemOptions,
                                cancellationToken),
                            cancellationToken);

                        // The provider may return a different format than the one asked for, so
                        // bytes are converted to the target format before they are written.
                        imageBytes = ImageFormatService.ConvertIfNeeded(
                            generatedImage.Data,
                            generatedImage.Format,
                            itemOptions.OutputFormat);
                        await File.WriteAllBytesAsync(item.FullPath, imageBytes, cancellationToken);

                        // Set only after the write succeeds, so a failed write leaves the item
                        // eligible for full regeneration next time.
                        item.ImageGenerated = true;
                        Log(LF("Kép elkészült: {0}", item.FileName));
                    }

                    // Applied here and again after success, so the linked question gets the image
                    // even when the description step then fails.
                    ApplyGeneratedImageToQuizQuestion(item);

                    if (collectQuizQuestionsInMemory)
                    {
                        currentWorkLabel = "képleírás";

                        StatusTextBlock.Text = LF("Képleírás: {0}", item.FileName);

                        // Existing alt text is kept, so a resumed item that already has a
                        // description only reruns the JSON step.
                        if (string.IsNullOrWhiteSpace(item.AltText))
                        {
                            // The image is prepared for analysis and sent labelled as jpeg,
                            // whatever format the file itself uses.
                            var analysisImage = ImageFormatService.PrepareForAnalysis(imageBytes);
                            var generatedAltText = await ExecuteProviderOperationWithRetryAsync(
                                item,
                                "képleírás",
                                () => descriptionProvider.DescribeAsync(
                                    apiKey,
                                    item.Question,
                                    analysisImage,
                                    "jpeg",
                                    cancellationToken),
                                cancellationToken);

                            // Normalize can turn a reply that is only whitespace, quotes or a
                            // label prefix into an empty string; that case is raised as a provider
                            // error so the item is marked failed.
                            item.AltText = AltTextService.Normalize(generatedAltText);
                            if (string.IsNullOrWhiteSpace(item.AltText))
                            {
                                throw new ProviderException(
                                    "A képleíró API üres alt_text értéket adott vissza.");
                            }

                            Log(LF("Képleírás elkészült: {0}", item.FileName));
                        }

                    }

                    // The manifest is rewritten after every item, so a run that stops midway
                    // leaves a file covering all items finished so far.
                    if (jsonGenerationEnabled)
                    {
                        currentWorkLabel = "JSON mentés";

                        await SaveJsonManifestAsync(
                            jsonPath,
                            imageBaseUrl,
                            cancellationToken);
                    }

                    item.Status = "✓ Kész";
                    item.ErrorMessage = string.Empty;
                    ApplyGeneratedImageToQuizQuestion(item);
                    itemCompletedSuccessfully = true;

                    Log(LF("Kész: {0}", item.FileName));
                }
                catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
                {
                    item.Status = "■ Leállítva";
                    item.ErrorMessage = "Felhasználói leállítás.";
                    throw;
                }
                catch (ProviderException ex)
                {
                    item.ErrorMessage = ex.Message;
                    // Builds a suffix such as " [code]" for the log lines, or nothing when the
                    // provider gave no error code.
                    var technicalCode = string.IsNullOrWhiteSpace(ex.ErrorCode)
                        ? string.Empty
                        : " [" + ex.ErrorCode + "]";

                    // Safety blocks are counted and warned about immediately, but the loop
                    // continues with the next item.
                    if (IsSafetyViolation(ex))
                    {
                        safetyBlocked++;
                        item.Status = "✕ Hiba";
                        Log(LF("Biztonsági blokkolás ({0}): {1}{2} — {3}",
                            L(currentWorkLabel),
                            item.FileName,
                            technicalCode,
                            CompactError(ex.Message)));
                        ShowRunWarning(LF("⚠ A szolgáltató biztonsági szűrője blokkolta a(z) {0} lépést ennél a fájlnál: {1}. A feldolgozás folytatódik.",
                            L(currentWorkLabel),
                            item.FileName));
                        // This image is lost, but other images can still be generated.
                    }
                    else if (IsCreditOrQuotaIssue(ex))
                    {
                        // The flag lets this item's counters and progress update first; the loop
                        // then breaks right after them.
                        creditBalanceStop = true;
                        item.Status = "✕ Hiba";

                        Log(LF("Kredit/quota hiba ({0}): {1}{2} — {3}",
                            L(currentWorkLabel),
                            item.FileName,
                            technicalCode,
                            CompactError(ex.Message)));
                    }
                    else
                    {
                        item.Status = "✕ Hiba";
                        Log(LF("Hiba ({0}): {1}{2} — {3}",
                            L(currentWorkLabel),
                            item.FileName,
                            technicalCode,
                            CompactError(ex.Message)));
                    }
                }
                catch (IOException ex)
                {
                    item.Status = "✕ Hiba";
                    item.ErrorMessage = ex.Message;
                    Log(LF("Fájlírási hiba ({0}): {1} — {2}", L(currentWorkLabel), item.FileName, CompactError(ex.Message)));
                }
                catch (UnauthorizedAccessException ex)
                {
                    item.Status = "✕ Hiba";
                    item.ErrorMessage = ex.Message;
                    Log(LF("Hozzáférési hiba ({0}): {1} — {2}", L(currentWorkLabel), item.FileName, CompactError(ex.Message)));
                }
                catch (Exception ex)
                {
                    item.Status = "✕ Hiba";
                    item.ErrorMessage = ex.Message;
                    Log(LF("Váratlan hiba ({0}): {1} — {2}", L(currentWorkLabel), item.FileName, CompactError(ex.Message)));
                }

                // Covers any path that left the item in the generating status without completing
                // it.
                if (!itemCompletedSuccessfully &&
                    item.Status == "● Generálás")
                {
                    item.Status = "✕ Hiba";
                }

                // Counters and the run summary advance for failures too, so the bar reaches the
                // number of items attempted.
                completed++;
                GenerationProgressBar.Value = completed;
                UpdateRunSummary(completed, targetItems.Count);

                if (creditBalanceStop)
                {
                    break;
                }
            }

            // Items never reached keep their waiting or retry status; they, and any still marked
            // generating, are switched to stopped with a credit/quota reason.
            if (creditBalanceStop)
            {
                foreach (var item in targetItems.Where(item =>
                    item.Status == "⏳ Várakozik" ||
                    item.Status == "↻ Újrapróbálás" ||
                    item.Status == "● Generálás"))
                {
                    item.Status = "■ Leállítva";
                    item.ErrorMessage = L("Kredit/quota hiba miatt nem indult el.");
                }

                StatusTextBlock.Text = L("A generálás leállt: kredit vagy quota hiba.");
                ShowRunWarning(L("⚠ A generálás kredit vagy quota hiba miatt automatikusan leállt. Ellenőrizze a szolgáltató számlázását / keretét."));
                Log(L("A generálás automatikusan leállt, mert a kredit vagy quota valószínűleg elfogyott."));
            }
        }
        catch (OperationCanceledException)
        {
            // Every item not already done or failed becomes stopped, including waiting items the
            // loop never reached; an existing error message is kept.
            wasCancelled = true;

            foreach (var item in targetItems.Where(item =>
                item.Status != "✓ Kész" &&
                item.Status != "✕ Hiba"))
            {
                item.Status = "■ Leállítva";
                if (string.IsNullOrWhiteSpace(item.ErrorMessage))
                {
                    item.ErrorMessage = "Felhasználói leállítás.";
                }
            }

            StatusTextBlock.Text = L("A folyamat leállítva.");
            Log("A generálás leállt.");
        }
        finally
        {
            // Runs on every exit path after the source exists, so the field is null again and a
            // new run can start.
            _generationCancellation.Dispose();
            _generationCancellation = null;
            SetUiRunning(false);
            UpdateOverallSummary();

            if (!wasCancelled && !creditBalanceStop)
            {
                // Errors are counted over all GenerationItems, not just targetItems, so failures
                // left in the list from earlier runs are included.
                var errorCount = GenerationItems.Count(item => item.Status == "✕ Hiba");
                StatusTextBlock.Text = errorCount == 0 ? L("A generálás befejeződött.") : L("A generálás befejeződött hibákkal.");
                Log(errorCount == 0 ? L("Minden kép elkészült.") : LF("Befejezve. Hibás képek száma: {0}.", errorCount));
                // The safety warning takes precedence over the generic error warning; neither is
                // shown after a cancel or credit stop, which set their own status.
                if (safetyBlocked > 0)
                {
                    ShowRunWarning(LF("⚠ Biztonsági szűrő által blokkolt lépések: {0}. A hibás elemeket az állapotlistában ✕ Hiba jelöli.", safetyBlocked));
                }
                else if (errorCount > 0)
                {
                    ShowRunWarning(LF("⚠ Sikertelen képfeldolgozások: {0}. A hibás elemeket az állapotlistában ✕ Hiba jelöli.", errorCount));
                }
            }
        }
    }
}
