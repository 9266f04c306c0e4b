/*
 * Holds the claimant display entries for one claim set. LoadAsync replaces Claimants with what the
 * claim set service returns for the id in the parameter. It raises no OnChange and leaves the
 * loading flags as they are, so the caller decides when to re-render.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.CaseworkerModels;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.ComponentModels.Notes;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class ClaimSetClaimantViewModel(ClaimSetService service, ILogger<ClaimSetClaimantViewModel> logger) : IViewModel<IntParameter>
{
    private readonly ILogger<ClaimSetClaimantViewModel> _logger = logger;
    private readonly ClaimSetService _service = service;
    public Action OnChange { get; set; }
    public bool IsLoaded { get; }
    public bool IsLoading { get; }
    public IEnumerable<IClaimantDisplay> Claimants { get; set; }
    public async Task LoadAsync(IntParameter parameter)
    {
        Claimants = await _service.GetClaimantsAsync(parameter.Id);
    }
}
