using System.Net;
using AiStandIn;
using QuizImageGenerator.Providers;
using QuizImageGenerator.Services;
using SkiaSharp;

namespace QuizImageGenerator.Tests;

/// <summary>Starts the stand-in in this process and points both vendors' base URLs at it.</summary>
public sealed class AiStandInFixture : IDisposable
{
    /// <summary>
    /// One server on a free port serves every test in this class.
    /// </summary>
    private readonly AiStandInServer _server = AiStandInServer.Start();

    public AiStandInFixture()
    {
        // These are process-wide variables, so any other test running at the same time also talks
        // to this server.
        Environment.SetEnvironmentVariable("OPENAI_BASE_URL", _server.OpenAiBaseUrl);
        Environment.SetEnvironmentVariable("GEMINI_BASE_URL", _server.GeminiBaseUrl);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("OPENAI_BASE_URL", null);
        Environment.SetEnvironmentVariable("GEMINI_BASE_URL", null);
        _server.Dispose();
    }
}

public sealed class ProvidersTests : IClassFixture<AiStandInFixture>
{
    private const string Key = "test-key";

    private static readonly QuizGenerationRequest Request = new(
        "Naprendszer", "Hungarian", "Easy", "Diákok", true, string.Empty, 1, ["Melyik a legnagyobb bolygó?"], 3, 10);

    private static readonly ImageGenerationOptions Options = new()
    {
        AspectRatio = "3:2",
        Resolution = "1K",
        Quality = "medium",
        OutputFormat = "webp",
        OpenAiSize = "1536x1024"
    };

    [Fact]
    public async Task QuizProvidersReturnTheRequestedQuestion()
    {
        foreach (IQuizQuestionProvider provider in new IQuizQuestionProvider[] { new OpenAiQuizQuestionProvider(), new GeminiQuizQuestionProvider() })
        {
            GeneratedQuizQuestion question = Assert.Single(await provider.GenerateAsync(Key, Request, CancellationToken.None));

            Assert.Contains("Naprendszer", question.Question);
            // Four distinct options, because Parse keeps only four-option items.
            Assert.Equal(4, question.Options.Distinct().Count());
            Assert.InRange(question.Correct, 0, 3);
        }
    }

    [Fact]
    public void ParseDropsAnItemWithThreeOptionsAndRejectsAnEmptyList()
    {
        const string json = """
            {"questions": [
              {"q": "Három?", "options": ["a", "b", "c"], "correct": 0, "explanation": ""},
              {"q": "Négy?", "options": ["a", "b", "c", "d"], "correct": 3, "explanation": ""}
            ]}
            """;

        // The three-option item is dropped without failing the list. Asking for 5 and getting 1 is
        // not an error.
        Assert.Equal("Négy?", Assert.Single(QuizGenerationService.Parse(json, 5)).Question);
        // An empty list is an error, not an empty result.
        Assert.Throws<InvalidDataException>(() => QuizGenerationService.Parse("""{"questions": []}""", 1));
    }

    [Fact]
    public async Task OpenAiImageHasTheRequestedSizeAndFormat()
    {
        GeneratedImage image = await new OpenAiImageProvider().GenerateAsync(Key, "Egy bolygó", Options, CancellationToken.None);

        Assert.Equal("webp", image.Format);
        using SKCodec codec = SKCodec.Create(new MemoryStream(image.Data));
        Assert.Equal(SKEncodedImageFormat.Webp, codec.EncodedFormat);
        // The dimensions come from OpenAiSize 1536x1024, not from AspectRatio.
        Assert.Equal(new SKSizeI(1536, 1024), codec.Info.Size);
    }

    [Fact]
    public async Task GeminiJpegImageConvertsToPng()
    {
        GeneratedImage image = await new GeminiImageProvider().GenerateAsync(Key, "Egy bolygó", Options with { OutputFormat = "png" }, CancellationToken.None);

        // The Gemini image stays JPEG even when PNG is requested; ImageFormatService does the
        // conversion.
        Assert.Equal("jpeg", image.Format);
        byte[] png = ImageFormatService.ConvertIfNeeded(image.Data, image.Format, "png");
        using SKCodec codec = SKCodec.Create(new MemoryStream(png));
        Assert.Equal(SKEncodedImageFormat.Png, codec.EncodedFormat);
        // 1K at 3:2 makes the long side 1024 and the short side 1024 × 2 / 3 = 682.67, rounded to
        // 683.
        Assert.Equal(new SKSizeI(1024, 683), codec.Info.Size);
    }

    [Fact]
    public async Task DescriptionProvidersDescribeTheSentImage()
    {
        // The description must repeat this 40×30 size.
        using var bitmap = new SKBitmap(40, 30);
        bitmap.Erase(SKColors.Red);
        byte[] jpeg = bitmap.Encode(SKEncodedImageFormat.Jpeg, 90).ToArray();

        foreach (IImageDescriptionProvider provider in new IImageDescriptionProvider[] { new OpenAiImageDescriptionProvider(), new GeminiImageDescriptionProvider() })
        {
            string altText = AltTextService.Normalize(await provider.DescribeAsync(Key, "Milyen színű?", jpeg, "jpeg", CancellationToken.None));

            Assert.Contains("40×30", altText);
            Assert.EndsWith(".", altText);
        }
    }

    [Fact]
    public void NormalizeCutsALabelledTwoSentenceReplyToOneSentence()
    {
        // The label prefix and the second sentence are removed, and the dot in 3.5 does not end
        // the sentence.
        Assert.Equal("Egy piros bolygó 3.5 holddal.", AltTextService.Normalize("Alt text: Egy piros bolygó 3.5 holddal. A háttér fekete."));
    }

    [Fact]
    public async Task CallWithoutKeyFailsWith401ThatIsNotRetried()
    {
        ProviderException openAi = await Assert.ThrowsAsync<ProviderException>(() => new OpenAiQuizQuestionProvider().GenerateAsync("", Request, CancellationToken.None));
        ProviderException gemini = await Assert.ThrowsAsync<ProviderException>(() => new GeminiImageProvider().GenerateAsync("", "Egy bolygó", Options, CancellationToken.None));

        foreach (ProviderException ex in new[] { openAi, gemini })
        {
            // An empty key gives 401 from both vendors and must not be marked transient, so it is
            // not retried.
            Assert.Equal(HttpStatusCode.Unauthorized, ex.StatusCode);
            Assert.False(ex.IsTransient);
            Assert.False(string.IsNullOrWhiteSpace(ex.Message));
        }
    }

    [Fact]
    public async Task RateLimitIsRetriedAfterTheServersDelayButUsedUpQuotaIsNot()
    {
        var provider = new OpenAiImageDescriptionProvider();

        ProviderException limited = await Assert.ThrowsAsync<ProviderException>(() => provider.DescribeAsync("rate-limited", "?", [1], "jpeg", CancellationToken.None));
        ProviderException quota = await Assert.ThrowsAsync<ProviderException>(() => provider.DescribeAsync("quota-exhausted", "?", [1], "jpeg", CancellationToken.None));

        Assert.True(limited.IsTransient);
        // The server's Retry-After header of 2 seconds is carried into RetryAfter.
        Assert.Equal(TimeSpan.FromSeconds(2), limited.RetryAfter);
        Assert.Equal(HttpStatusCode.TooManyRequests, quota.StatusCode);
        // Same 429 status, but the insufficient_quota code marks it as not transient.
        Assert.False(quota.IsTransient);
        Assert.Equal("insufficient_quota", quota.ErrorCode);
    }

    [Fact]
    public async Task SafetyBlocksAreRecognisableByTheWindow()
    {
        ProviderException openAi = await Assert.ThrowsAsync<ProviderException>(() => new OpenAiImageProvider().GenerateAsync("safety-blocked", "?", Options, CancellationToken.None));
        ProviderException gemini = await Assert.ThrowsAsync<ProviderException>(() => new GeminiImageProvider().GenerateAsync("safety-blocked", "?", Options, CancellationToken.None));

        // The OpenAI block is recognised by its error code. The Gemini block is recognised by its
        // reason in the code or message.
        Assert.Equal("moderation_blocked", openAi.ErrorCode);
        Assert.False(gemini.IsTransient);
        Assert.Contains("safety policy", (gemini.ErrorCode + " " + gemini.Message).ToLowerInvariant());
    }
}
