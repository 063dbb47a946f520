/*
 * Contract for a service that produces a list of quiz questions from a generation request using a
 * caller-supplied API key.
 */
using QuizImageGenerator.Models;

namespace QuizImageGenerator.Providers;

public interface IQuizQuestionProvider
{
    string ModelDescription { get; }
    Task<IReadOnlyList<GeneratedQuizQuestion>> GenerateAsync(string apiKey, QuizGenerationRequest request, CancellationToken cancellationToken);
}
