/*
 * Wraps a Telerik window with a title, content, size bounds and a modal flag, centring it
 * horizontally and placing it vertically relative to the current scroll position. Visibility is
 * two-way bound through Visible and VisibleChanged. The position is recomputed every time
 * parameters are set. A negative top reported by the window is snapped back to 50px.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;

using Jaldalia.Business.Global.Client.Services.Js;


namespace Jaldalia.Business.Global.RazorComponents;

public partial class CpWindow
{
    private bool _visible;
    [Inject] private IScrollInfoService ScrollInfo { get; set; } = null!;

    [Inject] private ILogger<CpWindow> Logger { get; set; } = null!;

    #region Parameters
    [Parameter] [EditorRequired] public string? WindowTitle { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public bool Visible { get; set; }
    [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnCloseClick { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnMinimizeClick { get; set; }
    [Parameter] public string CssClass { get; set; }
    [Parameter] public string DistanceFromTop { get; set; } = "50px";
    [Parameter] public string DistanceFromLeft { get; set; } = "0px";
    [Parameter] public bool CanMinimize { get; set; } = true;
    [Parameter] public bool CanMaximize { get; set; } = true;
    [Parameter] public string Height { get; set; } = "auto";
    [Parameter] public string Width { get; set; } = "auto";
    [Parameter] public string MaxWidth { get; set; } = "90vw";
    [Parameter] public string MaxHeight { get; set; } = "90vh";
    [Parameter] public string MinWidth { get; set; } = "10vw";
    [Parameter] public string MinHeight { get; set; } = "10vh";
    [Parameter] public bool IsModal { get; set; } 
    #endregion
    private global::Telerik.Blazor.Components.TelerikWindow _window;
    protected override void OnParametersSet()
    {
        // Modal windows keep a fixed 50px top, while others sit 50px below the current vertical
        // scroll, so a YValue of 400 gives "450px".
        DistanceFromTop = IsModal ? "50px" : $"{ScrollInfo.YValue + 50}px";
        // Centres the window with CSS calc, so Width "600px" yields `calc(50vw - (600px / 2))`.
        DistanceFromLeft = "calc(50vw - (" + Width + " / 2))";
        base.OnParametersSet();
    }

    private async Task InternalVisibleChanged(bool value)
    {
        await VisibleChanged.InvokeAsync(value);
    }

    private async Task InternalOnCloseClick(MouseEventArgs arg)
    {
        // The parent's visibility binding is told false before the close callback runs, so the
        // callback sees the window already closed.
        await VisibleChanged.InvokeAsync(false);
        await OnCloseClick.InvokeAsync(arg);
    }

    private async Task OnTopChanges(string obj)
    {
        // A top value starting with "-" means the window has been placed above the viewport. It is
        // reset to 50px, and a re-render follows after a 300 ms delay.
        if (obj.StartsWith("-"))
        {
            DistanceFromTop = "50px";
            await Task.Delay(300);
            StateHasChanged();
        }
    }
}
