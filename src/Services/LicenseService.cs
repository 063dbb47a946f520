using System.IO;
using System.Reflection;
using System.Text;

namespace QuizImageGenerator.Services;

/// <summary>The user agreement; its official text is Hungarian only.</summary>
public static class LicenseService
{
    private const string ResourceName = "QuizImageGenerator.Legal.License.hu.txt";
    private const string MissingText =
        "A felhasználói szerződés szövege ebben a kiadásban nem tölthető be. Kérjük, írjon a privacy@quizstudio.example címre.";

    public static string GetText()
    {
        try
        {
            using Stream? stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName);
            // A resource left out of the build gives the fallback text instead of an exception.
            if (stream is null) return MissingText;

            using var reader = new StreamReader(stream, Encoding.UTF8);
            return reader.ReadToEnd();
        }
        catch (IOException)
        {
            // Only IOException is caught; other failures still propagate.
            return MissingText;
        }
    }
}
