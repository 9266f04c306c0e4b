/*
 * Carries what one claim status change needs in a single object. It names the agency, carrier
 * product and claimant it applies to, and the life waiver status and reason IDs with their display
 * names. It also holds the caseworker and login account making the change, and a free-text reason
 * beside a default one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Jaldalia.Business.Models.BusinessModels {

	public class ChangeClaimStatusData
	{
		#region Public properties

		public int InsuranceAgencyId { get; set; }
		public int CarrierProductId { get; set; }
		public int ClaimantId { get; set; }
		public int ClaimantLoginAccountId { get; set; }
		public string StatusChangeReason { get; set; }
		public int TrackChangeTypeId { get; set; }
		public DateTime? ChangeDateTime { get; set; }
		public int? LifeWaiverClaimStatusId { get; set; }
		public int? LifeWaiverStatusReasonId { get; set; }
		public int ChangingCaseworkerId { get; set; }
		public bool OverWrite { get; set; }
		public int ChangingLoginAccountId { get; set; }
		public string LifeWaiverClaimStatusName { get; set; }
		public string ProductDisplayName { get; set; }
		public string DefaultStatusChangeReason { get; set; }

		#endregion Public properties

	}
}
