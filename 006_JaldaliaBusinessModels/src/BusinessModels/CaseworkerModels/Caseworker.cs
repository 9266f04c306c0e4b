/*
 * Describes a caseworker account with contact, login and status fields, plus lists of carrier
 * product settings and groups. Three read-only properties build display names from FirstName,
 * LastName and Login.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Models.BusinessModels;

namespace Jaldalia.Business.Models.BusinessModels.CaseworkerModels
{
    public class Caseworker
    {
        public int CaseworkerId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string Login { get; set; }
        /// <summary>
        /// With FirstName "Ann", LastName "Lee" and Login "alee", Name gives "Ann Lee", UniqueName
        /// "Ann Lee [alee]" and LastNameFirst "Lee, Ann"; a null part becomes empty text.
        /// </summary>
        public string Name => FirstName + " " + LastName;
        public string UniqueName => $"{FirstName} {LastName} [{Login}]";
        public string LastNameFirst => LastName + ", " + FirstName;
        public string ContactPhone { get; set; }
        public bool Active { get; set; }
        public bool ProductEnabled { get; set; }
        public bool Locked { get; set; }
        public int InsuranceAgencyId { get; set; }
        /// <summary>
        /// There is no constructor, so Products and CaseworkerGroups are null until assigned.
        /// </summary>
        public List<CaseworkerCarrierProduct> Products { get; set; }
        public int? FailedAttempts { get; set; }
        public int LoginAccountId { get; set; }
        public int AccountStatusId { get; set; }
        public List<CaseworkerGroup> CaseworkerGroups { get; set; }
        public int? LifeWaiverAdminId { get; set; }
    }
}
