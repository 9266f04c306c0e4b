using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.EmployerModels;

namespace Jaldalia.Business.Models.ResponseModels.Employer;

/// <summary>
/// The ClaimSetResponse model.
/// </summary>
public class ClaimSetResponse
{
    /// <summary>
    /// Gets or sets the ClaimSet.
    /// </summary>
    public ClaimSet ClaimSet { get; set; }

    /// <summary>
    /// Gets or sets the EmployerAccount.
    /// </summary>
    public EmployerAccount EmployerAccount { get; set; }

    /// <summary>
    /// Gets or sets the ClaimSet identifier.
    /// </summary>
    public int ClaimSetId { get; set; }
}
