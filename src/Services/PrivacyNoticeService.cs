/*
 * Loads the privacy notice text embedded in the assembly for a language. When the resource is
 * missing or cannot be read, it falls back to a short built-in message in the same language.
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace QuizImageGenerator.Services;

public static class PrivacyNoticeService
{
    public static string GetText(string languageCode)
    {
        // Only the exact code "hu" selects Hungarian, so any other value, including "HU", maps to
        // English.
        string normalizedLanguageCode = languageCode == "hu" ? "hu" : "en";
        string resourceName = "QuizImageGenerator.Legal.PrivacyNotice." + normalizedLanguageCode + ".txt";
        try
        {
            using Stream? stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            // A null stream means no embedded resource has that name.
            if (stream is null)
            {
                return MissingNotice(languageCode);
            }

            using var reader = new StreamReader(stream, Encoding.UTF8);
            return reader.ReadToEnd();
        }
        catch (IOException)
        {
            return MissingNotice(languageCode);
        }
    }

    private static string MissingNotice(string languageCode)
    {
        return languageCode == "hu"
            ? "A tájékoztató szövege ebben a kiadásban nem tölthető be. Kérjük, írjon a privacy@quizstudio.example címre."
            : "The privacy notice could not be loaded in this release. Please contact privacy@quizstudio.example.";
    }
}
