using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using SkiaSharp;

namespace AiStandIn;

/// <summary>The stand-in's HTTP server (see Program.cs); Start(0) picks a free port.</summary>
public sealed class AiStandInServer : IDisposable
{
    private readonly HttpListener _listener = new();

    private AiStandInServer(int port)
    {
        BaseUrl = $"http://localhost:{port}/";
        _listener.Prefixes.Add(BaseUrl);
        _listener.Start();
        _ = ServeAsync();
    }

    public string BaseUrl { get; }
    public string OpenAiBaseUrl => BaseUrl + "openai/v1";
    public string GeminiBaseUrl => BaseUrl + "gemini/v1beta";

    public static AiStandInServer Start(int port = 0) => new(port == 0 ? FindFreePort() : port);

    public void Dispose() => _listener.Close();

    private static int FindFreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private async Task ServeAsync()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception ex) when (ex is HttpListenerException or ObjectDisposedException)
            {
                return;
            }

            _ = Task.Run(() => AnswerAsync(context));
        }
    }

    private static async Task AnswerAsync(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        string path = request.Url!.AbsolutePath;
        bool openAi = path.StartsWith("/openai/v1/", StringComparison.Ordinal);
        string key = openAi
            ? (request.Headers["Authorization"] ?? string.Empty).Replace("Bearer", string.Empty).Trim()
            : (request.Headers["x-goog-api-key"] ?? string.Empty).Trim();

        (int status, object reply) answer;
        try
        {
            JsonNode body = (await JsonNode.ParseAsync(request.InputStream))!;
            // Any non-empty key is accepted, and only the fixed keys below change the answer. The
            // real services reject a key they do not know.
            answer = key switch
            {
                "" => Error(openAi, 401, openAi ? "invalid_api_key" : "UNAUTHENTICATED", "No API key was sent."),
                "rate-limited" => Error(openAi, 429, openAi ? "rate_limit_exceeded" : "RESOURCE_EXHAUSTED", "Rate limit reached, try again later."),
                "quota-exhausted" => Error(openAi, 429, openAi ? "insufficient_quota" : "RESOURCE_EXHAUSTED", "You exceeded your current quota, please check your plan and billing details."),
                "safety-blocked" when openAi => Error(openAi, 400, "moderation_blocked", "Your request was rejected by the safety system."),
                "safety-blocked" => (200, new { promptFeedback = new { blockReason = "SAFETY" } }),
                _ => (openAi ? AnswerOpenAi(path, body) : AnswerGemini(path, body)) is { } reply
                    ? (200, reply)
                    : Error(openAi, 404, openAi ? "unknown_url" : "NOT_FOUND", "The stand-in does not serve " + path)
            };
        }
        catch (Exception ex)
        {
            answer = Error(openAi, 400, openAi ? "invalid_request_error" : "INVALID_ARGUMENT", ex.Message);
        }

        if (key == "rate-limited")
        {
            context.Response.AddHeader("Retry-After", "2");
        }

        context.Response.StatusCode = answer.status;
        context.Response.ContentType = "application/json";
        await context.Response.OutputStream.WriteAsync(JsonSerializer.SerializeToUtf8Bytes(answer.reply));
        context.Response.Close();
    }

    private static (int, object) Error(bool openAi, int status, string code, string message)
    {
        return (status, openAi
            ? new { error = new { message, type = "invalid_request_error", param = (string?)null, code } }
            : new { error = new { code = status, message, status = code } });
    }

    private static object? AnswerOpenAi(string path, JsonNode body)
    {
        if (path.EndsWith("/images/generations", StringComparison.Ordinal))
        {
            string[] size = ((string?)body["size"] ?? "1024x1024").Split('x');
            string format = (string?)body["output_format"] ?? "png";
            byte[] image = CreateImage(int.Parse(size[0]), int.Parse(size[1]), format, (string)body["prompt"]!);
            return new { created = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), data = new[] { new { b64_json = Convert.ToBase64String(image) } }, output_format = format };
        }

        if (!path.EndsWith("/chat/completions", StringComparison.Ordinal))
        {
            return null;
        }

        JsonNode content = body["messages"]![0]!["content"]!;
        // The quiz asks for structured output; the description sends the image as a data URL.
        string text = body["response_format"] is not null
            ? CreateQuiz((string)content!)
            : DescribeImage(((string)content.AsArray().First(part => (string?)part!["type"] == "image_url")!["image_url"]!["url"]!).Split(',')[1]);
        return new
        {
            id = "chatcmpl-standin",
            @object = "chat.completion",
            created = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
            model = (string?)body["model"],
            choices = new[] { new { index = 0, message = new { role = "assistant", content = text }, finish_reason = "stop" } }
        };
    }

    private static object? AnswerGemini(string path, JsonNode body)
    {
        if (!path.EndsWith(":generateContent", StringComparison.Ordinal))
        {
            return null;
        }

        JsonArray parts = body["contents"]![0]!["parts"]!.AsArray();
        string prompt = parts.Select(part => (string?)part!["text"]).FirstOrDefault(text => text is not null) ?? string.Empty;
        JsonNode? config = body["generationConfig"];
        object part;
        if (config?["responseModalities"]?.AsArray().Any(modality => (string?)modality == "IMAGE") == true)
        {
            string[] ratio = ((string?)config["imageConfig"]?["aspectRatio"] ?? "1:1").Split(':');
            int longSide = (string?)config["imageConfig"]?["imageSize"] switch { "2K" => 2048, "4K" => 4096, _ => 1024 };
            double wide = double.Parse(ratio[0]), high = double.Parse(ratio[1]);
            int width = wide >= high ? longSide : (int)Math.Round(longSide * wide / high);
            int height = wide >= high ? (int)Math.Round(longSide * high / wide) : longSide;
            part = new { inlineData = new { mimeType = "image/jpeg", data = Convert.ToBase64String(CreateImage(width, height, "jpeg", prompt)) } };
        }
        else if ((string?)config?["responseMimeType"] == "application/json")
        {
            part = new { text = CreateQuiz(prompt) };
        }
        else
        {
            part = new { text = DescribeImage((string)parts.First(item => item!["inlineData"] is not null)!["inlineData"]!["data"]!) };
        }

        // Every reply here has exactly one part and finishReason STOP. The real API can also send
        // thought parts or other finish reasons.
        return new { candidates = new[] { new { content = new { role = "model", parts = new[] { part } }, finishReason = "STOP" } } };
    }

    private static byte[] CreateImage(int width, int height, string format, string prompt)
    {
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(prompt));
        using var bitmap = new SKBitmap(width, height);
        bitmap.Erase(new SKColor(hash[0], hash[1], hash[2]));
        SKEncodedImageFormat encoding = format switch
        {
            "jpeg" => SKEncodedImageFormat.Jpeg,
            "webp" => SKEncodedImageFormat.Webp,
            _ => SKEncodedImageFormat.Png
        };
        using SKData data = bitmap.Encode(encoding, 90);
        return data.ToArray();
    }

    private static string CreateQuiz(string prompt)
    {
        int count = int.Parse(Regex.Match(prompt, @"Create exactly (\d+)").Groups[1].Value);
        string topic = Regex.Match(prompt, @"TOPIC: (.*)").Groups[1].Value.Trim();
        Match position = Regex.Match(prompt, @"QUESTION POSITION: (\d+)");
        string Question(int number) => $"Question {number} about {topic}?";
        // Without a position (a regenerated question), the first number not already in the prompt.
        int first = position.Success ? int.Parse(position.Groups[1].Value)
            : Enumerable.Range(1, int.MaxValue).First(number => !prompt.Contains(Question(number)));
        var questions = Enumerable.Range(first, count).Select(number => new
        {
            q = Question(number),
            options = Enumerable.Range(1, 4).Select(option => $"Answer {option} to question {number}").ToArray(),
            correct = number % 4,
            explanation = $"Answer {number % 4 + 1} is correct."
        });
        return JsonSerializer.Serialize(new { questions });
    }

    private static string DescribeImage(string base64)
    {
        using SKBitmap bitmap = SKBitmap.Decode(Convert.FromBase64String(base64))
            ?? throw new InvalidDataException("The sent image can't be decoded.");
        SKColor[] pixels = bitmap.Pixels;
        string Average(Func<SKColor, byte> channel) => ((int)pixels.Average(pixel => channel(pixel))).ToString("X2");
        return $"A {bitmap.Width}×{bitmap.Height} picture filled with the colour #{Average(p => p.Red)}{Average(p => p.Green)}{Average(p => p.Blue)}.";
    }
}
