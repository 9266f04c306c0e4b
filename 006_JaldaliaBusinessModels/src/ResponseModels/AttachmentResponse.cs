/*
 * Carries an attachment's name, its raw bytes and their content type as an HTTP media type header
 * value, all optional.
 */
using System.Net.Http.Headers;

namespace Jaldalia.Business.Models.ResponseModels
{
    public class AttachmentResponse : IAttachmentResponse
    {
        public string? AttachmentName { get; set; }
        public byte[]? ByteArray { get; set; }

        public MediaTypeHeaderValue? ContentType { get; set; }
    }
}
