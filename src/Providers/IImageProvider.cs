/*
 * Contract for a named image-generation service that turns a text prompt and options into a
 * generated image using a caller-supplied API key.
 */
using QuizImageGenerator.Models;

namespace QuizImageGenerator.Providers;

public interface IImageProvider
{
    string Name { get; }
    string ModelDescription { get; }
    Task<GeneratedImage> GenerateAsync(string apiKey, string prompt, ImageGenerationOptions options, CancellationToken cancellationToken);
}
