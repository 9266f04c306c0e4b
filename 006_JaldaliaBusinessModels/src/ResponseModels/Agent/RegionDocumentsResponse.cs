/*
 * Groups a region's document records and its attachments into two separate sequences.
 */
namespace Jaldalia.Business.Models.ResponseModels.Agent;

using Jaldalia.Business.Models.BusinessModels.Document;

public class RegionDocumentsResponse
{
    public IEnumerable<RegionDocumentRecord> RegionDocumentRecords { get; set; }

    public IEnumerable<RegionAttachment> RegionAttachments { get; set; }
}

/// <summary>
/// One attachment row with its file location, its type and reference ids, and state flags.
/// Electronic sending and reporting each pair a flag with an optional date; ElectronicallySent can
/// itself be null, while ReportedOn cannot.
/// </summary>
public class RegionAttachment
{
    public string Name { get; set; }

    public int CadenceRecipientId { get; set; }

    public int AttachmentId { get; set; }

    public string AttachmentName { get; set; }

    public string FilePath { get; set; }

    public int AttachmentTypeId { get; set; }

    public int ReferenceId { get; set; }

    public bool IsActive { get; set; }

    public bool? ElectronicallySent { get; set; }

    public DateTime? ElectronicallySentDate { get; set; }

    public string RelatedTo { get; set; }

    public DateTime AttachmentDate { get; set; }

    public bool IsArchived { get; set; }

    public bool ReportedOn { get; set; }

    public DateTime? ReportedOnDate { get; set; }
}
