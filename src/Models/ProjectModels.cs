namespace QuizImageGenerator.Models;

/// <summary>
/// A Studio project file. ProjectFileService writes it as camelCase JSON and accepts only
/// SchemaVersion 1.
/// </summary>
public sealed class QuizProjectDocument
{
    public int SchemaVersion { get; set; } = 1;
    public string Title { get; set; } = string.Empty;
    public string Topic { get; set; } = string.Empty;
    public string Language { get; set; } = string.Empty;
    public string Difficulty { get; set; } = string.Empty;
    public string TargetAudience { get; set; } = string.Empty;
    public bool IncludeExplanations { get; set; }
    public string AdditionalInstructions { get; set; } = string.Empty;
    public int RequestedQuestionCount { get; set; }
    public List<QuizQuestionDocument> Questions { get; set; } = new();
}

public sealed class QuizQuestionDocument
{
    /// <summary>
    /// A new question gets a fresh Id. A loaded file keeps its stored Id, because the setter runs
    /// after construction.
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();
    public string Question { get; set; } = string.Empty;
    public List<string> Options { get; set; } = new();
    /// <summary>
    /// Zero-based index into Options. The round-trip test stores 0 for the first option.
    /// </summary>
    public int Correct { get; set; }
    public string Explanation { get; set; } = string.Empty;
    public string ReviewStatus { get; set; } = "Ellenőrizetlen";
    public string ImageFullPath { get; set; } = string.Empty;
    public string ImageFileName { get; set; } = string.Empty;
    public string ImageUrl { get; set; } = string.Empty;
    public string AltText { get; set; } = string.Empty;
}
