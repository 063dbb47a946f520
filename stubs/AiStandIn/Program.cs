// AiStandIn: a plain stand-in for the OpenAI and Gemini services, so the program and its tests run
// on a machine without them. It listens on localhost (loopback only) and answers exactly the
// requests the program's six providers send: images/generations and chat/completions under
// /openai/v1, models/{model}:generateContent under /gemini/v1beta. Every answer is computed from
// the request: an image of the requested size and format (Gemini: JPEG from aspectRatio and
// imageSize) filled with a colour from the prompt's hash; the requested number of questions built
// from the prompt's TOPIC and QUESTION POSITION lines (without a position, from the first number
// whose question the prompt does not list yet); an alt text sentence naming the sent image's size
// and average colour. A missing API key gets 401 in the vendor's error shape.
//
// Test hooks, chosen by the API key: "rate-limited" gets 429 with Retry-After: 2,
// "quota-exhausted" a 429 for used-up credit, "safety-blocked" the vendor's safety block.
//
// Run: dotnet run --project stubs/AiStandIn [port]   (port 8765 by default), then set the two
// printed settings in the environment of the program.

using AiStandIn;

int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
using AiStandInServer server = AiStandInServer.Start(port);
Console.WriteLine($"OPENAI_BASE_URL={server.OpenAiBaseUrl}");
Console.WriteLine($"GEMINI_BASE_URL={server.GeminiBaseUrl}");
Console.WriteLine("Ctrl+C stops the stand-in.");

var stopped = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) =>
{
    e.Cancel = true;
    stopped.TrySetResult();
};
await stopped.Task;
