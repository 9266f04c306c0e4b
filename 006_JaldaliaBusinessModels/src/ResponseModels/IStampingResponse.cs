/*
 * Contract for a stamped document returned as optional bytes and an optional content type.
 */
using System.Net.Http.Headers;

namespace Jaldalia.Business.Models.ResponseModels;

public interface IStampingResponse
{
    byte[]? ByteArray { get; set; }
    MediaTypeHeaderValue? ContentType { get; set; }
}
