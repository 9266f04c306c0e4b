/*
 * Carries a caseworker's login and account fields in a flat shape, together with one insurance
 * agency id and a product flag.
 */
namespace Jaldalia.Business.Models.BusinessModels.CaseworkerModels
{
    public class CaseworkerAgencyProduct
    {
        public int InsuranceAgencyId { get; set; }
        public int CaseWorkerId { get; set; }
        public int LoginAccountId { get; set; }
        public bool Active { get; set; }
        public int? FailedAttempts { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Login { get; set; }
        public string ContactPhone { get; set; }
        /// <summary>
        /// Locked is nullable here, unlike Caseworker.Locked, so copying into Caseworker needs a
        /// value for null.
        /// </summary>
        public bool? Locked { get; set; }
        public int AccountStatusId { get; set; }
        public bool ProductEnabled { get; set; }
    }
}
