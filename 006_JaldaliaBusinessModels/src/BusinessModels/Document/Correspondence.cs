namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// One attachment sent to the claimant by a task. Items sharing a ClaimantLifeWaiverTaskId are
/// shown together as a CorrespondenceGroup.
/// </summary>
public class Correspondence
{
    public int ClaimantLifeWaiverTaskId { get; set; }

    public int LifeWaiverTaskId { get; set; }

    public string? TaskName { get; set; }

    public string? Name { get; set; }

    public DateTime DateSent { get; set; }

    public int AttachmentId { get; set; }

    public string? AttachmentName { get; set; }

    /// <summary>
    /// Extension without the dot, for example "pdf"; empty rather than null when not sent.
    /// </summary>
    public string DocumentExtension { get; set; } = string.Empty;

    /// <summary>
    /// Null until the claimant has opened the attachment.
    /// </summary>
    public DateTime? ViewDate { get; set; }
}
