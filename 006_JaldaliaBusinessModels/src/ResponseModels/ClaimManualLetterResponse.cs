/*
 * Response model for one manual letter, with its links to claimant, caseworker, template, form
 * letter and note. It also carries the letter's text sections and its third-party and deletion
 * details. There are no JSON attributes, so keys follow the property names under default
 * serializer settings.
 */
using System;

namespace Jaldalia.Business.Models.ResponseModels
{
    /// <summary>
    ///     Represents a manual letter in the ClaimManualLetter table.
    /// </summary>
    public class ClaimManualLetterResponse
    {
        public int? LetterId { get; set; }

        /// <summary>
        /// ClaimantId, ClaimantCarrierProductId and CarrierProductId are the only non-nullable ints
        /// here, so they read as 0 when missing. Every other field stays null.
        /// </summary>
        public int ClaimantId { get; set; }

        public int? CaseworkerId { get; set; }

        public int? PcfDocumentId { get; set; }

        public int? LifeWaiverComparisonId { get; set; }

        public DateTime? CreatedDate { get; set; }

        public int ClaimantCarrierProductId { get; set; }

        public int CarrierProductId { get; set; }

        public string? TemplateTypeNameForDisplay { get; set; }

        public string? TemplateTypeName { get; set; }

        public string? TemplateName { get; set; }

        public string? FilePath { get; set; }

        /// <summary>
        ///     FormLetterId
        /// </summary>
        public int? FormLetterId { get; set; }

        public string? FormNumber { get; set; }

        /// <summary>
        ///     LetterStatusId
        /// </summary>
        public int? StatusId { get; set; }

        public int? PcfId { get; set; }

        public string? Status { get; set; }

        public bool? CanView { get; set; }

        /// <summary>
        /// TemplateId through Reference hold the letter's text sections as separate strings; any of
        /// them may be null.
        /// </summary>
        public int? TemplateId { get; set; }
        public string? SenderAddress { get; set; }
        public string? InsideAddress { get; set; }
        public string? Salutation { get; set; }
        public string? BodyTop { get; set; }
        public string? BodyBottom { get; set; }
        public string? Closing { get; set; }
        public string? Reference { get; set; }
        public int? ClaimantNoteId { get; set; }
        /// <summary>
        /// SentToThirdParty and DateSentToThirdParty are independent nullable values; nothing here
        /// keeps them consistent.
        /// </summary>
        public bool? SentToThirdParty { get; set; }
        public DateTime? DateSentToThirdParty { get; set; }
        /// <summary>
        /// DeletedDateTime and DeletedByCaseworkerId are plain nullable fields; this model does not
        /// filter deleted letters.
        /// </summary>
        public DateTime? DeletedDateTime { get; set; }
        public int? DeletedByCaseworkerId { get; set; }
    }
}
