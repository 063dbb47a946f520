/*
 * Builds the instruction text sent with an image for alt text and reduces the model's reply to one
 * sentence of at most 300 characters ending in punctuation. The patterns are source-generated
 * regexes declared at the end of the class.
 */
using System.Text.RegularExpressions;

namespace QuizImageGenerator.Services;

public static partial class AltTextService
{
    public static string BuildPrompt(string question)
    {
        return
            "Write exactly ONE concise alt-text sentence describing the visible content of this generated quiz image." +
            "\n\nRules:" +
            "\n- Use the same language as the quiz question." +
            "\n- Describe only what is visibly present in the image." +
            "\n- Do not answer the quiz question and do not reveal or infer its correct answer." +
            "\n- Do not identify a person, country, city, event, date or other answer unless that identity is unavoidably visible in the image." +
            "\n- Do not mention missing text, the prompt, the quiz or these instructions." +
            "\n- Use no heading, label, quotation marks or bullet point." +
            "\n- Maximum 25 words." +
            "\n\nQUIZ QUESTION:\n" +
            question;
    }

    /// <summary>
    /// Steps: trim surrounding quotes and backticks, collapse whitespace runs, strip a leading
    /// label, keep up to the first sentence end, cap at 300 characters and add a period if missing.
    /// E.g. "Alt text: A red bus. Parked." becomes "A red bus."; an empty reply stays empty.
    /// </summary>
    public static string Normalize(string value)
    {
        var normalized = WhitespaceRegex()
            .Replace(value.Trim().Trim('"', '\'', '`'), " ");

        normalized = PrefixRegex().Replace(normalized, string.Empty).Trim();

        var firstSentenceEnd = SentenceEndRegex().Match(normalized);
        // Cuts only when text follows the first terminator; a point not followed by whitespace or
        // end, as in 3.5, doesn't end a sentence.
        if (firstSentenceEnd.Success &&
            firstSentenceEnd.Index + firstSentenceEnd.Length < normalized.Length)
        {
            normalized = normalized[..(firstSentenceEnd.Index + firstSentenceEnd.Length)]
                .Trim();
        }

        if (normalized.Length > 300)
        {
            // A cut at 300 may land mid-word; the period check below then adds a full stop.
            normalized = normalized[..300].TrimEnd();
        }

        if (normalized.Length > 0 &&
            normalized[^1] is not '.' and not '!' and not '?')
        {
            normalized += ".";
        }

        return normalized;
    }

    [GeneratedRegex(@"\s+")]
    private static partial Regex WhitespaceRegex();

    [GeneratedRegex(@"^(?:alt[ -]?text|image description|képleírás|kép leírása)\s*:\s*", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)]
    private static partial Regex PrefixRegex();

    [GeneratedRegex(@"[.!?](?=\s|$)")]
    private static partial Regex SentenceEndRegex();
}
