/*
 * Bundles the keys tied to one login: the login name and the non-nullable account, person and
 * agency ids, plus optional job-seeker, caseworker, claimant and address ids.
 */
namespace Jaldalia.Business.Models.BusinessModels

{
    public class UserKeys
    {
        public string Login { get; set; }
        public int LoginAccountId { get; set; }
        public int PersonId { get; set; }
        public int InsuranceAgencyId { get; set; }
        public int? JobSeekerAccountId { get; set; }
        public int? CaseworkerId { get; set; }
        public int? ClaimantId { get; set; }
        public int? AddressId { get; set; }
    }
}
