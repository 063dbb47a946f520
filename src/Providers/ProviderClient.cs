using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using QuizImageGenerator.Services;

namespace QuizImageGenerator.Providers;

/// <summary>
/// What the providers of one vendor share: posting JSON to the vendor's base URL (the
/// environment setting named by baseUrlSetting replaces the default when set, which is how runs
/// and tests point the program at the stand-in) and turning every failure into a
/// ProviderException.
/// </summary>
internal abstract class ProviderClient(string baseUrlSetting, string defaultBaseUrl)
{
    internal const string MissingImageMessage = "A szolgáltató válasza nem tartalmazott képet.";
    internal const string MissingTextMessage = "A szolgáltató válasza nem tartalmazott szöveget.";

    private static readonly JsonSerializerOptions SerializerOptions = new()
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    private static readonly HttpStatusCode[] TransientStatusCodes =
    [
        HttpStatusCode.RequestTimeout,
        HttpStatusCode.TooManyRequests,
        HttpStatusCode.InternalServerError,
        HttpStatusCode.BadGateway,
        HttpStatusCode.ServiceUnavailable,
        HttpStatusCode.GatewayTimeout
    ];

    // Image calls can take minutes.
    private readonly HttpClient _httpClient = new() { Timeout = TimeSpan.FromMinutes(10) };

    protected abstract void Authorize(HttpRequestMessage request, string apiKey);

    /// <summary>Posts the body as JSON to path under the base URL and returns the reply's root.</summary>
    public async Task<JsonElement> PostAsync(string apiKey, string path, object body, CancellationToken cancellationToken)
    {
        string baseUrl = Environment.GetEnvironmentVariable(baseUrlSetting) is { Length: > 0 } configured
            ? configured
            : defaultBaseUrl;
        using var request = new HttpRequestMessage(HttpMethod.Post, baseUrl.TrimEnd('/') + "/" + path)
        {
            Content = new StringContent(JsonSerializer.Serialize(body, SerializerOptions), Encoding.UTF8, "application/json")
        };
        Authorize(request, apiKey);

        HttpResponseMessage response;
        try
        {
            response = await _httpClient.SendAsync(request, cancellationToken);
        }
        catch (HttpRequestException ex)
        {
            throw new ProviderException("A szolgáltató nem érhető el: " + ex.Message, null, true, null, null, ex);
        }
        // The client's timeout also ends in TaskCanceledException; a cancel by the caller's token
        // passes through as a stop.
        catch (TaskCanceledException ex) when (!cancellationToken.IsCancellationRequested)
        {
            throw new ProviderException("A szolgáltató nem válaszolt időben.", null, true, null, null, ex);
        }

        using (response)
        {
            string text = await response.Content.ReadAsStringAsync(cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                throw CreateError(response, text);
            }

            using JsonDocument document = JsonDocument.Parse(text);
            return document.RootElement.Clone();
        }
    }

    internal static string? GetString(JsonElement element, string name)
    {
        return element.ValueKind == JsonValueKind.Object &&
               element.TryGetProperty(name, out JsonElement value) &&
               value.ValueKind == JsonValueKind.String
            ? value.GetString()
            : null;
    }

    internal static string ToMimeType(string imageFormat) => "image/" + ImageFormatService.NormalizeFormat(imageFormat);

    internal static string FromMimeType(string mimeType)
    {
        return ImageFormatService.NormalizeFormat(mimeType.StartsWith("image/", StringComparison.OrdinalIgnoreCase)
            ? mimeType["image/".Length..]
            : mimeType);
    }

    /// <summary>
    /// Both vendors answer a failure with {"error": {"message", ...}}. OpenAI names the error in
    /// code (or only in type); Gemini's code is the HTTP number and its name is in status.
    /// </summary>
    private static ProviderException CreateError(HttpResponseMessage response, string body)
    {
        string? message = null;
        string? code = null;
        try
        {
            using JsonDocument document = JsonDocument.Parse(body);
            if (document.RootElement.ValueKind == JsonValueKind.Object &&
                document.RootElement.TryGetProperty("error", out JsonElement error))
            {
                message = GetString(error, "message");
                code = GetString(error, "code") ?? GetString(error, "status") ?? GetString(error, "type");
            }
        }
        catch (JsonException)
        {
            // A gateway's HTML error page has no error body; the status line stands in below.
        }

        HttpStatusCode status = response.StatusCode;
        // OpenAI reports used-up credit as a 429 too, and waiting does not help there. Gemini's
        // RESOURCE_EXHAUSTED covers both, so it stays transient.
        bool isTransient = TransientStatusCodes.Contains(status) && code != "insufficient_quota";
        TimeSpan? retryAfter = response.Headers.RetryAfter is { } header
            ? header.Delta ?? header.Date - DateTimeOffset.UtcNow
            : null;
        return new ProviderException(
            string.IsNullOrWhiteSpace(message) ? $"A szolgáltató hibát jelzett: HTTP {(int)status} {response.ReasonPhrase}." : message,
            status,
            isTransient,
            retryAfter,
            code,
            null);
    }
}
