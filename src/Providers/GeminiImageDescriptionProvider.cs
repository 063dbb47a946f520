namespace QuizImageGenerator.Providers;

// SKELETON: to be written (issue 4).
public sealed class GeminiImageDescriptionProvider : IImageDescriptionProvider
{
    public string ModelDescription => throw new NotImplementedException();
    public Task<string> DescribeAsync(string apiKey, string question, byte[] imageData, string imageFormat, CancellationToken cancellationToken) => throw new NotImplementedException();
}
