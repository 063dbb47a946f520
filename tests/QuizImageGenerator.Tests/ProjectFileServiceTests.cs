using QuizImageGenerator.Services;

namespace QuizImageGenerator.Tests;

public sealed class ProjectFileServiceTests : IDisposable
{
    /// <summary>
    /// xUnit builds the class once per test, so each test gets its own temp folder, and Dispose
    /// deletes it recursively.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("quiz-project-").FullName;

    public void Dispose() => Directory.Delete(_folder, recursive: true);

    [Fact]
    public async Task SavedProjectOpensWithItsQuestions()
    {
        var service = new ProjectFileService();
        var path = Path.Combine(_folder, "projekt.json");
        var question = new QuizQuestionDocument
        {
            Question = "Mennyi 3 × 4?",
            Options = ["12", "7", "34", "1"],
            Correct = 0,
            Explanation = "3 × 4 = 12.",
            ReviewStatus = "Ellenőrzött",
            ImageFullPath = Path.Combine(_folder, "quiz_000.jpg"),
            ImageFileName = "quiz_000.jpg",
            AltText = "Tizenkét alma három sorban."
        };
        var project = new QuizProjectDocument
        {
            Title = "Szorzás",
            Topic = "Szorzótábla",
            Language = "Hungarian",
            Difficulty = "Easy",
            IncludeExplanations = true,
            RequestedQuestionCount = 20,
            Questions = [question]
        };

        await service.SaveAsync(path, project);
        var loaded = await service.LoadAsync(path);

        // The space after the colon means the JSON must be written indented, with camelCase names.
        Assert.Contains("\"schemaVersion\": 1", await File.ReadAllTextAsync(path));
        // Only the project file remains, so saving must leave no temporary or backup file beside
        // it.
        Assert.Equal(["projekt.json"], Directory.GetFiles(_folder).Select(Path.GetFileName));
        Assert.Equal(("Szorzás", "Szorzótábla", "Hungarian", "Easy", true, 20),
            (loaded.Title, loaded.Topic, loaded.Language, loaded.Difficulty, loaded.IncludeExplanations, loaded.RequestedQuestionCount));
        var reloaded = Assert.Single(loaded.Questions);
        // Strict equivalence compares every property, including Id and image paths, so any field
        // that saving drops fails here.
        Assert.Equivalent(question, reloaded, strict: true);
    }

    /// <summary>
    /// A newer schema version and a JSON null document must both be refused, not loaded as an empty
    /// project.
    /// </summary>
    [Theory]
    [InlineData("{\"schemaVersion\": 2, \"title\": \"Új\"}")]
    [InlineData("null")]
    public async Task UnsupportedProjectFileIsRefused(string json)
    {
        var path = Path.Combine(_folder, "idegen.json");
        await File.WriteAllTextAsync(path, json);

        await Assert.ThrowsAsync<InvalidDataException>(() => new ProjectFileService().LoadAsync(path));
    }
}
