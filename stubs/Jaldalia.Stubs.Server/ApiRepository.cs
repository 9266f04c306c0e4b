// Stands in for the Repository service: files kept in memory by repository type and id, fetched, saved and archived.
using Jaldalia.Business.Services;
using Microsoft.AspNetCore.StaticFiles;
using static Jaldalia.Stubs.Server.BackEndServices;

namespace Jaldalia.Stubs.Server;

public static class ApiRepository
{
    private static readonly FileExtensionContentTypeProvider ContentTypes = new();

    public static void MapRepositoryApi(this IEndpointRouteBuilder app, string prefix)
    {
        var g = app.MapGroup(prefix);

        // The id may also be the attachment id or the file name the file was saved with; the newest such file is served.
        g.MapGet("/{type}/{id}", (string type, string id, ServicesStore s) =>
        {
            if (!IsType(type)) return Text(404, $"No repository '{type}'.");
            id = Uri.UnescapeDataString(id);
            RepositoryEntry? file;
            lock (s.Gate) file = Lookup(s, type, id);
            if (file is null) return Text(404, $"No file '{id}' in {type}.");
            if (file.Archived) return Text(410, $"File '{id}' in {type} is archived.");
            return Results.File(file.Content, file.ContentType, file.FileName);
        });

        g.MapPost("/{type}", async (string type, HttpRequest req, long? attachmentId, string? attachmentName, bool? archive, ServicesStore s) =>
        {
            if (!IsType(type)) return Text(404, $"No repository '{type}'.");
            if (await FormAsync(req) is not { } form) return Text(415, "A multipart form is expected.");
            var files = await form.FilesAsync("file");
            if (files.Count != 1) return Text(400, $"One file is saved at a time; {files.Count} were sent.");
            var (name, contentType, content) = files[0];
            if (content.Length == 0) return Text(400, $"'{name}' is empty.");

            var entry = new RepositoryEntry
            {
                Id = Guid.NewGuid().ToString("N")[..12],
                Type = type,
                FileName = Path.GetFileName(name.Replace('\\', '/')),
                // The part's own type, else the one its extension names.
                ContentType = contentType ?? (ContentTypes.TryGetContentType(name, out var known) ? known : "application/octet-stream"),
                Content = content,
                AttachmentId = attachmentId,
                AttachmentName = attachmentName,
                Saved = DateTime.UtcNow,
                Archived = archive == true,
            };
            lock (s.Gate) s.Files.Add(entry);
            return Text(200, entry.Id);
        });

        g.MapPut("/{type}/{id}/Archive", (string type, string id, ServicesStore s) =>
        {
            if (!IsType(type)) return Text(404, $"No repository '{type}'.");
            id = Uri.UnescapeDataString(id);
            lock (s.Gate)
            {
                if (Lookup(s, type, id) is not { } file) return Text(404, $"No file '{id}' in {type}.");
                if (file.Archived) return Text(409, $"File '{id}' in {type} is already archived.");
                file.Archived = true;
                return Text(200, file.Id);
            }
        });
    }

    /// <summary>The file of that type and id (or attachment id, or name) that is not archived, for the other services; null if none.</summary>
    public static RepositoryEntry? Find(ServicesStore s, string type, string id)
    {
        lock (s.Gate) return Lookup(s, type, id) is { Archived: false } file ? file : null;
    }

    private static bool IsType(string type) => Enum.GetNames<RepositoryType>().Contains(type);

    private static RepositoryEntry? Lookup(ServicesStore s, string type, string id) =>
        s.Files.Where(f => f.Type == type).OrderByDescending(f => f.Saved).ToList() is var files
            ? files.Find(f => f.Id == id)
              ?? files.Find(f => f.AttachmentId?.ToString() == id)
              ?? files.Find(f => f.FileName.Equals(id, StringComparison.OrdinalIgnoreCase))
            : null;
}
