/*
 * Holds the running portal application and its optional insurance agency details, and derives the
 * agency id and route prefix from them.
 */
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

namespace Jaldalia.Business.Global.Client;

public class ClientApplicationInformation(ApplicationIds applicationId, InsuranceAgencyDetails? details)
{
	public InsuranceAgencyDetails? InsuranceAgencyDetails { get; } = details;

	public ApplicationIds ApplicationId { get; } = applicationId;

	public int? InsuranceAgencyId => InsuranceAgencyDetails?.InsuranceAgencyID;

	/// <summary>
	/// Both reviewer applications share the "Examiner" route, and any unlisted application id
	/// yields an empty string.
	/// </summary>
	public string RouteBase => ApplicationId switch
	{
		ApplicationIds.EmployerPortal => "Employer",
		ApplicationIds.ClaimantPortal => "Claimant",
		ApplicationIds.AgentPortal => "Agent",
		ApplicationIds.ResidentReviewer or ApplicationIds.ERinProgress => "Examiner",
		_ => String.Empty
	};
}
