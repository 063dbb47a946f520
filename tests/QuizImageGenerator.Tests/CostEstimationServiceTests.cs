using QuizImageGenerator.Services;

namespace QuizImageGenerator.Tests;

public sealed class CostEstimationServiceTests
{
    [Fact]
    public void ImageEstimatesFollowTheDocumentedExamples()
    {
        var openAi = new ImageGenerationOptions { OpenAiSize = "1024x1536", Quality = "medium" };
        var gemini = new ImageGenerationOptions { Resolution = "1K" };

        Assert.Equal("$0.041", CostEstimationService.FormatUsd(CostEstimationService.EstimatePerImage("openai", openAi)));
        Assert.Equal("$0.676", CostEstimationService.FormatUsd(CostEstimationService.EstimatePerImage("gemini", gemini, includeAltText: true) * 10));
        // A size written with "×" instead of "x" is unknown to the estimator, and it gives zero
        // instead of failing.
        Assert.Equal(0m, CostEstimationService.EstimatePerImage("openai", openAi with { OpenAiSize = "1024×1536" }));
    }

    [Fact]
    public void QuizEstimateGrowsWithEarlierQuestionsUpToTheCap()
    {
        var request = new QuizGenerationRequest("Naprendszer", "Hungarian", "Easy", "Diákok", false, string.Empty, 1, [], 0, 0);
        decimal Estimate(int count) => CostEstimationService.EstimateQuizGeneration("openai", request, count);

        // Three questions carry 0 + 1 + 2 earlier questions of 30 tokens each at $0.05 per million.
        Assert.Equal(90 * 0.05m / 1_000_000m, Estimate(3) - 3 * Estimate(1));
        // The question count is capped at 200 or below, so 250 costs the same as 200.
        Assert.Equal(Estimate(200), Estimate(250));
        // Zero questions cost nothing.
        Assert.Equal(0m, Estimate(0));
    }
}
