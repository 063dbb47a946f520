using QuizImageGenerator.Models;

namespace QuizImageGenerator.Providers;

/// <summary>Gemini answers with JPEG whatever the requested output format; the caller converts.</summary>
public sealed class GeminiImageProvider : IImageProvider
{
    private readonly GeminiClient _client = new();

    public string Name => "Google Gemini";
    public string ModelDescription => "Gemini 3.1 Flash Image";

    public Task<GeneratedImage> GenerateAsync(string apiKey, string prompt, ImageGenerationOptions options, CancellationToken cancellationToken)
    {
        // Only IMAGE output is requested. AspectRatio and Resolution pass through as given, so
        // OutputFormat, Quality and OpenAiSize have no effect here.
        return _client.GenerateImageAsync(
            apiKey,
            "gemini-3.1-flash-image",
            prompt,
            new
            {
                responseModalities = new[] { "IMAGE" },
                imageConfig = new { aspectRatio = options.AspectRatio, imageSize = options.Resolution }
            },
            cancellationToken);
    }
}
