using QuizImageGenerator.Models;
using QuizImageGenerator.Services;

namespace QuizImageGenerator.Providers;

public sealed class OpenAiQuizQuestionProvider : IQuizQuestionProvider
{
    private readonly OpenAiClient _client = new();

    public string ModelDescription => "GPT-5 Nano";

    public async Task<IReadOnlyList<GeneratedQuizQuestion>> GenerateAsync(string apiKey, QuizGenerationRequest request, CancellationToken cancellationToken)
    {
        // Strict json_schema output holds the model to the schema built for request.Count, and
        // Parse is given the same count.
        string text = await _client.ChatAsync(
            apiKey,
            "gpt-5-nano",
            QuizGenerationService.BuildPrompt(request),
            new
            {
                type = "json_schema",
                json_schema = new { name = "quiz_questions", strict = true, schema = QuizGenerationService.BuildSchema(request.Count) }
            },
            cancellationToken);
        return QuizGenerationService.Parse(text, request.Count);
    }
}
