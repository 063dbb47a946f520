namespace QuizImageGenerator.Services;

/// <summary>An image style: DisplayName is the Hungarian catalog text the window shows.</summary>
public sealed record InstructionPreset(string Key, string DisplayName, string Instructions);

/// <summary>
/// The image instruction styles in display order. Every style but "custom" is an English prompt
/// holding the {question} placeholder; "custom" stands for the user's own text and has none.
/// </summary>
public static class InstructionPresetService
{
    /// <summary>
    /// Appended to every built-in style: the no-text rule, then the question after a blank line.
    /// {question} stays literal for the caller to fill in.
    /// </summary>
    private const string Rules =
        " Do not put any text, letters, numbers or labels in the image, and do not show or hint at the answer." +
        "\n\nQuiz question: {question}";

    /// <summary>
    /// The window shows the styles in list order. Find compares keys case-insensitively, so keys
    /// differing only in case would hide the later one.
    /// </summary>
    public static IReadOnlyList<InstructionPreset> Presets { get; } =
    [
        new("clipart", "Színes 2D clip-art",
            "Create a colourful flat 2D clip-art illustration with clean outlines and a plain background that fits this quiz question." + Rules),
        new("photo-scene", "Fotorealisztikus jelenet",
            "Create a photorealistic scene with natural light and a believable setting that fits this quiz question." + Rules),
        new("photo-studio", "Fotorealisztikus stúdiókép",
            "Create a photorealistic studio photograph of the main subject on a neutral backdrop with soft studio lighting, fitting this quiz question." + Rules),
        new("textbook", "Tankönyvi digitális illusztráció",
            "Create a clear digital textbook illustration, accurate and easy to read, that fits this quiz question." + Rules),
        new("flat-vector", "Minimalista flat vector",
            "Create a minimalist flat vector illustration with a few simple shapes and a limited colour palette that fits this quiz question." + Rules),
        new("historical", "Történelmi rekonstrukció",
            "Create a historically faithful reconstruction of the period, place, clothing and objects that fit this quiz question." + Rules),
        new("engraving", "Vintage metszet",
            "Create a vintage engraving-style illustration with fine line hatching in monochrome ink that fits this quiz question." + Rules),
        new("render3d", "3D oktatási render",
            "Create a clean educational 3D render with soft lighting and clear forms that fits this quiz question." + Rules),
        new("custom", "Egyéni instrukció", string.Empty)
    ];

    /// <summary>
    /// Returns null for an unknown key. "custom" is found, but its Instructions are empty and hold
    /// no placeholder.
    /// </summary>
    public static InstructionPreset? Find(string key)
    {
        return Presets.FirstOrDefault(preset => string.Equals(preset.Key, key, StringComparison.OrdinalIgnoreCase));
    }
}
