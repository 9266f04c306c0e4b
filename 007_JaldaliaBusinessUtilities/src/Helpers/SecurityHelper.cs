/*
 * Turns security configuration into a list of accepted file extensions and a size limit, and
 * checks file names against that list.
 */
using Microsoft.Extensions.Options;

namespace Jaldalia.Business.Utilities.Helpers;

public class SecurityHelper : ISecurityHelper
{
    public List<string> AllowedFileTypes { get; set; }

    public int MaxFileSize { get; set; } = 52428800; // 50 MB

    public SecurityHelper(IOptions<SecurityConfiguration> config)
    {
        AllowedFileTypes = config.Value.AcceptedExtensions.Split("|", StringSplitOptions.RemoveEmptyEntries).ToList();

        var maxSize = config.Value.MaxFileSize?.ToString();
        if (string.IsNullOrEmpty(maxSize))
        {
            return;
        }

        // A value that does not parse as int keeps the 50 MB default.
        if (int.TryParse(maxSize, out var maxFS))
        {
            MaxFileSize = maxFS;
        }
    }

    public bool IsAcceptableFileExtension(string filename)
    {
        var ext = Path.GetExtension(filename);
        if (string.IsNullOrEmpty(ext))
        {
            return false;
        }

        // Path.GetExtension keeps the leading dot, so configured entries must include it, e.g.
        // ".pdf"; case is ignored.
        return AllowedFileTypes.Contains(ext, StringComparer.OrdinalIgnoreCase);
    }
}
