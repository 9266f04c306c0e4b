/*
 * Builds the update payload for an existing manual letter from a ManualLetter. It carries only the
 * letter's id, caseworker, status, file path and text parts, and leaves out the claimant,
 * template, tracking and deletion fields.
 */
using Jaldalia.Business.Models.BusinessModels;
namespace Jaldalia.Business.Models.RequestModels;

public class UpdateManualLetterRequest
{
    public UpdateManualLetterRequest(ManualLetter letter)
    {
        this.LetterId = letter.LifeWaiverLetterId;
        this.CaseworkerId = letter.CaseworkerId;
        // CreatedDate is not nullable here, so a letter with no created date gets the local time
        // at construction; for example, a null date becomes DateTime.Now and is never sent as
        // missing.
        this.CreatedDate = letter.CreatedDate ?? DateTime.Now;
        this.FilePath = letter.FilePath;
        this.StatusId = letter.StatusId;
        this.SenderAddress = letter.SenderAddress;
        this.InsideAddress = letter.InsideAddress;
        this.Salutation = letter.Salutation;
        this.BodyTop = letter.BodyTop;
        this.BodyBottom = letter.BodyBottom;
        this.Closing = letter.Closing;
        this.Reference = letter.Reference;
    }

    public int? LetterId { get; set; }

    public int? CaseworkerId { get; set; }

    public DateTime CreatedDate { get; set; }

    public string FilePath { get; set; }

    public int? StatusId { get; set; }

    public string SenderAddress { get; set; }

    public string InsideAddress { get; set; }

    public string Salutation { get; set; }

    public string BodyTop { get; set; }

    public string BodyBottom { get; set; }

    public string Closing { get; set; }

    public string Reference { get; set; }
}
