/*
 * Checks that RapidQuizExportService round-trips questions through a JSON file and through a zip
 * package, and that a JSON file with the wrong shape is refused. Each test gets its own temporary
 * folder, which Dispose deletes. CreateQuestions writes image files into that folder and builds
 * two questions. On JSON export, the question with a local image is expected to get a URL made
 * from the given base plus its file name, while the question without an image keeps its existing
 * URL. In the package, identical image bytes are expected to be stored once, under their SHA-256
 * hash.
 */
using System.Security.Cryptography;
using QuizImageGenerator.Services;

namespace QuizImageGenerator.Tests;

public sealed class RapidQuizExportServiceTests : IDisposable
{
    /// <summary>
    /// CreateQuestions writes these bytes to every image file, and the package test hashes the same
    /// bytes to predict the stored entry name.
    /// </summary>
    private static readonly byte[] ImageBytes = [0x89, 0x50, 0x4E, 0x47, 1, 2, 3, 4];

    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets a fresh folder.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("quiz-export-").FullName;
    private readonly RapidQuizExportService _service = new();

    public void Dispose() => Directory.Delete(_folder, recursive: true);

    [Fact]
    public async Task JsonExportImportsBackWithImageLinks()
    {
        var questions = CreateQuestions(secondSharesImage: false);
        var path = Path.Combine(_folder, "kviz.json");

        await _service.SaveJsonAsync(path, questions, "https://pelda.hu/kepek/");
        var loaded = await _service.LoadJsonAsync(path);

        // The raw file must contain the accented text literally, so non-ASCII characters are
        // expected to be written unescaped.
        Assert.Contains("Melyik a legnagyobb magyar tó?", await File.ReadAllTextAsync(path));
        Assert.Equal(2, loaded.Count);
        // The first question has the local image quiz_000.png, so its URL is expected to be the
        // base followed by that file name.
        Assert.Equal(("Melyik a legnagyobb magyar tó?", "Balaton", 0, "A Balaton 592 km².", "https://pelda.hu/kepek/quiz_000.png", "Tó napsütésben."),
            (loaded[0].Question, loaded[0].Options[0], loaded[0].Correct, loaded[0].Explanation, loaded[0].ImageUrl, loaded[0].AltText));
        Assert.Equal(["Kettő", "Három", "Négy", "Öt"], loaded[1].Options);
        // The second question has no image file, so it keeps its preset URL; it never set
        // ReviewStatus, so this value is the one expected after loading.
        Assert.Equal((2, "https://regi.hu/ket.png", "Ellenőrizetlen"), (loaded[1].Correct, loaded[1].ImageUrl, loaded[1].ReviewStatus));
        // Loading is expected to assign new IDs instead of keeping the saved ones.
        Assert.NotEqual(questions[0].Id, loaded[0].Id);
    }

    [Fact]
    public async Task PackageCarriesEachImageOnceUnderItsHash()
    {
        var path = Path.Combine(_folder, "csomag.zip");

        await _service.SavePackageAsync(path, CreateQuestions(secondSharesImage: true));
        var loaded = await _service.LoadPackageAsync(path);

        string hashName = Convert.ToHexStringLower(SHA256.HashData(ImageBytes)) + ".png";
        // Images are expected to be extracted into a folder named after the archive without its
        // extension, placed beside it.
        string extracted = Path.Combine(_folder, "csomag", hashName);
        // Exactly one file is expected, even though the two questions point at different files,
        // because only their bytes match.
        Assert.Equal([extracted], Directory.GetFiles(Path.Combine(_folder, "csomag")));
        Assert.Equal(ImageBytes, await File.ReadAllBytesAsync(extracted));
        // Both questions are expected to resolve to the same extracted file and the relative URL
        // "images/<hash>".
        Assert.All(loaded, document => Assert.Equal((extracted, hashName, "images/" + hashName),
            (document.ImageFullPath, document.ImageFileName, document.ImageUrl)));
        Assert.Equal("Balaton", loaded[0].Options[0]);
        using var archive = System.IO.Compression.ZipFile.OpenRead(path);
        // Entry names are sorted so that the order they were written in does not matter.
        Assert.Equal(["images/" + hashName, "quiz.json"], archive.Entries.Select(entry => entry.FullName).Order());
    }

    [Fact]
    public async Task FileWithoutQuestionsArrayIsRefused()
    {
        var path = Path.Combine(_folder, "manifest.json");
        // This is a top-level array in the manifest's record layout, with no questions array, and
        // loading it must throw InvalidDataException.
        await File.WriteAllTextAsync(path, "[{\"q\": \"Kérdés\", \"image_url\": \"https://pelda.hu/a.png\", \"alt_text\": \"\"}]");

        await Assert.ThrowsAsync<InvalidDataException>(() => _service.LoadJsonAsync(path));
    }

    /// <summary>
    /// Each call rewrites quiz_000.png, so the first question always has a real image file.
    /// </summary>
    private List<QuizQuestion> CreateQuestions(bool secondSharesImage)
    {
        var imagePath = Path.Combine(_folder, "quiz_000.png");
        File.WriteAllBytes(imagePath, ImageBytes);
        var first = new QuizQuestion
        {
            Question = "Melyik a legnagyobb magyar tó?",
            CorrectIndex = 0,
            Explanation = "A Balaton 592 km².",
            ImageFullPath = imagePath,
            ImageFileName = "quiz_000.png",
            AltText = "Tó napsütésben."
        };
        first.SetOptions(["Balaton", "Velencei-tó", "Fertő", "Tisza-tó"]);
        // The shared picture is a second file with the same bytes, so only the content can match.
        var copyPath = Path.Combine(_folder, "quiz_001.png");
        // When the flag is false, the second question gets an empty path and file name and keeps
        // only its remote URL.
        if (secondSharesImage) File.WriteAllBytes(copyPath, ImageBytes);
        var second = new QuizQuestion
        {
            Question = "Mennyi 2 + 2?",
            CorrectIndex = 2,
            ImageFullPath = secondSharesImage ? copyPath : string.Empty,
            ImageFileName = secondSharesImage ? "quiz_001.png" : string.Empty,
            ImageUrl = "https://regi.hu/ket.png"
        };
        second.SetOptions(["Kettő", "Három", "Négy", "Öt"]);
        return [first, second];
    }
}
