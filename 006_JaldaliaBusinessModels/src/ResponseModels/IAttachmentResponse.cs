/*
 * Contract for a returned attachment: its name, optional bytes and optional content type header.
 */
using System.Net.Http.Headers;

namespace Jaldalia.Business.Models.ResponseModels;

public interface IAttachmentResponse
{
    string AttachmentName { get; set; }
    byte[]? ByteArray { get; set; }
    MediaTypeHeaderValue? ContentType { get; set; }
}
