/*
 * Describes one coverage on a claimant's carrier product claim: its claim and reference numbers,
 * coverage name and display text, and its status.
 */
namespace Jaldalia.Business.Models.BusinessModels {
	public class ClaimCoverage {
		#region "Data Members"
		public int ClaimantCarrierProductId { get; set; }
		public string ProductClaimNumber { get; set; }
		public string CoverageName { get; set; }
		public string DisplayText { get; set; }
		public int ClaimantCoverageTypeId { get; set; }
		/// <summary>
		/// StatusId may be null. Status and StatusDisplayName are separate strings and are not
		/// derived from it.
		/// </summary>
		public int? StatusId { get; set; }
		public string Status { get; set; }
		public string StatusDisplayName { get; set; }
		public string ReferenceNumber { get; set; }
		public bool Enabled { get; set; }
		#endregion
	}
}
