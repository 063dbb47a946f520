using System.IO;
using SkiaSharp;

namespace QuizImageGenerator.Services;

/// <summary>Recognises, converts and downsizes the PNG, JPEG and WebP images the program handles.</summary>
public static class ImageFormatService
{
    private const int EncodeQuality = 90;
    private const int AnalysisMaxSide = 1024;

    /// <summary>
    /// "png", "jpeg" (also for "jpg") or "webp" whatever the case or leading dot; anything else is
    /// returned lower-cased without the dot.
    /// </summary>
    public static string NormalizeFormat(string formatOrExtension)
    {
        string format = formatOrExtension.Trim().TrimStart('.').ToLowerInvariant();
        return format == "jpg" ? "jpeg" : format;
    }

    public static string DetectFormat(byte[] data)
    {
        ReadOnlySpan<byte> bytes = data;
        if (bytes.StartsWith((ReadOnlySpan<byte>)[0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A])) return "png";
        if (bytes.StartsWith((ReadOnlySpan<byte>)[0xFF, 0xD8, 0xFF])) return "jpeg";
        if (bytes.Length >= 12 && bytes.StartsWith("RIFF"u8) && bytes[8..12].SequenceEqual("WEBP"u8)) return "webp";
        throw new InvalidDataException("A kép formátuma nem ismerhető fel. Támogatott formátumok: PNG, JPEG, WebP.");
    }

    /// <summary>Returns the bytes unchanged when the formats match, else re-encodes them.</summary>
    public static byte[] ConvertIfNeeded(byte[] data, string sourceFormat, string targetFormat)
    {
        string target = NormalizeFormat(targetFormat);
        if (NormalizeFormat(sourceFormat) == target) return data;

        using SKImage image = Decode(data);
        if (target == "jpeg") return ToJpeg(image, image.Width, image.Height);

        SKEncodedImageFormat format = target switch
        {
            "png" => SKEncodedImageFormat.Png,
            "webp" => SKEncodedImageFormat.Webp,
            _ => throw new NotSupportedException($"Nem támogatott képformátum: {targetFormat}")
        };
        using SKData encoded = image.Encode(format, EncodeQuality);
        return encoded.ToArray();
    }

    /// <summary>
    /// The image as a JPEG whose longer side is at most 1024 pixels: what the description providers
    /// receive and what the preview shows.
    /// </summary>
    public static byte[] PrepareForAnalysis(byte[] data)
    {
        using SKImage image = Decode(data);
        double scale = Math.Min(1.0, (double)AnalysisMaxSide / Math.Max(image.Width, image.Height));
        return ToJpeg(image, Math.Max(1, (int)Math.Round(image.Width * scale)), Math.Max(1, (int)Math.Round(image.Height * scale)));
    }

    private static SKImage Decode(byte[] data)
    {
        return SKImage.FromEncodedData(data) ?? throw new InvalidDataException("A kép nem olvasható be.");
    }

    /// <summary>JPEG has no transparency, so the image is drawn over white at the given size.</summary>
    private static byte[] ToJpeg(SKImage image, int width, int height)
    {
        using SKSurface surface = SKSurface.Create(new SKImageInfo(width, height));
        surface.Canvas.Clear(SKColors.White);
        surface.Canvas.DrawImage(image, new SKRect(0, 0, width, height), new SKSamplingOptions(SKCubicResampler.Mitchell));
        using SKImage flattened = surface.Snapshot();
        using SKData encoded = flattened.Encode(SKEncodedImageFormat.Jpeg, EncodeQuality);
        return encoded.ToArray();
    }
}
