/*
 * Packages a report file as a content stream with its file name, extension and MIME type.
 */
using System.IO;

namespace Jaldalia.Business.Models.BusinessModels
{
    public class FileImportReport
    {
        public Stream FileContent { get; set; }
        public string FileName { get; set; }
        public string Extension { get; set; }
        public string MimeType { get; set; }
    }
}
