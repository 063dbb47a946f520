namespace QuizImageGenerator.Providers;

// SKELETON: to be written (issue 4).
public sealed class GeminiImageProvider : IImageProvider
{
    public string Name => throw new NotImplementedException();
    public string ModelDescription => throw new NotImplementedException();
    public Task<GeneratedImage> GenerateAsync(string apiKey, string prompt, ImageGenerationOptions options, CancellationToken cancellationToken) => throw new NotImplementedException();
}
