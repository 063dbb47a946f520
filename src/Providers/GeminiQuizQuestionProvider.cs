namespace QuizImageGenerator.Providers;

// SKELETON: to be written (issue 4).
public sealed class GeminiQuizQuestionProvider : IQuizQuestionProvider
{
    public string ModelDescription => throw new NotImplementedException();
    public Task<IReadOnlyList<GeneratedQuizQuestion>> GenerateAsync(string apiKey, QuizGenerationRequest request, CancellationToken cancellationToken) => throw new NotImplementedException();
}
