namespace QuizImageGenerator.Services;

// SKELETON: to be written (issue 3).
public static class FileNameService
{
    public static bool TryGetPatternInfo(string pattern, out int counterIndex, out int counterWidth, out string warning) => throw new NotImplementedException();
    public static bool TryBuildFileName(string pattern, int number, string extension, out string fileName, out string error) => throw new NotImplementedException();
}
