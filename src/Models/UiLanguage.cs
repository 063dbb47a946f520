namespace QuizImageGenerator.Models;

/// <summary>An interface language: its two-letter code and its name in that language.</summary>
public sealed record UiLanguage(string Code, string NativeName);
