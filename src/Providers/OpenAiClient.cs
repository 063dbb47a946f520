using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;

namespace QuizImageGenerator.Providers;

/// <summary>The OpenAI API (bearer key) and its chat/completions call.</summary>
internal sealed class OpenAiClient() : ProviderClient("OPENAI_BASE_URL", "https://api.openai.com/v1")
{
    protected override void Authorize(HttpRequestMessage request, string apiKey)
    {
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", apiKey);
    }

    /// <summary>
    /// Sends content (a string or an array of content parts) as one user message and returns the
    /// reply text; responseFormat, when given, asks for structured output.
    /// </summary>
    public async Task<string> ChatAsync(string apiKey, string model, object content, object? responseFormat, CancellationToken cancellationToken)
    {
        JsonElement reply = await PostAsync(
            apiKey,
            "chat/completions",
            new
            {
                model,
                messages = new[] { new { role = "user", content } },
                response_format = responseFormat
            },
            cancellationToken);

        JsonElement message = reply.GetProperty("choices")[0].GetProperty("message");
        // With structured output the model's safety refusal comes in its own field instead of
        // the content.
        if (GetString(message, "refusal") is { Length: > 0 } refusal)
        {
            throw new ProviderException(
                "A modell biztonsági okból elutasította a kérést (content policy): " + refusal,
                null,
                false,
                null,
                "refusal",
                null);
        }

        return GetString(message, "content") is { Length: > 0 } text
            ? text
            : throw new ProviderException(MissingTextMessage);
    }
}
