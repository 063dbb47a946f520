using System.IO;
using System.Text.Json;

namespace QuizImageGenerator.Services;

/// <summary>The local API key file: {"openai": "...", "gemini": "..."}.</summary>
public sealed class KeyFileService
{
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };

    /// <summary>keys.json in the same AppData folder as the saved interface language.</summary>
    public static string DefaultPath => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RapidQuizMakerStudio", "keys.json");

    /// <summary>The keys by provider, case-insensitive. A missing or broken file throws.</summary>
    public Dictionary<string, string> Load(string path)
    {
        Dictionary<string, string?>? keys;
        try
        {
            keys = JsonSerializer.Deserialize<Dictionary<string, string?>>(File.ReadAllText(path));
        }
        catch (JsonException exception)
        {
            throw new InvalidDataException("A kulcsfájl formátuma hibás.", exception);
        }

        if (keys is null) throw new InvalidDataException("A kulcsfájl formátuma hibás.");
        return keys.ToDictionary(pair => pair.Key, pair => pair.Value ?? string.Empty, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>Writes one provider's key and keeps the other keys already in the file.</summary>
    public void SaveProvider(string path, string providerKey, string key)
    {
        string? folder = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);

        Dictionary<string, string> keys = File.Exists(path) ? Load(path) : new(StringComparer.OrdinalIgnoreCase);
        keys[providerKey] = key;
        File.WriteAllText(path, JsonSerializer.Serialize(keys, Options));
    }
}
