/*
 * Shows one upload button for each document the view model lists as pending upload for the given
 * region and key. Each time parameters are set, it reloads the region's documents and awaits the
 * injected Hashids instance. Buttons render only when the view model is loaded and that instance
 * is available; until then a loader bound to the view model is shown. Each button targets
 * "/Document/" plus the hashed record id, and a successful upload reloads the list.
 */
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Document;

namespace Jaldalia.Business.Global.RazorComponents;

public class RegionDocumentButtons : ComponentViewModelBase<RegionDocumentsViewModel>
{
    [Inject]
    private Task<IHashids> HashIdsTask { get; set; }


    private IHashids _hashIds;

    [Parameter]
    public BusinessRegion Region { get; set; }
    [Parameter]
    public string RegionKey { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        // The reload runs before the Hashids await, so the view model can be loaded while _hashIds
        // is still null. The render check requires both.
        await ReloadRegionDocuments();
        _hashIds = await HashIdsTask;
        await base.OnParametersSetAsync();
    }

    /// <summary>
    /// Also passed as each button's success callback, so a finished upload refreshes the pending
    /// list.
    /// </summary>
    private Task ReloadRegionDocuments()
    {
        return base.ViewModel.LoadAsync(new RegionParameters(Region, RegionKey, true));
    }


    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::Jaldalia.Business.Global.RazorComponents.Loader>(0);
        __builder.AddComponentParameter(1, "ViewModel", (object) (IViewModel) base.ViewModel);
        __builder.CloseComponent();
        if (base.ViewModel.IsLoaded && _hashIds != null)
        {
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "document-buttons");
            __builder.AddAttribute(4, "b-f1whe7t5z3");
            foreach (RegionDocumentRecord regionDocumentRecord in base.ViewModel.DocumentsPendingUploadList)
            {
                // Hashids encodes the integer record id as a string, so the endpoint carries the
                // encoded form rather than the raw number.
                string hashedDocumentRecordId = _hashIds.Encode(regionDocumentRecord.DocumentRecordId);
                string endpoint = "/Document/" + hashedDocumentRecordId;
                __builder.OpenComponent<global::Jaldalia.Business.Global.RazorComponents.Documents.UploadButton>(5);
                __builder.AddComponentParameter(6, "Label", (object) regionDocumentRecord.Name);
                __builder.AddComponentParameter(7, "Endpoint", (object) endpoint);
                __builder.AddComponentParameter(8, "OnSuccess", (object) new Func<Task>(ReloadRegionDocuments));
                __builder.CloseComponent();
            }
            __builder.CloseElement();
        }
    }

    public override void OnViewModelChange()
    {
    }
}
