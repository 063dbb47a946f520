using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QuizImageGenerator.Models;

/// <summary>
/// One row of the image generation list: the target file, its question and the progress of its
/// generation.
/// </summary>
public sealed class GenerationItem : INotifyPropertyChanged
{
    /// <summary>
    /// Each setter goes through SetField, so PropertyChanged fires only when a value really
    /// changes.
    /// </summary>
    private int _number;
    public int Number
    {
        get => _number;
        set => SetField(ref _number, value);
    }

    private string _fileName = string.Empty;
    public string FileName
    {
        get => _fileName;
        set => SetField(ref _fileName, value);
    }

    private string _fullPath = string.Empty;
    public string FullPath
    {
        get => _fullPath;
        set => SetField(ref _fullPath, value);
    }

    private string _question = string.Empty;
    public string Question
    {
        get => _question;
        set => SetField(ref _question, value);
    }

    /// <summary>
    /// Every new row starts as waiting. The status is display text with an icon, not a code.
    /// </summary>
    private string _status = "⏳ Várakozik";
    public string Status
    {
        get => _status;
        set => SetField(ref _status, value);
    }

    private string _errorMessage = string.Empty;
    public string ErrorMessage
    {
        get => _errorMessage;
        set => SetField(ref _errorMessage, value);
    }

    private int _attempts;
    public int Attempts
    {
        get => _attempts;
        set => SetField(ref _attempts, value);
    }

    private bool _imageGenerated;
    public bool ImageGenerated
    {
        get => _imageGenerated;
        set => SetField(ref _imageGenerated, value);
    }

    private string _altText = string.Empty;
    public string AltText
    {
        get => _altText;
        set => SetField(ref _altText, value);
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Returns whether the value changed. A repeated assignment raises no event. CallerMemberName
    /// supplies the calling property's name for the event.
    /// </summary>
    private bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (Equals(field, value))
        {
            return false;
        }

        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        return true;
    }
}
