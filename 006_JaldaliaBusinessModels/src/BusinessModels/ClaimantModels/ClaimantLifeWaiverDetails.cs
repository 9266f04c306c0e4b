/*
 * Holds one claimant's life waiver details: face amount, waiver status and type, dates, earnings
 * figures, and closure and review settings. Apart from the two int ids, every property is
 * nullable, so each may be absent.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantLifeWaiverDetails
    {
        public int ClaimantLifeWaiverId { get; set; }
        public int ClaimantId { get; set; }
        public decimal? WaiverFaceAmount { get; set; }
        public int? WaiverStatusId { get; set; }
        public int? WaiverTypeId { get; set; }
        public string ControlNumber { get; set; }
        public int? WaiverTermDateId { get; set; }
        public string LTDClaimNumber { get; set; }
        public DateTime? NextReviewDate { get; set; }
        public DateTime? DLWDate { get; set; }
        /// <summary>
        /// Has the same name as the id in ClaimantLifeWaiverClaimStatus; the change date and the
        /// changing caseworker are stored beside it.
        /// </summary>
        public int? ClaimantLifeWaiverClaimStatusId { get; set; }
        public DateTime? ClaimStatusChangedDate { get; set; }
        public int? ClaimStatusChangedByCaseworkerId { get; set; }
        public decimal? PredisabilityEarnings { get; set; }
        /// <summary>
        /// GainfulPercentage is a whole number and GainfulEarnings a decimal; no code here derives
        /// one from the other.
        /// </summary>
        public int? GainfulPercentage { get; set; }
        public decimal? GainfulEarnings { get; set; }
        public DateTime? TEEUpdatedDate { get; set; }
        public bool? InitialNotification { get; set; }
        public decimal? RefundCredit { get; set; }
        public int? CustomWaiverTypeId { get; set; }
        public int? OccupationTypeId { get; set; }
        public bool? ClosurePromptCleared { get; set; }
        public int? FormLetterId { get; set; }
        public int? LifeWaiverClaimStatusClosureReasonId { get; set; }
        public bool? LateFiler { get; set; }
        public bool? Collaborative { get; set; }
        public int? RiderId { get; set; }
        public bool? Contestable { get; set; }
        public int? AdminSystemId { get; set; }
        public int? RecertificationOptionId { get; set; }
        public DateTime? TEEMatchingFieldUpdatedDate { get; set; }
        /// <summary>
        /// Like the other dates here, this is nullable and has no default.
        /// </summary>
        public DateTime? WaiveToDate { get; set; }
    }
}
