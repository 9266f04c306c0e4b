/*
 * Holds integer ids for a claimant dashboard; the constructor starts the list empty rather than
 * null.
 */
using System.Collections.Generic;

namespace Jaldalia.Business.Models.PageModels.Claimant;

public class DashboardPageModel
{
    public DashboardPageModel()
    {
        ClaimantCarrierProductIds = new List<int>();
    }
    public List<int> ClaimantCarrierProductIds { get; set; }
}
