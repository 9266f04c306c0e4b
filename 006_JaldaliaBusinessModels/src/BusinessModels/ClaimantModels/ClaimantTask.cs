/*
 * Describes one life waiver task for a claimant and carrier product. It holds creation and update
 * stamps, status ids, expiration settings, and reporting and review flags. It also holds ids for a
 * note, document, letter, physician, employer and source task.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantTask
    {
        public int ClaimantLifeWaiverTaskId { get; set; }
        public int LifeWaiverTaskId { get; set; }
        public int ClaimantId { get; set; }
        public int CarrierProductId { get; set; }
        public int ClaimantNoteId { get; set; }
        /// <summary>
        /// CreatedDateTime, CreatedByCaseworkerId and ExpirationStartDate are non-nullable, so they
        /// always hold a value: DateTime.MinValue or 0 when never set. The matching update fields
        /// are nullable.
        /// </summary>
        public DateTime CreatedDateTime { get; set; }
        public DateTime? UpdatedDateTime { get; set; }
        public int CreatedByCaseworkerId { get; set; }
        public int? UpdatedByCaseworkerId { get; set; }
        /// <summary>
        /// LifeWaiverTaskStatusId and TaskStatusId are two separate nullable status ids; nothing
        /// here keeps them in step.
        /// </summary>
        public int? LifeWaiverTaskStatusId { get; set; }
        public int? TaskStatusId { get; set; }
        public int InsuranceAgencyTaskExpirationId { get; set; }
        public DateTime ExpirationStartDate { get; set; }
        public int? DocumentId { get; set; }
        public bool? ReportedOn { get; set; }
        public DateTime? ReportedDate { get; set; }
        public bool? DeathNoticeReportedOn { get; set; }
        public DateTime? DeathNoticeReportedDate { get; set; }
        public bool CreatedDueToExpiration { get; set; }
        public bool? StillDisabled { get; set; }
        public bool? Reviewed { get; set; }
        public bool ServiceAdminSelected { get; set; }
        public int? LifeWaiverLetterId { get; set; }
        public int? ClaimantAttendingPhysicianId { get; set; }
        public string Miscellaneous { get; set; }
        public int? ClaimantEmployerId { get; set; }
        public int? FaxNotifyStatusId { get; set; }
        public DateTime? FaxReceivedDateTime { get; set; }
        public int? SourceClaimantTaskId { get; set; }
        public int? CadenceId { get; set; }
        public int? LifeWaiverTaskOptionId { get; set; }
        public int? SubOptionId { get; set; }
        public DateTime? ExpirationDate { get; set; }

    }
}
