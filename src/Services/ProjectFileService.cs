/*
 * Saves and loads project documents as indented camel-case JSON, with both directions sharing one
 * set of serializer options so the property names match.
 */
using System.IO;
using QuizImageGenerator.Models;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace QuizImageGenerator.Services;

/// <summary>Reads and writes Studio project files as plain JSON and checks their schema version.</summary>
public sealed class ProjectFileService
{
    private static readonly JsonSerializerOptions Options = new()
    {
        WriteIndented = true,
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    public async Task SaveAsync(string path, QuizProjectDocument project, CancellationToken cancellationToken = default)
    {
        // The JSON goes to a sibling temporary file first and is then moved over the target, so a
        // failed write leaves any existing project file untouched.
        string temporaryPath = path + ".tmp";
        try
        {
            string json = JsonSerializer.Serialize(project, Options);
            await File.WriteAllTextAsync(temporaryPath, json, cancellationToken);
            File.Move(temporaryPath, path, overwrite: true);
        }
        finally
        {
            // Removes the temporary file when serialization, writing or the move fails; after a
            // successful move it no longer exists.
            if (File.Exists(temporaryPath)) File.Delete(temporaryPath);
        }
    }

    public async Task<QuizProjectDocument> LoadAsync(string path, CancellationToken cancellationToken = default)
    {
        string json = await File.ReadAllTextAsync(path, cancellationToken);
        QuizProjectDocument? project = JsonSerializer.Deserialize<QuizProjectDocument>(json, Options);
        // A JSON null literal deserializes to null, and that is rejected along with any schema
        // version other than 1.
        if (project is null || project.SchemaVersion != 1) throw new InvalidDataException("A Studio projektfájl formátuma nem támogatott.");
        return project;
    }

}
