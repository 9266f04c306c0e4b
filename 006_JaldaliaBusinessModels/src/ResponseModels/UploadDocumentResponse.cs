/*
 * Upload reply holding an optional DocumentRecord and an optional message.
 */
using Jaldalia.Business.Models.BusinessModels.Document;

namespace Jaldalia.Business.Models.ResponseModels
{
    public class UploadDocumentResponse : IMessageResponse
    {
        public DocumentRecord? ClaimDocument { get; set; }

        public string? Message { get; set; }
    }
}
