/*
 * A base organization record with an address, and a generic subclass that adds a member collection
 * typed to any OrganizationMember subclass.
 */
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.Agent
{
    public class Organization
    {
        public int Id { get; set; }
        public int OrganizationTypeId { get; set; }
        public string Name { get; set; }
        public string ReferenceNumber { get; set; }
        public bool Enabled { get; set; }
        public AccountAddress Address { get; set; }
    }

    public class Organization<T> : Organization
            where T : OrganizationMember
    {
        /// <summary>
        /// Not initialised, so it is null until something sets it.
        /// </summary>
        public ICollection<T> Members { get; set; }
    }
}
