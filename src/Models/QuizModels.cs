/*
 * Holds an editable quiz question with four answer options, review status and image details, and
 * raises property-change notifications so bound views update. Every setter goes through SetField,
 * which stores a value and notifies only when it differs. ImageFullPath also notifies ImageStatus,
 * a value worked out from the file on disk. QuizQuestionPreviewItem is a flat immutable row of
 * number, status, question text and image status.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

namespace QuizImageGenerator.Models;

public sealed class QuizQuestion : INotifyPropertyChanged
{
    public Guid Id { get; init; } = Guid.NewGuid();

    private int _number;
    public int Number
    {
        get => _number;
        set => SetField(ref _number, value);
    }

    private string _question = string.Empty;
    public string Question
    {
        get => _question;
        set => SetField(ref _question, value);
    }

    private string _optionA = string.Empty;
    public string OptionA
    {
        get => _optionA;
        set => SetField(ref _optionA, value);
    }

    private string _optionB = string.Empty;
    public string OptionB
    {
        get => _optionB;
        set => SetField(ref _optionB, value);
    }

    private string _optionC = string.Empty;
    public string OptionC
    {
        get => _optionC;
        set => SetField(ref _optionC, value);
    }

    private string _optionD = string.Empty;
    public string OptionD
    {
        get => _optionD;
        set => SetField(ref _optionD, value);
    }

    private int _correctIndex;
    public int CorrectIndex
    {
        get => _correctIndex;
        // Out-of-range indexes are clamped before storing, so setting 5 stores 3 and setting -1
        // stores 0; the notification compares the clamped value.
        set => SetField(ref _correctIndex, Math.Clamp(value, 0, 3));
    }

    private string _explanation = string.Empty;
    public string Explanation
    {
        get => _explanation;
        set => SetField(ref _explanation, value);
    }

    /// <summary>
    /// New questions start with this fixed status label until something assigns another.
    /// </summary>
    private string _reviewStatus = "Ellenőrizetlen";
    public string ReviewStatus
    {
        get => _reviewStatus;
        set => SetField(ref _reviewStatus, value);
    }

    private string _imageFullPath = string.Empty;
    public string ImageFullPath
    {
        get => _imageFullPath;
        set
        {
            // ImageStatus has no backing field, so its change must be raised here; it is raised
            // only when the path actually changed.
            if (SetField(ref _imageFullPath, value))
            {
                OnPropertyChanged(nameof(ImageStatus));
            }
        }
    }

    private string _imageFileName = string.Empty;
    public string ImageFileName
    {
        get => _imageFileName;
        set => SetField(ref _imageFileName, value);
    }

    private string _imageUrl = string.Empty;
    public string ImageUrl
    {
        get => _imageUrl;
        set => SetField(ref _imageUrl, value);
    }

    private string _altText = string.Empty;
    public string AltText
    {
        get => _altText;
        set => SetField(ref _altText, value);
    }

    /// <summary>
    /// Recomputed on every read by checking the file system, so a file created or deleted later
    /// raises no event by itself.
    /// </summary>
    public string ImageStatus => !string.IsNullOrWhiteSpace(ImageFullPath) && File.Exists(ImageFullPath)
        ? "Kész"
        : "Nincs";

    public IReadOnlyList<string> GetOptions() => [OptionA, OptionB, OptionC, OptionD];

    /// <summary>
    /// Fewer than four entries leave the remaining options blank, and entries past the fourth are
    /// ignored; each option raises its own notification only if its text changed.
    /// </summary>
    public void SetOptions(IReadOnlyList<string> options)
    {
        OptionA = options.Count > 0 ? options[0] : string.Empty;
        OptionB = options.Count > 1 ? options[1] : string.Empty;
        OptionC = options.Count > 2 ? options[2] : string.Empty;
        OptionD = options.Count > 3 ? options[3] : string.Empty;
    }

    /// <summary>
    /// Lets callers announce a new ImageStatus after the image file changed on disk without the
    /// path changing.
    /// </summary>
    public void RefreshImageStatus() => OnPropertyChanged(nameof(ImageStatus));

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Returns whether the value changed, which lets a setter chain extra notifications.
    /// CallerMemberName fills in the calling property's name, such as CorrectIndex.
    /// </summary>
    private bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (Equals(field, value))
        {
            return false;
        }

        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}

public sealed record QuizQuestionPreviewItem(
    int Number,
    string Status,
    string Question,
    string ImageStatus);
