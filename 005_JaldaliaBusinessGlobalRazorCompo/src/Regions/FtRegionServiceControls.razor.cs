/*
 * Fetches the region's service-control buttons from the API on initialization and renders one
 * FtRegionServiceControl per button, together with a tooltip that lists the reasons a control is
 * disabled. The request URL combines Region.Value with the hex-encoded RegionKey. When a child
 * control reports execution, the component raises its own OnAfterExecute, refetches the buttons
 * and reloads the claim set.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;
using Jaldalia.Business.Models.BusinessModels.Region;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Regions;

public class FtRegionServiceControls : ComponentBase
{
    [Parameter, EditorRequired] public BusinessRegion Region { get; set; }

    [Parameter, EditorRequired] public string RegionKey { get; set; }

    /// <summary>
    /// Injected as a task and awaited on each load.
    /// </summary>
    [Inject] private Task<HashidsNet.IHashids> _hashIdsTask { get; set; }

    /// <summary>
    /// Null until the first successful fetch. A failed fetch keeps the previous buttons.
    /// </summary>
    private RegionServiceControlButton[] _serviceButtons;

    [Inject] private ILogger<FtRegionServiceControls> Logger { get; set; }

    [Inject] private ClaimSetViewModel ClaimSetViewModel { get; set; }

    [Inject] private IJSRuntime JsRuntime { get; set; }

    [Inject] private IFtNotification NotificationComponent { get; set; }

    [Inject] private IHttpClientFactory HttpClientFactory { get; set; }

    [Parameter] public EventCallback<FtRegionServiceControls> OnAfterExecute { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The template reads the disabled reasons from a data attribute on elements with the
        // disabled-reasons class inside the button wrap.
        builder.OpenComponent<TelerikTooltip>(0);
        builder.AddComponentParameter(1, "TargetSelector", ".service-control-button-wrap .disabled-reasons");
        builder.AddComponentParameter(2, "Position", TooltipPosition.Top);
        builder.AddComponentParameter(3, "ShowOn", TooltipShowEvent.Hover);
        builder.AddComponentParameter(4, "Template", (RenderFragment<TooltipTemplateContext>)RenderDisabledReasons);
        builder.CloseComponent();

        // No buttons are rendered until a fetch succeeds.
        if (_serviceButtons != null)
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "service-control-button-wrap");
            foreach (var button in _serviceButtons)
            {
                builder.OpenComponent<FtRegionServiceControl>(7);
                builder.AddComponentParameter(8, "Region", Region);
                builder.AddComponentParameter(9, "RegionKey", RegionKey);
                builder.AddComponentParameter(10, "SelectedButton", button);
                builder.AddComponentParameter(11, "OnAfterExecute",
                    EventCallback.Factory.Create<FtRegionServiceControl>(this, item => InvokeOnServiceControlExecute()));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }
    }

    /// <summary>
    /// Renders the list of reasons a service control is disabled.
    /// </summary>
    private RenderFragment RenderDisabledReasons(TooltipTemplateContext context) => tooltipBuilder =>
    {
        // With no such attribute the tooltip renders nothing.
        if (context.DataAttributes.TryGetValue("disabledreasons", out var reasons))
        {
            tooltipBuilder.AddMarkupContent(0, "<p>Disabled due to:</p>");
            tooltipBuilder.OpenElement(1, "ol");
            // The reasons arrive joined by "|", e.g. "A|B" renders two list items.
            foreach (var reason in reasons.Split("|"))
            {
                tooltipBuilder.OpenElement(2, "li");
                tooltipBuilder.AddContent(3, reason);
                tooltipBuilder.CloseElement();
            }

            tooltipBuilder.CloseElement();
        }
    };

    protected override async Task OnInitializedAsync()
    {
        await LoadServiceControls();
        await base.OnInitializedAsync();
    }

    private async Task LoadServiceControls()
    {
        var http = HttpClientFactory.CreateClient(HttpClientNames.Authorized);
        // The Hashids task is awaited outside the try, so a failure there is not caught below.
        var regionKey = (await _hashIdsTask).EncodeHex(RegionKey);

        try
        {
            var response =
                await http.GetFromApiAsync<RegionServiceControlButton[]>($"Region/{Region.Value}/Key/{regionKey}/SvcCtrlUnits");
            if (response.Successful)
            {
                _serviceButtons = response.Result;
            }
        }
        catch (Exception e)
        {
            // The exception is logged and not rethrown, so the component still renders without
            // buttons.
            Logger.LogCritical(e, nameof(LoadServiceControls));
        }
    }

    /// <summary>
    /// The parent callback runs before the refetch, and the claim set reload with refreshState runs
    /// last.
    /// </summary>
    public async Task InvokeOnServiceControlExecute()
    {
        await OnAfterExecute.InvokeAsync(this);
        await LoadServiceControls();
        await ClaimSetViewModel.Reload(refreshState: true);
    }
}
