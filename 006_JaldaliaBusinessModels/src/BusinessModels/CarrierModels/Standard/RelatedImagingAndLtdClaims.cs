/*
 * Pairs an LTD claim with an imaging claim, each side holding a claimant number, a login account
 * id and a claim number string; data only.
 */
namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.Standard
{
    public class RelatedImagingAndLtdClaims
    {
        public int LtdClaimant { get; set; }
        public int LtdLoginAccountId { get; set; }
        public string LTDClaimNumber { get; set; }
        public int ImagingClaimant { get; set; }
        public int ImagingLoginAccountId { get; set; }
        public string ProductClaimNumber { get; set; }
    }
}
