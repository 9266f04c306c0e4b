using System;
using System.Collections.Generic;

namespace Jaldalia.Business.Services.Helpers
{
    /// <summary>
    /// File helpers shared by the services and the upload components.
    /// </summary>
    public static class FileHelper
    {
        private static readonly Dictionary<string, string> MimeTypes = new(StringComparer.OrdinalIgnoreCase)
        {
            ["pdf"] = "application/pdf",
            ["tif"] = "image/tiff",
            ["tiff"] = "image/tiff",
            ["png"] = "image/png",
            ["jpg"] = "image/jpeg",
            ["jpeg"] = "image/jpeg",
            ["gif"] = "image/gif",
            ["bmp"] = "image/bmp",
            ["txt"] = "text/plain",
            ["htm"] = "text/html",
            ["html"] = "text/html",
            ["csv"] = "text/csv",
            ["xml"] = "application/xml",
            ["json"] = "application/json",
            ["doc"] = "application/msword",
            ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            ["xls"] = "application/vnd.ms-excel",
            ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            ["zip"] = "application/zip"
        };

        /// <summary>
        /// The MIME type of a file extension, with or without its leading dot, in any case.
        /// An unknown or empty extension is application/octet-stream.
        /// </summary>
        public static string GetMimeType(string? extension)
        {
            var ext = (extension ?? string.Empty).Trim().TrimStart('.');
            return MimeTypes.TryGetValue(ext, out var mimeType) ? mimeType : "application/octet-stream";
        }
    }
}
