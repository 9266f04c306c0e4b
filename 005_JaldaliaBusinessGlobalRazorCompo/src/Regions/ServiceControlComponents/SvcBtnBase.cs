using System.Net.Http;
using System.Threading.Tasks;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

/// <summary>
/// A razor URL-based component for generic service control dialogs (e.g. change status, select value)
/// such as those used in Region detail service controls.
/// Provides common controls, methods, and parameters for use by various service control
/// actions.  However, this type is used for Region service control instances.
/// </summary>
/// <typeparam name="TRequestModel">
/// Request model that will be passed to API in the _PostToApiAsync_ method.
/// </typeparam>
/// <typeparam name="TViewModel">
/// Interface type that allows reusing inherited classes for viewmodel subscriptions.
/// </typeparam>
public abstract class SvcBtnBase<TRequestModel, TViewModel> : ComponentViewModelBase<TViewModel>, IServiceControlAction<TRequestModel>
    where TRequestModel : new()
    where TViewModel : class, IViewModel
{
    /// <summary>
    /// Clients come from the factory under the Authorized name, so each call carries the authorized
    /// client's configuration.
    /// </summary>
    [Inject] public IHttpClientFactory _httpClientFactory { get; set; }

    [Inject] private IFtNotification Notification { get; set; }

    /// <summary>
    /// Indicates whether or not this control is visible.
    /// </summary>
    public bool IsVisible { get; set; }

    [CascadingParameter]
    public HashidsNet.IHashids Hashids { get; set; }

    /// <summary>
    /// Region being searched using this component.
    /// </summary>
    [Parameter, EditorRequired] public BusinessRegion Region { get; set; }

    /// <summary>
    /// Unique key for Region.
    /// </summary>
    [Parameter, EditorRequired] public string RegionKey { get; set; }

    /// <summary>
    /// Shared with the parent list; this component writes its RenderAsync into the button's
    /// OnRenderControl.
    /// </summary>
    [Parameter, EditorRequired] public RegionServiceControlButton SelectedButton { get; set; }

    /// <summary>
    /// Event to be called when a service control with this component is finished execution.
    /// </summary>
    [Parameter] public EventCallback<TRequestModel> OnAfterExecute { get; set; }

    /// <summary>
    /// Request parameter for the service control's PostToApi call.
    /// </summary>
    internal TRequestModel RequestObject { get; set; } = new();

    /// <summary>
    /// OnParametersSet ensures that the Handler is set once we have the selected
    /// component.  OnInitialized would not fire the handler at the right time.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (SelectedButton != null)
        {
            // Overwritten on every parameter set, so the button always points at the latest
            // component instance.
            SelectedButton.OnRenderControl = RenderAsync;
        }

        base.OnParametersSet();
    }

    internal virtual async Task ExecuteServiceControl()
    {
        var http = _httpClientFactory.CreateClient(HttpClientNames.Authorized);
        // A missing cascaded Hashids or Region leaves an empty segment in the route rather than
        // throwing here.
        var regionKey = Hashids?.EncodeHex(RegionKey);

        // The endpoint is chosen by the button's Id; RequestObject is one instance reused across
        // executions, so values persist between runs.
        var result = await http.PostToApiAsync<TRequestModel, bool>($"Region/{Region?.Value}/Key/{regionKey}/SvcCtrlUnit/{SelectedButton.Id}",
            RequestObject);
        if (result.Successful)
        {
            Notification.Show(result.Message, "success");
            // OnSuccess runs before OnAfterExecute, so the parent reloads only after the control's
            // own follow-up has finished.
            await OnSuccess();
            await OnAfterExecute.InvokeAsync(RequestObject);
        }
        else
        {
            Notification.Show(result.Message, "error");
        }
    }

    internal abstract Task OnSuccess();

    public abstract override void OnViewModelChange();

    public abstract Task RenderAsync();
}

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
    /// One instance lives until a subclass replaces it, so values set for one button stay in it
    /// until then.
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
        // Kept, as OnSuccess may give the dialog a new RequestObject for the next run.
        var sentRequest = RequestObject;
        var apiResponse = await httpClient.PostToApiAsync<TRequestModel, bool>(
            $"Region/{Region?.Value}/Key/{hashedRegionKey}/SvcCtrlUnit/{SelectedButton!.Id}",
            sentRequest);

        

        // On failure the dialog stays open and OnSuccess is skipped, so the user can retry.
        if (apiResponse.Successful)
        {
            Notification.Show(apiResponse.Message, "success");
            await OnSuccess();
            await OnAfterExecute.InvokeAsync(sentRequest);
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
