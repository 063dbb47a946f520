using System.Text.RegularExpressions;

namespace QuizImageGenerator.Services;

/// <summary>
/// Turns the LaTeX that the quiz prompt forbids but models still emit into the plain Unicode text
/// the prompt asks for. Text without LaTeX passes unchanged.
/// </summary>
public static partial class MathTextNormalizationService
{
    private static readonly Dictionary<string, string> Symbols = new()
    {
        ["times"] = "×", ["div"] = "÷", ["cdot"] = "·",
        ["le"] = "≤", ["leq"] = "≤", ["ge"] = "≥", ["geq"] = "≥",
        ["ne"] = "≠", ["neq"] = "≠", ["approx"] = "≈", ["pi"] = "π"
    };

    private const string Superscripts = "⁰¹²³⁴⁵⁶⁷⁸⁹";

    public static string NormalizeGeneratedText(string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) return string.Empty;

        string text = DisplayMathRegex().Replace(value, "$1");
        text = InlineMathRegex().Replace(text, "$1");
        text = BracketMathRegex().Replace(text, match =>
            match.Groups["math"].Value.IndexOfAny(['\\', '^', '_', '{', '}']) >= 0 ? match.Groups["math"].Value : match.Value);

        // Innermost groups first, so nested commands such as \frac{\sqrt{2}}{2} unwind in turns.
        string previous;
        do
        {
            previous = text;
            text = TextRegex().Replace(text, "$1");
            text = SqrtRegex().Replace(text, match => "√" + Group(match.Groups[1].Value));
            text = FracRegex().Replace(text, match => Group(match.Groups[1].Value) + "/" + Group(match.Groups[2].Value));
        }
        while (text != previous);

        text = SymbolRegex().Replace(text, match => Symbols[match.Groups[1].Value]);
        text = PowerRegex().Replace(text, match => string.Concat(match.Groups["digits"].Value.Select(
            c => c == '-' ? '⁻' : Superscripts[c - '0'])));
        return text.Trim();
    }

    /// <summary>A compound part keeps its meaning after \frac or \sqrt only in parentheses.</summary>
    private static string Group(string part) =>
        part.IndexOfAny([' ', '+', '-', '×', '÷', '/']) >= 0 ? "(" + part + ")" : part;

    [GeneratedRegex(@"\$\$(.+?)\$\$", RegexOptions.Singleline)]
    private static partial Regex DisplayMathRegex();

    /// <summary>
    /// A single-dollar pair counts as math only when the text inside does not start or end with a
    /// space and neither $ is glued to a letter, digit or another $ on its outer side, so prices
    /// such as "$5 and $10" and shell variables such as "$HOME/$USER" are left alone.
    /// </summary>
    [GeneratedRegex(@"(?<![\p{L}\p{N}$])\$(?=\S)(.+?)(?<=\S)\$(?![\p{L}\p{N}$])")]
    private static partial Regex InlineMathRegex();

    /// <summary>\(…\) and \[…\] are unwrapped only when they hold LaTeX, not a shell's \( … \).</summary>
    [GeneratedRegex(@"\\(?:\((?<math>.+?)\\\)|\[(?<math>.+?)\\\])", RegexOptions.Singleline)]
    private static partial Regex BracketMathRegex();

    [GeneratedRegex(@"\\(?:text|mathrm)\{([^{}]*)\}")]
    private static partial Regex TextRegex();

    [GeneratedRegex(@"\\sqrt\{([^{}]*)\}")]
    private static partial Regex SqrtRegex();

    [GeneratedRegex(@"\\[dt]?frac\{([^{}]*)\}\{([^{}]*)\}")]
    private static partial Regex FracRegex();

    [GeneratedRegex(@"\\(times|div|cdot|leq?|geq?|neq?|approx|pi)(?![A-Za-z])")]
    private static partial Regex SymbolRegex();

    [GeneratedRegex(@"\^(?:\{(?<digits>-?\d+)\}|(?<digits>\d+))")]
    private static partial Regex PowerRegex();
}
