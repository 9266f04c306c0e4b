/*
 * Base member record that links a person and a login account to an address; OrganizationAgent
 * extends it and Organization<T> collects it.
 */
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.Agent
{
    public class OrganizationMember
    {
        public int PersonId { get; set; }
        public int LoginAccountId { get; set; }
        public AccountAddress Address { get; set; }
        public int OrganizationMemberId { get; set; }
    }
}
