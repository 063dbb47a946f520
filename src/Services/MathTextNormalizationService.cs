namespace QuizImageGenerator.Services;

// SKELETON: to be written (issue 3).
public static class MathTextNormalizationService
{
    public static string NormalizeGeneratedText(string? value) => throw new NotImplementedException();
}
