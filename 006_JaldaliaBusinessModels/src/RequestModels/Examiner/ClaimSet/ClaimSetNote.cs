/*
 * Bundles a claim-set note with its reminder, call, task and document-tracking parts. The nested
 * objects and the DocumentTracking list are created at construction, so reading them needs no null
 * check unless a caller sets them to null explicitly. The flags and ids are mostly nullable, which
 * separates "not given" from false or zero. The exception is ClaimantNoteId, a plain int that
 * defaults to 0.
 */
namespace Jaldalia.Business.Models.RequestModels.Examiner.ClaimSet
{
    public class ClaimSetNote
    {
        public Reminder Reminder { get; set; } = new();
        public ClaimantCall ClaimantCall { get; set; } = new();
        public ClaimantTaskMinimal ClaimantTask { get; set; } = new();
        public List<DocumentTracking> DocumentTracking { get; set; } = new();
        public string? Note { get; set; }
        public int? PriorityId { get; set; }
        public int? ClaimantNoteTypeId { get; set; }
        public int ClaimantNoteId { get; set; }
        public bool? SharedWithBenefitsSpecialist { get; set; }
        public bool? SharedWithVocationalSpecialist { get; set; }
        public bool? SharedWithCaseOwner { get; set; }
    }

    public class ClaimantTaskMinimal
    {
        public int? LifeWaiverTaskId { get; set; }
        public int? TaskStatusId { get; set; }
        public bool? Reviewed { get; set; }
        public int? LifeWaiverTaskOptionId { get; set; }
        public DateTime? ExpirationDate { get; set; }
    }

    public class Reminder
    {
        public bool? Remind { get; set; }
        public DateTime? RemindDate { get; set; }
        public bool? RemindComplete { get; set; }
        public int? RemindCaseworkerId { get; set; }
        /// <summary>
        /// Lists the caseworkers to remind, one id per RemindCaseWorker item. It starts empty, so
        /// recipients can be added without creating the list first.
        /// </summary>
        public List<RemindCaseWorker> RemindCaseWorkers { get; set; } = new();
        public DateTime? RemindCompleteDateTime { get; set; }
        public bool? RemindCreator { get; set; }
        public bool? RemindDismissed { get; set; }
    }

    public class RemindCaseWorker
    {
        public int CaseWorkerId { get; set; }
    }
}
