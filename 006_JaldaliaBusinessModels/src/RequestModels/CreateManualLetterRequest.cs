/*
 * Builds the body of a request to create a manual letter by copying each field of a ManualLetter
 * into the property of the same meaning, with no defaults and no changes. All identifiers, dates
 * and the third-party flag stay nullable, so a letter with no LifeWaiverLetterId yet can be
 * carried as it is. Every property is settable, so callers may change values after construction.
 */
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

namespace Jaldalia.Business.Models.RequestModels;

public class CreateManualLetterRequest
{
    /// <summary>
    /// The letter must not be null, because reading its first member would throw
    /// NullReferenceException. Null fields on the letter, including TrackingItems, stay null here
    /// because nothing is replaced or checked.
    /// </summary>
    public CreateManualLetterRequest(ManualLetter letter)
    {
        this.LifeWaiverLetterId = letter.LifeWaiverLetterId;
        this.ClaimantId = letter.ClaimantId;
        this.CaseworkerId = letter.CaseworkerId;
        this.PcfDocumentId = letter.PcfDocumentId;
        this.LifeWaiverComparisonId = letter.LifeWaiverComparisonId;
        this.CreatedDate = letter.CreatedDate;
        this.FilePath = letter.FilePath;
        this.FormLetterId = letter.FormLetterId;
        this.StatusId = letter.StatusId;
        this.LifeWaiverLetterTemplateId = letter.LifeWaiverLetterTemplateId;
        this.SenderAddress = letter.SenderAddress;
        this.InsideAddress = letter.InsideAddress;
        this.Salutation = letter.Salutation;
        this.BodyTop = letter.BodyTop;
        this.BodyBottom = letter.BodyBottom;
        this.Closing = letter.Closing;
        this.Reference = letter.Reference;
        this.ClaimantNoteId = letter.ClaimantNoteId;
        this.SentToThirdParty = letter.SentToThirdParty;
        this.DateSentToThirdParty = letter.DateSentToThirdParty;
        // The deletion fields are copied too, so a letter already marked deleted keeps its
        // DeletedDateTime and DeletedByCaseworkerId in the request.
        this.DeletedDateTime = letter.DeletedDateTime;
        this.DeletedByCaseworkerId = letter.DeletedByCaseworkerId;
        this.TrackingItems = letter.TrackingItems;
    }
    public List<InsuranceAgencyDocumentTrackingDefault> TrackingItems { get; set; }
    public int? LifeWaiverLetterId { get; set; }
    public int? ClaimantId { get; set; }
    public int? CaseworkerId { get; set; }
    public int? PcfDocumentId { get; set; }
    public int? LifeWaiverComparisonId { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string FilePath { get; set; }
    public int? FormLetterId { get; set; }
    public int? StatusId { get; set; }
    public int? LifeWaiverLetterTemplateId { get; set; }
    public string SenderAddress { get; set; }
    public string InsideAddress { get; set; }
    public string Salutation { get; set; }
    public string BodyTop { get; set; }
    public string BodyBottom { get; set; }
    public string Closing { get; set; }
    public string Reference { get; set; }
    public int? ClaimantNoteId { get; set; }
    public bool? SentToThirdParty { get; set; }
    public DateTime? DateSentToThirdParty { get; set; }
    public DateTime? DeletedDateTime { get; set; }
    public int? DeletedByCaseworkerId { get; set; }

}
