/*
 * Describes one claimant note: its text, author, type, priority and carrier product, reminder
 * settings, sharing flags, call details, and optional ClaimantCall and ClaimantTask objects.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantNote
    {
        public int ClaimantNoteId { get; set; }
        public int CaseWorkerId { get; set; }
        public string Author { get; set; }
        public int LoginAccountId { get; set; }
        public string Notes { get; set; }
        public bool Deleted { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public DateTime? DeletedDate { get; set; }
        /// <summary>
        /// The reminder properties from Remind to RemindCompleteDateTime, and later
        /// RemindCaseworkerId, RemindCreator, ReminderDismissed and Notified, are mostly nullable.
        /// Each may therefore be left null as a third state beside true or false.
        /// </summary>
        public bool? Remind { get; set; }
        public DateTime? RemindDate { get; set; }
        public bool? RemindComplete { get; set; }
        public DateTime? RemindCompleteDateTime { get; set; }
        public int ClaimantNoteTypeId { get; set; }
        public int CarrierProductId { get; set; }
        public bool? SharedWithBenefitsSpecialist { get; set; }
        public bool? SharedWithVocationalSpecialist { get; set; }
        public bool? SharedWithCaseOwner { get; set; }
        public int PriorityId { get; set; }
        public int? RemindCaseworkerId { get; set; }
        public bool? RemindCreator { get; set; }
        public bool? OutBound { get; set; }
        public string AttachedUrl { get; set; }
        /// <summary>
        /// DurationId and DurationOverRide are separate nullable ints; nothing here chooses between
        /// them.
        /// </summary>
        public int? DurationId { get; set; }
        public int? DurationOverRide { get; set; }
        public int? ClaimantNoteActivityTypeId { get; set; }
        public bool? ReminderDismissed { get; set; }
        public bool? Notified { get; set; }
        public DateTime? NotifiedDate { get; set; }
        public string CallTypeName { get; set; }
        public string CallResult { get; set; }
        public DateTime? CallCompletedDate { get; set; }

        /// <summary>
        /// Call and Task have no initializer, so they are null until set.
        /// </summary>
        public ClaimantCall Call { get; set; }

        public ClaimantTask Task { get; set; }
    }
}
