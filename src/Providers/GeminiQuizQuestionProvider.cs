using QuizImageGenerator.Models;
using QuizImageGenerator.Services;

namespace QuizImageGenerator.Providers;

public sealed class GeminiQuizQuestionProvider : IQuizQuestionProvider
{
    private readonly GeminiClient _client = new();

    public string ModelDescription => "Gemini 3.6 Flash";

    public async Task<IReadOnlyList<GeneratedQuizQuestion>> GenerateAsync(string apiKey, QuizGenerationRequest request, CancellationToken cancellationToken)
    {
        // Both the response schema and Parse take request.Count, so the two must stay in step if
        // the count changes.
        string text = await _client.GenerateTextAsync(
            apiKey,
            "gemini-3.6-flash",
            [new { text = QuizGenerationService.BuildPrompt(request) }],
            new { responseMimeType = "application/json", responseJsonSchema = QuizGenerationService.BuildSchema(request.Count) },
            cancellationToken);
        return QuizGenerationService.Parse(text, request.Count);
    }
}
