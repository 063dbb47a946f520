namespace QuizImageGenerator.Services;

// SKELETON: to be written (issue 3).
public static class LicenseService
{
    public static string GetText() => throw new NotImplementedException();
}
