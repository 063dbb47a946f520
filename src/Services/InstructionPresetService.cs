namespace QuizImageGenerator.Services;

// SKELETON: to be written (issue 3).
public sealed record InstructionPreset(string Key, string DisplayName, string Instructions);

public static class InstructionPresetService
{
    public static IReadOnlyList<InstructionPreset> Presets => throw new NotImplementedException();
    public static InstructionPreset? Find(string key) => throw new NotImplementedException();
}
