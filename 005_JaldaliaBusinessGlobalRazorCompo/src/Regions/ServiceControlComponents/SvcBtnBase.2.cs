using System.Net.Http;
using System.Threading.Tasks;
using HashidsNet;
using Jaldalia.Business.Global.Client;
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Global.Client.ViewModels;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

/// <summary>
/// Base for the service-control pop-ups: a subclass fills RequestObject, then ExecuteServiceControl
/// posts it and reports the outcome.
/// </summary>
public abstract class SvcBtnBase<TRequestModel> : ComponentBase
    where TRequestModel : new()
{
    #region DI

    /// <summary>
    /// Interface that allows us to create http clients
    /// </summary>
    [Inject]
    public IHttpClientFactory? _httpClientFactory { get; set; }
    [Inject] private IFtNotification Notification { get; set; }
    [CascadingParameter]
    public IHashids? Hashids { get; set; }


    #endregion

    #region Component Parameters

    /// <summary>
    /// Region Type = Enum
    /// </summary>
    [Parameter, EditorRequired] public BusinessRegion Region { get; set; }
    /// <summary>
    /// Hashed/unhashed unique key value of identifier for the regionType (ie If Agency then agencyId will be used. If Customer then CustomerId will be used)
    /// </summary>
    [Parameter, EditorRequired] public string RegionKey { get; set; }
    
    /// <summary>
    /// Selected button from the service control dropdown
    /// </summary>
    [Parameter, EditorRequired] public RegionServiceControlButton? SelectedButton { get; set; }

    /// <summary>
    /// Raised only after a successful call, and after OnSuccess has run, with the request that was
    /// sent.
    /// </summary>
    [Parameter]
    public EventCallback<TRequestModel> OnAfterExecute { get; set; }

    #endregion

    #region Component Variables

    public bool IsVisible { get; set; } = false;
    public bool Executing { get; set; } = false;
    


    /// <summary>
    /// One instance lives for the component's lifetime, so values set for one button stay in it
    /// unless a subclass resets them.
    /// </summary>
    internal TRequestModel RequestObject { get; set; } = new();
    #endregion



    #region Component Methods
    /// <summary>
    /// Hands RenderAsync to the selected button each time parameters arrive, so the button can open
    /// this dialog later.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (SelectedButton != null)
            SelectedButton.OnRenderControl = RenderAsync;

        base.OnParametersSet();
    }

    
    /// <summary>
    /// Executing is set and rendered before the await so dialogs can show a loader while the
    /// request runs.
    /// </summary>
    internal virtual async Task ExecuteServiceControl()
    {
        Executing = true;
        StateHasChanged();
        var httpClient = _httpClientFactory.CreateClient(HttpClientNames.Authorized);
        // The key is hex-encoded here, so RegionKey must be a hex string; with no Hashids cascaded
        // the URL segment is empty.
        var hashedRegionKey = Hashids?.EncodeHex(RegionKey);
        var apiResponse = await httpClient.PostToApiAsync<TRequestModel, bool>(
            $"Region/{Region?.Value}/Key/{hashedRegionKey}/SvcCtrlUnit/{SelectedButton!.Id}",
            RequestObject);

        

        // On failure the dialog stays open and OnSuccess is skipped, so the user can retry.
        if (apiResponse.Successful)
        {
            Notification.Show(apiResponse.Message, "success");
            await OnSuccess();
            await OnAfterExecute.InvokeAsync(RequestObject);
        }
        else
            Notification.Show(apiResponse.Message, "error");


        // This is reached only when the post returns; if it throws, Executing stays true.
        Executing = false;

        StateHasChanged();
    }
    
    internal abstract Task RenderAsync();

    internal abstract Task OnSuccess();

    
    
    #endregion
}
