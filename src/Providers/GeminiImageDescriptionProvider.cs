using QuizImageGenerator.Services;

namespace QuizImageGenerator.Providers;

public sealed class GeminiImageDescriptionProvider : IImageDescriptionProvider
{
    private readonly GeminiClient _client = new();

    public string ModelDescription => "Gemini 3.6 Flash vision";

    /// <summary>
    /// The image part goes before the prompt text. imageFormat is sent as a MIME type, and the
    /// reply text comes back unchanged.
    /// </summary>
    public Task<string> DescribeAsync(string apiKey, string question, byte[] imageData, string imageFormat, CancellationToken cancellationToken)
    {
        return _client.GenerateTextAsync(
            apiKey,
            "gemini-3.6-flash",
            [
                new { inlineData = new { mimeType = ProviderClient.ToMimeType(imageFormat), data = Convert.ToBase64String(imageData) } },
                new { text = AltTextService.BuildPrompt(question) }
            ],
            null,
            cancellationToken);
    }
}
