namespace QuizImageGenerator.Services;

// SKELETON: to be written (issue 3).
public sealed class KeyFileService
{
    public static string DefaultPath => throw new NotImplementedException();
    public Dictionary<string, string> Load(string path) => throw new NotImplementedException();
    public void SaveProvider(string path, string providerKey, string key) => throw new NotImplementedException();
}
