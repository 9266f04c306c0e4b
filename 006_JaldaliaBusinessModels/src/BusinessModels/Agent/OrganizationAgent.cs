/*
 * An organization member carrying agent contact details and policy references.
 */
namespace Jaldalia.Business.Models.BusinessModels.Agent
{
    public class OrganizationAgent : OrganizationMember
    {
        /// <summary>
        /// Holds both a policy list and a single PolicyNumber; nothing here keeps the two in step.
        /// </summary>
        public string[] PolicyNumbers { get; set; }
        public string PolicyNumber { get; set; }
        public string AgencyName { get; set; }
        public string AgentName { get; set; }
        public string AgentPhone { get; set; }
        public string AgentFax { get; set; }
        public string AgentEmail { get; set; }
        public string ReferenceNumber { get; set; }
    }
}
