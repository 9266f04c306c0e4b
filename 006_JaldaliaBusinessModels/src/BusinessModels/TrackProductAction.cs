/*
 * Describes an action of a given type that a login account took on a claimant carrier product. It
 * carries an optional closure reason, a required notify override flag, and optional previous and
 * new case owners.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
public class TrackProductAction
    {
        public int ClaimantCarrierProductId { get; set; }
        public int ChangingLoginAccountId { get; set; }
        public int ActionType { get; set; }
        public int? ClosureReasonId { get; set; }
        public bool OverrideNotify { get; set; }
        public int? PreviousCaseOwnerCaseworkerId { get; set; }
        public int? NewCaseOwnerCaseworkerId { get; set; }
    }
}
