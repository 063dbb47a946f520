using System.Net;

namespace QuizImageGenerator.Providers;

/// <summary>
/// A failed provider call. IsTransient marks failures worth retrying; RetryAfter is the wait the
/// service asked for; ErrorCode is the service's own error code or status.
/// </summary>
public sealed class ProviderException : Exception
{
    public ProviderException(string message)
        : base(message)
    {
    }

    public ProviderException(
        string message,
        HttpStatusCode? statusCode,
        bool isTransient,
        TimeSpan? retryAfter,
        string? errorCode,
        Exception? innerException)
        : base(message, innerException)
    {
        StatusCode = statusCode;
        IsTransient = isTransient;
        RetryAfter = retryAfter;
        ErrorCode = errorCode;
    }

    public HttpStatusCode? StatusCode { get; }
    public bool IsTransient { get; }
    public TimeSpan? RetryAfter { get; }
    public string? ErrorCode { get; }
}
