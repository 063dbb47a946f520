/*
 * Tests the static and instance helpers for image formats, file naming, math-text cleanup,
 * instruction presets, key storage, JSON manifests and the embedded legal texts. Image tests build
 * solid-colour JPEGs in memory with SkiaSharp, then decode the results to check their format and
 * size. Tests that touch files use a temporary folder per test instance, which Dispose deletes.
 */
using System.Text.Json;
using QuizImageGenerator.Services;
using SkiaSharp;

namespace QuizImageGenerator.Tests;

public sealed class ServicesTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("quiz-services-").FullName;

    public void Dispose() => Directory.Delete(_folder, recursive: true);

    /// <summary>
    /// Fills the bitmap with one colour and encodes it at JPEG quality 90; the caller's dimensions
    /// let the tests check that conversions keep the size.
    /// </summary>
    private static byte[] CreateJpeg(int width, int height)
    {
        using var bitmap = new SKBitmap(width, height);
        bitmap.Erase(SKColors.SteelBlue);
        using SKData data = bitmap.Encode(SKEncodedImageFormat.Jpeg, 90);
        return data.ToArray();
    }

    private static (int Width, int Height) SizeOf(byte[] data)
    {
        using SKImage image = SKImage.FromEncodedData(data);
        return (image.Width, image.Height);
    }

    [Fact]
    public void GeneratedJpegIsSavedInTheChosenFormat()
    {
        byte[] jpeg = CreateJpeg(300, 200);

        // NormalizeFormat(".png") must return a name that ConvertIfNeeded accepts as a target
        // format.
        byte[] png = ImageFormatService.ConvertIfNeeded(jpeg, "jpeg", ImageFormatService.NormalizeFormat(".png"));
        byte[] webp = ImageFormatService.ConvertIfNeeded(jpeg, "jpeg", "webp");

        Assert.Equal("jpeg", ImageFormatService.NormalizeFormat(".JPG"));
        // When the source and target formats already match, the very same array instance is
        // expected back, with no re-encoding.
        Assert.Same(jpeg, ImageFormatService.ConvertIfNeeded(jpeg, "jpeg", ImageFormatService.NormalizeFormat(".JPG")));
        // DetectFormat identifies each result from its bytes alone.
        Assert.Equal(["jpeg", "png", "webp"], new[] { jpeg, png, webp }.Select(ImageFormatService.DetectFormat));
        Assert.Equal((300, 200), SizeOf(png));
        Assert.Equal((300, 200), SizeOf(webp));
    }

    [Fact]
    public void LargeImageIsSentForAnalysisAsSmallerJpeg()
    {
        byte[] png = ImageFormatService.ConvertIfNeeded(CreateJpeg(3000, 2000), "jpeg", "png");

        byte[] prepared = ImageFormatService.PrepareForAnalysis(png);

        Assert.Equal("jpeg", ImageFormatService.DetectFormat(prepared));
        // The long side is scaled to 1024: 2000 × 1024 / 3000 = 682.67, which rounds to 683, so
        // the aspect ratio is kept.
        Assert.Equal((1024, 683), SizeOf(prepared));
    }

    [Fact]
    public void BytesThatAreNoImageAreRefused()
    {
        byte[] text = "nem kép"u8.ToArray();

        Assert.Throws<InvalidDataException>(() => ImageFormatService.DetectFormat(text));
        Assert.Throws<InvalidDataException>(() => ImageFormatService.PrepareForAnalysis(text));
    }

    [Fact]
    public void FileNamesFillTheCounter()
    {
        // Three hash marks mean a counter padded to three digits, so 0 becomes 000 and 12 becomes
        // 012.
        Assert.True(FileNameService.TryBuildFileName("quiz_###", 0, ".jpg", out string first, out _));
        Assert.True(FileNameService.TryBuildFileName("quiz_###", 12, ".jpg", out string twelfth, out _));

        Assert.Equal(("quiz_000.jpg", "quiz_012.jpg"), (first, twelfth));
    }

    [Fact]
    public void FileNamePatternsThatCannotNumberAreRefused()
    {
        Assert.False(FileNameService.TryGetPatternInfo("quiz", out _, out _, out string noCounter));
        // A single hash mark allows only one digit, so index 10 does not fit, and an error message
        // is returned.
        Assert.False(FileNameService.TryBuildFileName("quiz_#", 10, ".png", out _, out string tooWide));

        Assert.NotEmpty(noCounter);
        Assert.NotEmpty(tooWide);
    }

    [Fact]
    public void GeneratedLatexBecomesPlainUnicode()
    {
        // Surrounding spaces are trimmed and the $ delimiters are dropped; \times becomes ×,
        // \frac{1}{2} becomes 1/2, and 2^2 becomes 2².
        Assert.Equal("Mennyi 3 × 1/2 + 2²?",
            MathTextNormalizationService.NormalizeGeneratedText(@" Mennyi $3 \times \frac{1}{2} + 2^2$? "));
        // Math written between \( and \) delimiters is converted in the same way.
        Assert.Equal("What is 3/4 × 8? x²", MathTextNormalizationService.NormalizeGeneratedText(@"What is $\frac{3}{4} \times 8$? \(x^2\)"));
        // Prices, shell variables and escaped parentheses in a find command must pass through
        // unchanged, so none of them may be read as math.
        Assert.All(new[] { "Egy füzet $5, kettő $10: 3 × 4 = 12.", "What does echo $HOME/$USER print?",
            @"find . \( -name ""*.txt"" -o -name ""*.md"" \) -print" },
            plain => Assert.Equal(plain, MathTextNormalizationService.NormalizeGeneratedText(plain)));
    }

    [Fact]
    public void PresetsAreImagePromptsForTheQuestion()
    {
        // The lookup key is given in capitals, so Find is expected to ignore case.
        Assert.Equal("Színes 2D clip-art", InstructionPresetService.Find("CLIPART")?.DisplayName);
        Assert.Null(InstructionPresetService.Find("ismeretlen"));
        // Every preset except "custom" must contain the {question} placeholder.
        Assert.All(InstructionPresetService.Presets.Where(preset => preset.Key != "custom"),
            preset => Assert.Contains("{question}", preset.Instructions));
    }

    [Fact]
    public void SavedKeysKeepTheOtherProvidersKey()
    {
        var service = new KeyFileService();
        // The AppData subfolder does not exist yet, so saving is expected to create it.
        string path = Path.Combine(_folder, "AppData", "keys.json");

        service.SaveProvider(path, "openai", "sk-openai");
        service.SaveProvider(path, "gemini", "gemini-key");
        Dictionary<string, string> keys = service.Load(path);

        // The second save must keep the first key, and reading it back as "OpenAI" shows that the
        // returned dictionary ignores key case.
        Assert.Equal(("sk-openai", "gemini-key"), (keys["OpenAI"], keys["gemini"]));
    }

    [Fact]
    public void BrokenKeyFileIsRefused()
    {
        var service = new KeyFileService();
        string path = Path.Combine(_folder, "keys.json");
        // Truncated JSON that cannot be parsed.
        File.WriteAllText(path, "{\"openai\": ");

        Assert.Throws<InvalidDataException>(() => service.Load(path));
        // Saving must refuse the broken file as well, rather than overwriting it.
        Assert.Throws<InvalidDataException>(() => service.SaveProvider(path, "gemini", "gemini-key"));
    }

    [Fact]
    public void ManifestSettingsAreNormalizedOrRefused()
    {
        // Surrounding spaces are trimmed and a trailing slash is added; only the ftp scheme is
        // shown being refused.
        Assert.True(JsonManifestService.TryNormalizeBaseUrl(" https://pelda.hu/kepek ", out string url, out _));
        Assert.False(JsonManifestService.TryNormalizeBaseUrl("ftp://pelda.hu/kepek", out _, out string urlError));
        // ".json" is expected to be appended to a bare name.
        Assert.True(JsonManifestService.TryNormalizeFileName("kepek", out string fileName, out _));

        Assert.Equal(("https://pelda.hu/kepek/", "kepek.json"), (url, fileName));
        Assert.NotEmpty(urlError);
    }

    [Fact]
    public async Task ManifestIsSavedAndReadsBack()
    {
        string path = Path.Combine(_folder, "kepek.json");
        // BuildImageUrl joins the normalized base and the file name.
        var record = new JsonImageRecord("Mi a főváros?", JsonManifestService.BuildImageUrl("https://pelda.hu/kepek/", "quiz_000.jpg"), "Egy folyó és hidak.");

        await new JsonManifestService().SaveAsync(path, [record]);

        using JsonDocument document = JsonDocument.Parse(await File.ReadAllTextAsync(path));
        JsonElement item = Assert.Single(document.RootElement.EnumerateArray().ToList());
        Assert.Equal(("Mi a főváros?", "https://pelda.hu/kepek/quiz_000.jpg", "Egy folyó és hidak."),
            (item.GetProperty("q").GetString(), item.GetProperty("image_url").GetString(), item.GetProperty("alt_text").GetString()));
        // The accented text appears literally, so it is written unescaped.
        Assert.Contains("főváros", await File.ReadAllTextAsync(path));
        // Only the target file may remain in the folder, so saving must leave no extra files
        // behind.
        Assert.Equal(["kepek.json"], Directory.GetFiles(_folder).Select(Path.GetFileName));
    }

    [Fact]
    public void LegalTextsComeFromTheEmbeddedFiles()
    {
        // "de" has no text of its own here and is expected to fall back to the English notice.
        Assert.StartsWith("Adatkezelési tájékoztató", PrivacyNoticeService.GetText("hu"));
        Assert.StartsWith("Privacy notice", PrivacyNoticeService.GetText("de"));
        Assert.StartsWith("Felhasználói szerződés", LicenseService.GetText());
    }
}
