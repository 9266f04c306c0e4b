/*
 * Letter record. The base holds ids, file path, template, status, the text blocks of the letter,
 * third-party sending data, and the deletion time and deleting caseworker. The derived class adds
 * an optional default task and tracking items. LetterId and Id both read and write
 * LifeWaiverLetterId, so changing any one of the three changes all of them.
 */
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Models.BusinessModels.ExaminerModels
{
    public class LifeWaiverLetterBase
    {
        public int LifeWaiverLetterId { get; set; }
        public int ClaimantId { get; set; }
        public int CaseworkerId { get; set; }
        public int? PcfDocumentId { get; set; }
        public int? LifeWaiverComparisonId { get; set; }
        public string FilePath { get; set; } = string.Empty;
        public int LifeWaiverLetterTemplateId { get; set; }
        public DateTime CreatedDate { get; set; }
        public int StatusId { get; set; }
        /// <summary>
        /// The text blocks default to empty strings, so a new letter never holds null text.
        /// </summary>
        public string SenderAddress { get; set; } = string.Empty;
        public string InsideAddress { get; set; } = string.Empty;
        public string Salutation { get; set; } = string.Empty;
        public string BodyTop { get; set; } = string.Empty;
        public string BodyBottom { get; set; } = string.Empty;
        public string Closing { get; set; } = string.Empty;
        public string Reference { get; set; } = string.Empty;
        public int? FormLetterId { get; set; }
        public int? ClaimantNoteId { get; set; }
        public bool SentToThirdParty { get; set; }
        public DateTime? DateSentToThirdParty { get; set; }
        public DateTime? DeletedDateTime { get; set; }
        public int? DeletedByCaseworkerId { get; set; }

    }

    public class LifeWaiverLetter : LifeWaiverLetterBase, IManualLetterContent
    {
        /// <summary>
        /// The Default Task to create with this letter (Optional)
        /// </summary>
        public int? DefaultTaskId { get; set; }

        /// <summary>
        /// Setting Id to 5 also makes LetterId and LifeWaiverLetterId 5.
        /// </summary>
        public int LetterId
        {
            get
            {
                return LifeWaiverLetterId;
            }
            set
            {
                LifeWaiverLetterId = value;
            }
        }

        public int Id
        {
            get
            {
                return LifeWaiverLetterId;
            }
            set
            {
                LifeWaiverLetterId = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, so enumerating it needs no null check.
        /// </summary>
        public IEnumerable<LifeWaiverLetterTaskDocumentTracking> TrackingItems { get; set; } = new List<LifeWaiverLetterTaskDocumentTracking>();
    }
}
