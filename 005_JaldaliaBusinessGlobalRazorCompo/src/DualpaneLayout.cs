/*
 * Passes the Telerik splitter's rendered element to the browser function SetPanes exactly once,
 * after the first render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents;

public partial class DualpaneLayout
{
    [Inject]
    public IJSRuntime JSRuntime { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // Component references are set only after rendering, so the first render is the earliest
        // point the element exists.
        if (firstRender)
        {
            JSRuntime.InvokeVoidAsync("SetPanes", TelerikSplitterRef.Element);
        }
    }
}
