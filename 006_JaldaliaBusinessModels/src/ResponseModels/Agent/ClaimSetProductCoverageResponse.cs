/*
 * One claim set coverage, with status given as a nullable id and as a display name, the coverage
 * type name, and the caseworker nested.
 */
namespace Jaldalia.Business.Models.ResponseModels.Agent;

using Jaldalia.Business.Models.BusinessModels.CaseworkerModels;

public class ClaimSetProductCoverageResponse
{
    public int? ClaimSetProductCoverageId { get; set; }

    public string ReferenceNumber { get; set; }

    public int? StatusId { get; set; }

    public string StatusName { get; set; }

    public string CoverageTypeName { get; set; }

    public Caseworker Caseworker { get; set; }
}
