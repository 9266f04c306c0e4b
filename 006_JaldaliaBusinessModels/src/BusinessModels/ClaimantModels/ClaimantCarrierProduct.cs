/*
 * Models one claimant's claim on a carrier product: closure, status, review, benefit and
 * specialist fields, names for display, and the linked claimant, deceased person and coverages.
 * The constructor sets five flags false, while nullable flags such as Enabled start null.
 */
using System;
using System.Collections.Generic;

namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantCarrierProduct : ObjectState
    {

		public ClaimantCarrierProduct()
        {
            Closed = false;
            Litigation = false;
            CaseworkerHasViewed = false;
            InitialImport = false;
            IsExcluded = false;
        }

		/// <summary>
		/// Backing store shared by Id and ClaimantCarrierProductId; it is an auto-property, not a
		/// plain field.
		/// </summary>
		private int _ccpPK { get; set; }

		#region "Properties"

		/// <summary>
		/// Id and ClaimantCarrierProductId both read and write _ccpPK, so they always match:
		/// setting Id to 42 makes ClaimantCarrierProductId 42 too.
		/// </summary>
		public int Id
        {
			get
			{
				return _ccpPK;
			}
			set
			{
				_ccpPK = value;
			}
		}

		public int ClaimantCarrierProductId { 
			get
			{
				return this._ccpPK;
			} set {
				this._ccpPK = value;
			} 
		}

		public int LoginAccountId { get; set; }
		public Boolean Closed { get; set; }
		public Boolean? Enabled { get; set; }
		public DateTime? ClosedDate { get; set; }
		public DateTime? BenefitBeginDate { get; set; }
		public int? ClosureReasonId { get; set; }
		public int? ClosedByCaseworkerId { get; set; }
		public DateTime? LiabilityEndDate { get; set; }
		public int? ClientClaimType { get; set; }
		public DateTime? DateProductAdded { get; set; }
		public int? ClaimantProductStatusId { get; set; }
		public int? ClaimantProductClaimStatusId { get; set; }
		public DateTime? ProductClaimStatusChangedDate { get; set; }
		public int? ProductClaimStatusChangedByCaseworkerId { get; set; }
		public int? ProductClaimStatusClosureReasonId { get; set; }
		public Boolean? InitialNotification { get; set; }
		public Boolean Litigation { get; set; }
		public Boolean InitialImport { get; set; }
		public int? InsuranceAgencyPathwayId { get; set; }
		public int? GainfulPercentage { get; set; }
		public decimal? GainfulEarnings { get; set; }
		public int? RecertificationOptionId { get; set; }
		public DateTime? NextReviewDate { get; set; }
		public int? BenefitSpecialistCaseworkerId { get; set; }
		public int? VocationalSpecialistCaseworkerId { get; set; }
		public int? LifeWaiverDocumentType { get; set; }
		public DateTime? MaxBenefitDate { get; set; }
		public Boolean CaseworkerHasViewed { get; set; }
		public DateTime? FirstViewDate { get; set; }
		public Boolean IsExcluded { get; set; }
		public Boolean? IsHigherLevelReview { get; set; }
		public int CarrierProductId { get; set; }
		/// <summary>
		/// ClaimantId is independent of the Claimant object below; nothing here copies one into the
		/// other.
		/// </summary>
		public int? ClaimantId { get; set; }
		public int? CaseOwnerCaseworkerId { get; set; }
		public string ExaminerName { get; set; }
		public string ExaminerPhoneNumber { get; set; }
		public string ProductClaimNumber { get; set; }
		public int? TierId { get; set; }
		public string ProductTypeName { get; set; }
		public string ProductName { get; set; }
		public string ClaimantName { get; set; }
		/// <summary>
		/// StatusId, ClaimantProductStatusId and ClaimantCarrierProductStatusId are separate
		/// properties with no code linking them, so each must be set on its own.
		/// ClaimantCarrierProductStatus holds text, not an id.
		/// </summary>
		public int? StatusId { get; set; }
		public string ClaimantCarrierProductStatus { get; set; }
        public int? ClaimantCarrierProductStatusId { get; set; }
		/// <summary>
		/// Claimant, Deceased and Coverages get no value in the constructor, so they are null until
		/// assigned.
		/// </summary>
		public Claimant Claimant { get; set; }
        public Person Deceased { get; set; }
		public bool HasPendingDocuments { get; set; }
		public List<ClaimCoverage> Coverages { get; set; }
		public string ClaimSetProductReferenceNumber { get; set; }
        public string DeceasedName { get; set; }


        #endregion
    }
}
