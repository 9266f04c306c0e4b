/*
 * Toggleable popup. While shown, it renders a focusable wrapper with a close icon and the caller's
 * child content; while hidden, it renders nothing at all. Visibility lives only in the private
 * flag, which Pop changes and IsVisible reads.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Jaldalia.Business.Global.RazorComponents;

public class Popup : ComponentBase
{
    /// <summary>
    /// Refilled by the element capture on each render while the popup is shown.
    /// </summary>
    private ElementReference popUp;

    [Parameter]
    public RenderFragment ChildContent { get; set; }

    [Parameter]
    public string WrapperClass { get; set; }


    private bool _show;


    public bool IsVisible()
    {
        return _show;
    }

    /// <summary>
    /// With no argument the flag flips; with true or false it is set to that value. This method
    /// does not call StateHasChanged itself.
    /// </summary>
    public void Pop(bool? show = null)
    {
        _show = show == null ? !_show : (bool) show;
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (_show)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "tabindex", "0");
            // WrapperClass is appended after the fixed classes; a null value leaves just "wrap
            // popup-show ".
            __builder.AddAttribute(2, "class", "wrap popup-show " + WrapperClass);
            __builder.AddAttribute(3, "b-t14jwma1mc");
            __builder.AddElementReferenceCapture(4, (__value) => popUp = __value);
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "close");
            __builder.AddAttribute(7, "b-t14jwma1mc");
            __builder.OpenElement(8, "span");
            // The close icon calls Pop(false) rather than toggling, so every click hides. Because
            // the callback targets this component, the re-render that follows removes the markup.
            __builder.AddAttribute(9, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>((object) this, (Action) (() => Pop(false))));
            __builder.AddAttribute(10, "class", "material-icons-round cancel");
            __builder.AddAttribute(11, "b-t14jwma1mc");
            __builder.AddContent(12, "cancel");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(13, "\r\n        ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "popup-content");
            __builder.AddAttribute(16, "b-t14jwma1mc");
            __builder.AddContent(17, ChildContent);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
