/*
 * Flattens a claimant and one of that claimant's carrier product claims into a single record of
 * IDs, name, closed flag and status IDs. The two-argument constructor does the copying. The empty
 * constructor leaves every property at its default, so callers can fill it by hand.
 */
using Jaldalia.Business.Global;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;

namespace Jaldalia.Business.Models.BusinessModels {
	public class ActiveClaim {
		public ActiveClaim()
		{
			
		}

		/// <summary>
		/// Identity, name, owner and account fields come from claimant, and the three
		/// claimant-carrier-product status IDs come from claim. A null argument throws
		/// NullReferenceException at its first read. ProductClaimNumber is not copied and stays
		/// null.
		/// </summary>
		public ActiveClaim(Claimant claimant, ClaimantCarrierProduct claim) 
		{
			ClaimantId = claimant.ClaimantId;
			LoginAccountId = claimant.LoginAccountId;
			ClaimID = claimant.ClaimID;
			PolicyNumber = claimant.PolicyNumber;
			IncidentNumber = claimant.IncidentNumber;
			IncidentNumberId = claimant.IncidentNumberId;
			CarrierProductId = claimant.CarrierProductId;
			FirstName = claimant.FirstName;
			LastName = claimant.LastName;
			Closed = claimant.Closed;
			CaseOwnerCaseworkerId = claimant.CaseOwnerCaseworkerId;
			AccountStatusId = claimant.AccountStatusId;

			ClaimantCarrierProductId = claim.ClaimantCarrierProductId;
			ClaimantProductClaimStatusId = claim.ClaimantProductClaimStatusId;
			ClaimantProductStatusId = claim.ClaimantProductStatusId;
		}

		#region "Private Variables"

		#endregion
		
		#region "Data Properties"

		public int ClaimantId { get; set; }		
		public int LoginAccountId { get; set; }		
		public string ClaimID { get; set; }		
		public string PolicyNumber { get; set; }		
		public string IncidentNumber { get; set; }		
		public int? IncidentNumberId { get; set; }		
		public int CarrierProductId { get; set; }		
		public string FirstName { get; set; }		
		public string LastName { get; set; }		
		public string ProductClaimNumber { get; set; }		
		public bool Closed { get; set; }		
		public int? CaseOwnerCaseworkerId { get; set; }		
		public int? AccountStatusId { get; set; }		
		public int? ClaimantCarrierProductId { get; set; }		
		public int? ClaimantProductClaimStatusId { get; set; }		
		public int? ClaimantProductStatusId { get; set; }		


		#endregion

	}
}
