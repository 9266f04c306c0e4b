namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// A requested document as listed for a business region. AttachmentId stays null until a file has
/// been uploaded for it.
/// </summary>
public class RegionDocumentRecord
{
    public int DocumentRecordId { get; set; }

    public string? Name { get; set; }

    public string? RelatedTo { get; set; }

    public DateTime? CreatedDateTime { get; set; }

    public DateTime? SubmittedDate { get; set; }

    public string? ApprovalStatus { get; set; }

    public int? AttachmentId { get; set; }

    public string? AttachmentName { get; set; }

    /// <summary>
    /// Extension without the dot, for example "pdf"; empty rather than null when not sent.
    /// </summary>
    public string DocumentExtension { get; set; } = string.Empty;
}
