/*
 * Attachment upload reply: AttachmentId reads 0 when absent; name, status and message may be null.
 */
namespace Jaldalia.Business.Models.ResponseModels
{
    public class UploadAttachmentResponse : IMessageResponse
    {
        public int AttachmentId { get; set; }

        public string? Name { get; set; }

        public string? Status { get; set; }

        public string? Message { get; set; }
    }
}
