using System.Text.Json;
using QuizImageGenerator.Models;

namespace QuizImageGenerator.Providers;

public sealed class OpenAiImageProvider : IImageProvider
{
    private readonly OpenAiClient _client = new();

    public string Name => "OpenAI";
    public string ModelDescription => "GPT Image 2";

    public async Task<GeneratedImage> GenerateAsync(string apiKey, string prompt, ImageGenerationOptions options, CancellationToken cancellationToken)
    {
        JsonElement reply = await _client.PostAsync(
            apiKey,
            "images/generations",
            new
            {
                model = "gpt-image-2",
                prompt,
                size = options.OpenAiSize,
                quality = options.Quality,
                output_format = options.OutputFormat
            },
            cancellationToken);

        // Only the first data entry is used. A missing or empty list, or an entry without
        // b64_json, gives the missing-image error.
        string? image = reply.TryGetProperty("data", out JsonElement data) && data.GetArrayLength() > 0
            ? ProviderClient.GetString(data[0], "b64_json")
            : null;
        return image is null
            ? throw new ProviderException(ProviderClient.MissingImageMessage)
            : new GeneratedImage(Convert.FromBase64String(image), options.OutputFormat);
    }
}
