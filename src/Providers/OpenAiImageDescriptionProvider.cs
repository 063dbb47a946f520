using QuizImageGenerator.Services;

namespace QuizImageGenerator.Providers;

public sealed class OpenAiImageDescriptionProvider : IImageDescriptionProvider
{
    private readonly OpenAiClient _client = new();

    public string ModelDescription => "GPT-5 Nano vision";

    public Task<string> DescribeAsync(string apiKey, string question, byte[] imageData, string imageFormat, CancellationToken cancellationToken)
    {
        // The image travels inline as a base64 data URL typed from imageFormat. The prompt text
        // comes before the image in the content list.
        string imageUrl = $"data:{ProviderClient.ToMimeType(imageFormat)};base64,{Convert.ToBase64String(imageData)}";
        return _client.ChatAsync(
            apiKey,
            "gpt-5-nano",
            new object[]
            {
                new { type = "text", text = AltTextService.BuildPrompt(question) },
                new { type = "image_url", image_url = new { url = imageUrl } }
            },
            null,
            cancellationToken);
    }
}
