/*
 * Holds the agent contact and policy details shown on a claim set, as strings that start empty
 * rather than null.
 */
using Jaldalia.Business.Models.BusinessModels.Agent;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;


public class ClaimSetAgent
{
    public string PolicyNumber { get; set; } = string.Empty;
    public string AgencyName { get; set; } = string.Empty;
    public string AgentName { get; set; } = string.Empty;
    public string AgentPhone { get; set; } = string.Empty;
    public string AgentFax { get; set; } = string.Empty;
    public string AgentEmail { get; set; } = string.Empty;

    public ClaimSetAgent()
    {
        
    }

    /// <summary>
    /// Copies the six matching fields from an organization agent; passing null throws a
    /// NullReferenceException at the first read.
    /// </summary>
    public ClaimSetAgent(OrganizationAgent agent)
    {
        AgencyName = agent.AgencyName;
        AgentEmail = agent.AgentEmail;
        AgentFax = agent.AgentFax;
        AgentName = agent.AgentName;
        AgentPhone = agent.AgentPhone;
        PolicyNumber = agent.PolicyNumber;
    }
}
