/*
 * Renders a label text and a value side by side in one wrapper div, with the caller's CssClass and
 * Size added as classes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

public partial class Label : ComponentBase
{
    [Parameter]
    public string LabelText { get; set; }

    [Parameter]
    public string Size { get; set; }

    [Parameter]
    public string Value { get; set; }

    /// <summary>
    /// Defaults to true; setting it to false adds the wrap-value class to the wrapper.
    /// </summary>
    [Parameter]
    public bool InLine { get; set; } = true;

    [Parameter]
    public string CssClass { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        // Example: CssClass null, Size "small" and InLine false give "label-wrap  small
        // wrap-value".
        __builder.AddAttribute(1, "class", $"label-wrap {CssClass} {Size} {(InLine ? string.Empty : "wrap-value")}");
        __builder.AddAttribute(2, "b-jcrgkchfl4");

        __builder.OpenElement(3, "label");
        __builder.AddAttribute(4, "b-jcrgkchfl4");
        __builder.OpenElement(5, "span");
        __builder.AddAttribute(6, "class", "label-span");
        __builder.AddAttribute(7, "b-jcrgkchfl4");
        __builder.AddContent(8, LabelText);
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.AddMarkupContent(9, "\r\n    ");

        __builder.OpenElement(10, "span");
        __builder.AddAttribute(11, "class", "value");
        __builder.AddAttribute(12, "b-jcrgkchfl4");
        // LabelText and Value are added as text content, so any markup in them is encoded rather
        // than interpreted.
        __builder.AddContent(13, Value);
        __builder.CloseElement();

        __builder.CloseElement();
    }
}
