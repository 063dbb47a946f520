namespace QuizImageGenerator.Services;

// SKELETON: to be written (issue 3).
public static class ImageFormatService
{
    public static string NormalizeFormat(string formatOrExtension) => throw new NotImplementedException();
    public static string DetectFormat(byte[] data) => throw new NotImplementedException();
    public static byte[] ConvertIfNeeded(byte[] data, string sourceFormat, string targetFormat) => throw new NotImplementedException();
    public static byte[] PrepareForAnalysis(byte[] data) => throw new NotImplementedException();
}
