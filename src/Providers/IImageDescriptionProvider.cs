/*
 * Contract for a service that turns an image and its quiz question into a text description, using
 * a caller-supplied API key.
 */
namespace QuizImageGenerator.Providers;

public interface IImageDescriptionProvider
{
    string ModelDescription { get; }
    Task<string> DescribeAsync(string apiKey, string question, byte[] imageData, string imageFormat, CancellationToken cancellationToken);
}
