using System.Net.Http;
using System.Text.Json;
using QuizImageGenerator.Models;

namespace QuizImageGenerator.Providers;

/// <summary>The Gemini API (x-goog-api-key) and its models/{model}:generateContent call.</summary>
internal sealed class GeminiClient() : ProviderClient("GEMINI_BASE_URL", "https://generativelanguage.googleapis.com/v1beta")
{
    /// <summary>
    /// Finish reasons that mean a safety filter withheld the reply. Any other reason, such as STOP,
    /// goes on to normal reply handling.
    /// </summary>
    private static readonly string[] SafetyFinishReasons = ["SAFETY", "IMAGE_SAFETY", "PROHIBITED_CONTENT", "IMAGE_PROHIBITED_CONTENT"];

    protected override void Authorize(HttpRequestMessage request, string apiKey)
    {
        request.Headers.Add("x-goog-api-key", apiKey);
    }

    public async Task<string> GenerateTextAsync(string apiKey, string model, object[] parts, object? generationConfig, CancellationToken cancellationToken)
    {
        IEnumerable<JsonElement> replyParts = await GenerateAsync(apiKey, model, parts, generationConfig, cancellationToken);
        // All text parts are joined in order. An empty result throws instead of returning an empty
        // answer.
        string text = string.Concat(replyParts.Select(part => GetString(part, "text")));
        return text.Length > 0 ? text : throw new ProviderException(MissingTextMessage);
    }

    public async Task<GeneratedImage> GenerateImageAsync(string apiKey, string model, string prompt, object generationConfig, CancellationToken cancellationToken)
    {
        IEnumerable<JsonElement> replyParts = await GenerateAsync(apiKey, model, [new { text = prompt }], generationConfig, cancellationToken);
        foreach (JsonElement part in replyParts)
        {
            // The first part that carries inline data is taken as the image, and any parts before
            // it are skipped.
            if (part.TryGetProperty("inlineData", out JsonElement inlineData) &&
                GetString(inlineData, "data") is { } data)
            {
                return new GeneratedImage(Convert.FromBase64String(data), FromMimeType(GetString(inlineData, "mimeType") ?? "png"));
            }
        }

        throw new ProviderException(MissingImageMessage);
    }

    /// <summary>
    /// Returns the answer's parts without the model's thought parts (thinking image models send
    /// draft images there). A blocked prompt or a safety finish reason throws.
    /// </summary>
    private async Task<IEnumerable<JsonElement>> GenerateAsync(string apiKey, string model, object[] parts, object? generationConfig, CancellationToken cancellationToken)
    {
        JsonElement reply = await PostAsync(
            apiKey,
            $"models/{model}:generateContent",
            new
            {
                contents = new[] { new { role = "user", parts } },
                generationConfig
            },
            cancellationToken);

        // With no candidates this stays a default JsonElement, which the object check below turns
        // into an empty part list.
        JsonElement candidate = reply.TryGetProperty("candidates", out JsonElement candidates) && candidates.GetArrayLength() > 0
            ? candidates[0]
            : default;
        string? finishReason = GetString(candidate, "finishReason");
        string? blockReason = reply.TryGetProperty("promptFeedback", out JsonElement feedback)
            ? GetString(feedback, "blockReason")
            : null;
        // A prompt block takes precedence over the finish reason. Either way the failure is not
        // transient and carries the reason as its error code.
        string? safetyReason = blockReason ?? (SafetyFinishReasons.Contains(finishReason) ? finishReason : null);
        if (safetyReason is not null)
        {
            throw new ProviderException(
                $"A Gemini biztonsági szűrője blokkolta a kérést (Gemini safety policy: {safetyReason}).",
                null,
                false,
                null,
                safetyReason,
                null);
        }

        // A reply without content or parts gives no parts, so each caller throws its own
        // missing-text or missing-image error.
        if (candidate.ValueKind != JsonValueKind.Object ||
            !candidate.TryGetProperty("content", out JsonElement content) ||
            !content.TryGetProperty("parts", out JsonElement replyParts))
        {
            return [];
        }

        // Thought parts are dropped, so a draft image is never returned as the result.
        return replyParts.EnumerateArray()
            .Where(part => !(part.TryGetProperty("thought", out JsonElement thought) && thought.ValueKind == JsonValueKind.True))
            .ToList();
    }
}
