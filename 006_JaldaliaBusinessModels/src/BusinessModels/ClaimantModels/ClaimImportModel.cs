/*
 * Gathers what one claim import needs: feed and agency ids, the case owner lookup, status and tier
 * text, nested claimant, claim, life waiver and active claim objects, and password fields. The
 * constructor creates each nested object, so they start non-null with default values.
 */
using Jaldalia.Business.Models.BusinessModels.CaseworkerModels;

namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimImportModel
    {
        public ClaimImportModel()
        {
            Keys = new UserKeys();
            CaseOwnerCaseworker = new Caseworker();
            Claimant = new Claimant();
            Claim = new ClaimantCarrierProduct();
            ClaimantLifeWaiverDetails = new ClaimantLifeWaiverDetails();
            ExistingActiveClaim = new ActiveClaim();
        }
        public int FeedId { get; set; }
        public int InsuranceAgencyId { get; set; }
        public int CarrierProductId { get; set; }
        /// <summary>
        /// This id is set on its own; it is not read from CaseOwnerCaseworker.CaseworkerId.
        /// </summary>
        public int? CaseOwnerCaseworkerId { get; set; }
        public string CaseOwnerCaseworkerLookup { get; set; }
        /// <summary>
        /// Joins the case owner's first and last names with a space, and returns empty only when
        /// CaseOwnerCaseworker is null. Right after construction both names are null, so the result
        /// is a single space " ".
        /// </summary>
        public string CaseOwnerName
        {
            get
            {
                if (CaseOwnerCaseworker != null)
                {
                    return CaseOwnerCaseworker.FirstName + " " + CaseOwnerCaseworker.LastName;
                }
                return string.Empty;

            }
        }
        public UserKeys Keys { get; set; }
        public bool ClaimExists { get; set; }
        public Caseworker CaseOwnerCaseworker { get; set; }
        public bool IsPrimary { get; set; }
        public string ClaimStatusCode { get; set; }
        public string ClaimStatusReason { get; set; }
        public string ClaimantPrimaryIcd10Code { get; set; }
        public string ClaimTier { get; set; }
        public Claimant Claimant { get; set; }
        public ClaimantCarrierProduct Claim { get; set; }
        public ClaimantLifeWaiverDetails ClaimantLifeWaiverDetails { get; set; }
        public ActiveClaim ExistingActiveClaim { get; set; }
        public string PasswordSalt { get; set; }
        public string HashedPassword { get; set; }
        public int EncryptionLevelId { get; set; }
    }
}
