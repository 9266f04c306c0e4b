namespace Jaldalia.Business.Models.ComponentModels.Notes;

/// <summary>
/// One row of the notes grid: a note, the task it carries if any, and the flags behind the row's
/// icons. The flags are nullable, and a null flag reads as false.
/// </summary>
public class ClaimantProductNoteTaskRender
{
    public int? ClaimantNoteId { get; set; }

    public int? ClaimantNoteTypeId { get; set; }

    public string? Details { get; set; }

    /// <summary>
    /// The name of whoever created the note.
    /// </summary>
    public string? Name { get; set; }

    public string? ClaimantOrInsuredName { get; set; }

    public DateTime? CreatedDate { get; set; }

    /// <summary>
    /// For a scheduled call, the date the call is due.
    /// </summary>
    public DateTime? NoteDate { get; set; }

    public int? PriorityId { get; set; }

    public int? LifeWaiverTaskId { get; set; }

    public int? TaskStatusId { get; set; }

    public DateTime? ExpirationDate { get; set; }

    /// <summary>
    /// Name of the task created when this one expires.
    /// </summary>
    public string? NextTaskName { get; set; }

    public bool? HasReminder { get; set; }

    public bool? ReminderDismissed { get; set; }

    public DateTime? RemindDate { get; set; }

    public bool? IsScheduledCall { get; set; }

    public bool? IsCompletedCall { get; set; }

    public bool? WasInterviewed { get; set; }

    public bool? HasAttachment { get; set; }

    public bool? ServiceAdminSelected { get; set; }

    public bool? IsAdminHoldTask { get; set; }

    public bool? HasLifeWaiverLetter { get; set; }

    /// <summary>
    /// Row selection in the grid, used to mark alerts as reviewed.
    /// </summary>
    public bool? Checked { get; set; }
}
