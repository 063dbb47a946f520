/*
 * Gives rough dollar estimates for image and question generation from fixed prices and token
 * heuristics kept in constants, without calling any provider. Image cost is a resolution lookup
 * for Gemini and a patch-based token formula from size and quality for OpenAI, plus an optional
 * flat alt-text add-on. Question cost adds up input prompts that grow with each earlier question,
 * then fixed output tokens per question.
 */
using System.Globalization;

namespace QuizImageGenerator.Services;

public static class CostEstimationService
{
    private static readonly decimal OpenAiImageOutputPricePerMillionTokens = 30.00m;

    private static readonly decimal OpenAiAltTextEstimatedCostPerImage = 0.0001m;
    private static readonly decimal GeminiAltTextEstimatedCostPerImage = 0.0006m;

    private const long OpenAiAreaOffsetPixels = 2_000_000;
    private const long OpenAiAreaScaleDenominator = 4_000_000;
    private const int StructuredOutputEnvelopeTokens = 260;
    private const int EstimatedPreviousQuestionTokens = 30;
    private const int OpenAiEstimatedOutputTokensWithoutExplanation = 180;
    private const int OpenAiEstimatedOutputTokensWithExplanation = 240;
    private const int GeminiEstimatedOutputTokensWithoutExplanation = 500;
    private const int GeminiEstimatedOutputTokensWithExplanation = 580;

    private static readonly decimal OpenAiQuizInputPricePerMillionTokens = 0.05m;
    private static readonly decimal OpenAiQuizOutputPricePerMillionTokens = 0.40m;
    private static readonly decimal GeminiQuizInputPricePerMillionTokens = 1.50m;
    private static readonly decimal GeminiQuizOutputPricePerMillionTokens = 7.50m;

    /// <summary>
    /// Any provider key other than gemini, compared without regard to case, is priced as OpenAI.
    /// </summary>
    public static decimal EstimatePerImage(
        string providerKey,
        ImageGenerationOptions options,
        bool includeAltText = false)
    {
        var isGemini = string.Equals(
            providerKey,
            "gemini",
            StringComparison.OrdinalIgnoreCase);

        var imageEstimate = isGemini
            ? EstimateGemini(options.Resolution)
            : EstimateOpenAi(options);

        if (!includeAltText)
        {
            return imageEstimate;
        }

        return imageEstimate +
               (isGemini
                   ? GeminiAltTextEstimatedCostPerImage
                   : OpenAiAltTextEstimatedCostPerImage);
    }

    public static decimal EstimateQuizGeneration(
        string providerKey,
        QuizGenerationRequest request,
        int questionCount)
    {
        // Zero or negative counts cost nothing; counts above 200 are priced as 200.
        if (questionCount <= 0)
        {
            return decimal.Zero;
        }

        var boundedCount = Math.Clamp(questionCount, 1, 200);
        // The base prompt is measured with a count of 1 and no exclusions, then the fixed envelope
        // tokens are added to it.
        var basePromptTokens = EstimateTextTokens(
            QuizGenerationService.BuildPrompt(request with
            {
                Count = 1,
                ExistingQuestions = Array.Empty<string>()
            })) + StructuredOutputEnvelopeTokens;

        long totalInputTokens = 0;
        // Each later question resends earlier ones, counted at 30 tokens each and capped at 100;
        // e.g. three questions with base 500 give 500 + 530 + 560 = 1590 input tokens.
        for (var index = 0; index < boundedCount; index++)
        {
            var exclusionCount = Math.Min(index, 100);
            totalInputTokens +=
                basePromptTokens +
                (long)exclusionCount * EstimatedPreviousQuestionTokens;
        }

        var isGemini = string.Equals(
            providerKey,
            "gemini",
            StringComparison.OrdinalIgnoreCase);
        var outputTokens =
            (long)(isGemini
                ? request.IncludeExplanations
                    ? GeminiEstimatedOutputTokensWithExplanation
                    : GeminiEstimatedOutputTokensWithoutExplanation
                : request.IncludeExplanations
                    ? OpenAiEstimatedOutputTokensWithExplanation
                    : OpenAiEstimatedOutputTokensWithoutExplanation) *
            boundedCount;

        var inputPrice = isGemini
            ? GeminiQuizInputPricePerMillionTokens
            : OpenAiQuizInputPricePerMillionTokens;
        var outputPrice = isGemini
            ? GeminiQuizOutputPricePerMillionTokens
            : OpenAiQuizOutputPricePerMillionTokens;

        // Prices are per million tokens, so each token total is multiplied by its price and
        // divided by one million.
        return (totalInputTokens * inputPrice / 1_000_000m) +
               (outputTokens * outputPrice / 1_000_000m);
    }

    public static string FormatUsd(decimal value)
    {
        // Always invariant culture and three decimals, e.g. 0.0676 formats as $0.068.
        return string.Format(CultureInfo.InvariantCulture, "${0:0.000}", value);
    }

    public static string BuildNote(string providerKey)
    {
        if (string.Equals(providerKey, "gemini", StringComparison.OrdinalIgnoreCase))
        {
            return "Becsült képár. A Gemini képkimenete JPEG, PNG/WebP esetén helyi konverzió történik.";
        }

        return "Becsült képár. A szöveges prompt minimális további tokenköltséget jelenthet.";
    }

    private static int EstimateTextTokens(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return 0;
        }

        // About three characters per token, rounded up: 10 characters give (10 + 2) / 3 = 4.
        return Math.Max(1, (text.Length + 2) / 3);
    }

    private static decimal EstimateGemini(string resolution)
    {
        // Any resolution other than 2K or 4K, including an empty one, takes the base price.
        return resolution switch
        {
            "2K" => 0.101m,
            "4K" => 0.151m,
            _ => 0.067m
        };
    }

    private static decimal EstimateOpenAi(ImageGenerationOptions options)
    {
        if (!TryParseSize(
                options.OpenAiSize,
                out var width,
                out var height))
        {
            // A size that doesn't parse yields zero cost instead of an error.
            return 0m;
        }

        // Any quality other than low or high uses the middle patch count of 48.
        var basePatchesPerImage = options.Quality switch
        {
            "low" => 16,
            "high" => 96,
            _ => 48
        };

        var larger = Math.Max(width, height);
        var smaller = Math.Min(width, height);

        // Example for 1024x1024, medium: 48 × 1024 = 49152, shrink = 99328 / 2048 = 48, patches =
        // 48 × 48 = 2304, tokens = ceil(2304 × 3048576 / 4000000) = 1756, cost ≈ $0.0527.
        var generationBasePatches =
            (long)basePatchesPerImage * smaller;

        // (2a + b) / (2b) in integer math rounds a / b to the nearest whole number, halves upward.
        var generationShrink =
            (int)((2L * generationBasePatches + larger) /
                  (2L * larger));
        var generationPatchesPerImage =
            (long)basePatchesPerImage * generationShrink;

        // Adding denominator − 1 before dividing turns the integer division into a ceiling.
        var tokens = (generationPatchesPerImage *
                      (OpenAiAreaOffsetPixels + ((long)width * height)) +
                      OpenAiAreaScaleDenominator - 1) /
                     OpenAiAreaScaleDenominator;

        return tokens * OpenAiImageOutputPricePerMillionTokens / 1_000_000m;
    }

    private static bool TryParseSize(
        string size,
        out int width,
        out int height)
    {
        width = 0;
        height = 0;

        // Splits on lowercase x only; "1024X1024", extra parts, non-numbers or sides of zero or
        // less all fail.
        var parts = size.Split('x');

        if (parts.Length != 2 ||
            !int.TryParse(parts[0], out width) ||
            !int.TryParse(parts[1], out height) ||
            width <= 0 ||
            height <= 0)
        {
            return false;
        }

        return true;
    }
}
