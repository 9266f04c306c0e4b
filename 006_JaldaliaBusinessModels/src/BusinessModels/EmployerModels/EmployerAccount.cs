/*
 * Employer account record: company details and contacts, an address referenced by id, an enabled
 * flag, created and updated times, the owning agency, a reference number and an optional portal
 * close date. The constructor leaves every property at its default.
 */
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.EmployerModels
{
    public class EmployerAccount
    {
        public EmployerAccount() 
        {
        
        }

        public int EmployerAccountId { get; set; }
        public int AccountStatusId { get; set; }
        public string? CompanyName { get; set; }
        /// <summary>
        /// Holds only the address id. The address itself is not carried on this model.
        /// </summary>
        public int CompanyAddressId { get; set; }
        public string? CompanyWebsite { get; set; }
        public string? LogoPath { get; set; }
        public string? ContactEmail { get; set; }
        public string? ContactPhone { get; set; }
        public string? ContactTitle { get; set; }
        public string? FaxNumber { get; set; }
        public bool Enabled { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime UpdatedDate { get; set; }
        public int InsuranceAgencyId { get; set; }
        public string? ReferenceNumber { get; set; }
        public DateTime? PortalCloseDate { get; set; }
    }
}
