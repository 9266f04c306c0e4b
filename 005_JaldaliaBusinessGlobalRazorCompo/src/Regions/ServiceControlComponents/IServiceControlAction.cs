using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

/// <summary>
/// A region's service control: the button it belongs to, the region record it works on, and how
/// it renders when the button is clicked.
/// </summary>
public interface IServiceControlAction
{
    BusinessRegion Region { get; set; }

    string? RegionKey { get; set; }

    RegionServiceControlButton? SelectedButton { get; set; }

    /// <summary>
    /// Shows the control; the button's OnRenderControl points here.
    /// </summary>
    Task RenderAsync();
}

/// <summary>
/// A service control that posts a request and reports it once executed.
/// </summary>
public interface IServiceControlAction<TRequestModel> : IServiceControlAction
{
    EventCallback<TRequestModel> OnAfterExecute { get; set; }
}
