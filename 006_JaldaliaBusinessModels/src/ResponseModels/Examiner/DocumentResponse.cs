/*
 * Pairs an optional message with an optional DocumentRecord for a claim document.
 */
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.BusinessModels.Document;

namespace Jaldalia.Business.Models.ResponseModels.Examiner
{
    public class DocumentResponse
    {
        public string? Message { get; set; }

        public DocumentRecord? ClaimDocument { get; set; }
    }
}
