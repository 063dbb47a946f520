using System.Text.Json.Serialization;

namespace QuizImageGenerator.Models;

/// <summary>
/// The image settings of one generation request. OutputFormat is a normalized format ("png",
/// "jpeg" or "webp"); OpenAiSize is "WxH".
/// </summary>
public sealed record ImageGenerationOptions
{
    public string AspectRatio { get; init; } = string.Empty;
    public string Orientation { get; init; } = string.Empty;
    public string Resolution { get; init; } = string.Empty;
    public string Quality { get; init; } = string.Empty;
    public string OutputFormat { get; init; } = "png";
    public string OpenAiSize { get; init; } = string.Empty;

    /// <summary>The file extension with its dot; JPEG files are named ".jpg".</summary>
    public string FileExtension => OutputFormat switch
    {
        "jpeg" => ".jpg",
        "webp" => ".webp",
        _ => ".png"
    };
}

/// <summary>Image bytes as the provider returned them, with their normalized format.</summary>
public sealed record GeneratedImage(byte[] Data, string Format);

/// <summary>One entry of the image manifest: the question, its image URL and its alt text.</summary>
public sealed record JsonImageRecord(
    [property: JsonPropertyName("q")] string Question,
    [property: JsonPropertyName("image_url")] string ImageUrl,
    [property: JsonPropertyName("alt_text")] string AltText);
