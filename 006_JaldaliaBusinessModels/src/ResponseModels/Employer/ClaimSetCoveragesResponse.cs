using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

namespace Jaldalia.Business.Models.ResponseModels.Employer;

/// <summary>
/// The constructor starts the list empty, so callers can add to it without a null check unless a
/// setter replaces it with null.
/// </summary>
public class ClaimSetCoveragesResponse
{
    /// <summary>
    /// Instantiates the <see cref="ClaimSetCoveragesResponse"/>.
    /// </summary>
    public ClaimSetCoveragesResponse()
    {
        this.ClaimSetCoverages = new List<ClaimSetProductCoverage>();
    }

    /// <summary>
    /// Gets or sets list of claimset coverages.
    /// </summary>
    public List<ClaimSetProductCoverage> ClaimSetCoverages { get; set; }
}
