/*
 * Implements IRepositoryFile as a property bag of nullable file and attachment details plus an
 * optional input stream.
 */
using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Services.Models;
public class RepoFile : IRepositoryFile
{
    public string? FileName { get; set; }

    public string? ContentType { get; set; }

    public Stream? InputStream { get; set; }

    public long? AttachmentId { get; set; }

    public string? AttachmentName { get; set; }

    public string? FilePath { get; set; }
}
