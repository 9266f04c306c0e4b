namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// A document requested on a claim or claim set, with the attachment returned for it once it
/// arrives. A null status or Incomplete value means the document is still outstanding.
/// </summary>
public class DocumentRecord
{
    public int? DocumentKeyId { get; set; }

    public string? Name { get; set; }

    /// <summary>
    /// The claimant or product the document belongs to, shown in the claim set grid.
    /// </summary>
    public string? RelatingTo { get; set; }

    public int? DocumentStatusId { get; set; }

    public string? DocumentStatusLabel { get; set; }

    public bool IsRequired { get; set; }

    public bool? Incomplete { get; set; }

    /// <summary>
    /// Set when the document can be filled out online rather than uploaded.
    /// </summary>
    public int? DynamicFormId { get; set; }

    /// <summary>
    /// Set when a blank carrier form can be downloaded for this document.
    /// </summary>
    public int? CustomCarrierDocumentId { get; set; }

    public int? ReturnedAttachmentId { get; set; }

    public string? AttachmentName { get; set; }

    /// <summary>
    /// Extension without the dot, for example "pdf"; empty rather than null when not sent.
    /// </summary>
    public string DocumentExtension { get; set; } = string.Empty;

    public bool? Returned { get; set; }

    public DateTime? DateReturned { get; set; }

    public DateTime? DateRequested { get; set; }

    public DateTime? CreatedDateTime { get; set; }
}
