/*
 * Records a call tied to a claimant note, whether scheduled, completed or both, with an optional
 * result id and referring note.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels;

public class ClaimantCall
{
    public int ClaimantCallId { get; set; }

    public int ClaimantNoteId { get; set; }

    public int CallTypeId { get; set; }

    /// <summary>
    /// Call duration in minutes.
    /// </summary>
    public int? Duration { get; set; }

    public bool IsScheduled { get; set; }

    public bool IsCompleted { get; set; }

    public DateTime? CompletedDate { get; set; }

    /// <summary>
    /// The scheduled day and time of day are kept in separate fields, next to a free-text
    /// TimeOfDay.
    /// </summary>
    public DateTime? ScheduledDate { get; set; }

    public TimeSpan? ScheduledTime { get; set; }

    public string? TimeOfDay { get; set; }

    public int? ReferringNoteId { get; set; }

    public int? ClaimantCallResultId { get; set; }
    public string? Contact { get; set; }
}
