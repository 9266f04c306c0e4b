/*
 * Carries raw bytes and their HTTP media type header value, both optional.
 */
using System.Net.Http.Headers;

namespace Jaldalia.Business.Models.ResponseModels
{
    public class StampingResponse : IStampingResponse
    {
        public byte[]? ByteArray { get; set; }
        public MediaTypeHeaderValue? ContentType { get; set; }
    }
}
