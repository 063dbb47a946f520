using System.Globalization;
using System.IO;

namespace QuizImageGenerator.Services;

/// <summary>
/// Builds image file names from a pattern such as "quiz_###": the one run of '#' is the zero-padded
/// counter, as wide as the number of '#' characters.
/// </summary>
public static class FileNameService
{
    public static bool TryGetPatternInfo(string pattern, out int counterIndex, out int counterWidth, out string warning)
    {
        counterIndex = pattern.IndexOf('#');
        counterWidth = 0;
        warning = string.Empty;
        if (counterIndex < 0)
        {
            warning = "A fájlnévmintának tartalmaznia kell # karaktereket a sorszám helyén.";
            return false;
        }

        // Measures the first run of '#'. For "quiz_###" the index is 5 and the width 3.
        while (counterIndex + counterWidth < pattern.Length && pattern[counterIndex + counterWidth] == '#')
        {
            counterWidth++;
        }

        // A second run after a gap, as in "a#b#", is refused because only one counter can be
        // filled in.
        if (pattern.IndexOf('#', counterIndex + counterWidth) >= 0)
        {
            warning = "A fájlnévminta csak egy összefüggő # sorozatot tartalmazhat.";
            return false;
        }

        // Only the pattern is checked here; the extension appended later is not.
        if (pattern.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            warning = "A fájlnévminta a fájlnevekben nem megengedett karaktert tartalmaz.";
            return false;
        }

        return true;
    }

    /// <summary>"quiz_###", 0 and ".jpg" give "quiz_000.jpg".</summary>
    public static bool TryBuildFileName(string pattern, int number, string extension, out string fileName, out string error)
    {
        fileName = string.Empty;
        if (!TryGetPatternInfo(pattern, out int counterIndex, out int counterWidth, out error))
        {
            return false;
        }

        string counter = number.ToString(CultureInfo.InvariantCulture).PadLeft(counterWidth, '0');
        // PadLeft never truncates. With "quiz_###", 1000 gives four digits and is refused instead
        // of being cut.
        if (counter.Length > counterWidth)
        {
            error = "A sorszám nem fér el a fájlnévminta # karakterein. Használjon több # karaktert.";
            return false;
        }

        fileName = pattern[..counterIndex] + counter + pattern[(counterIndex + counterWidth)..] + extension;
        return true;
    }
}
