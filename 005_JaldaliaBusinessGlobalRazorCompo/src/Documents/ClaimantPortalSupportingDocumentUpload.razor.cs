/*
 * Decodes the hashed claim id parameter into a number once the component initializes, then
 * dispatches a Fluxor action that loads the claims into the shared ClaimsState. The Hashids
 * service is injected as a task, so it must be awaited before any decoding can happen.
 */
using Fluxor;
using Fluxor.Blazor.Web.Components;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Client.Store.Claims;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Document;

namespace Jaldalia.Business.Global.RazorComponents.Documents;

public partial class ClaimantPortalSupportingDocumentUpload : FluxorComponent
{
    [Inject]
    private ISupportingDocumentUploader Uploader { get; set; }

    [Inject]
    private Task<IHashids> HashidsTask { get; set; }

    [Inject]
    private IState<ClaimsState> ClaimsState { get; set; }

    [Inject]
    private IDispatcher Dispatcher { get; set; }


    [Parameter]
    public string HashedClaimId { get; set; }
    [Parameter]
    public Func<DocumentRecord, Task> OnComplete { get; set; }

    private int? _carrierProductId;
    private int _claimantCarrierProductId;
    protected override async Task OnInitializedAsync()
    {
        var hashids = await HashidsTask;
        // Decode returns an array of numbers and only the first is kept. A hash that decodes to
        // nothing gives an empty array, and the index then throws IndexOutOfRangeException.
        _claimantCarrierProductId = hashids.Decode(HashedClaimId)[0]; 
        // Loads the claims, or serves those already loaded, so a claim opened directly finds its product.
        Dispatcher.Dispatch(new GetClaims(false));
        await base.OnInitializedAsync();
    }
}
