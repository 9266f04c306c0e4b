/*
 * Renders a clickable div that holds an icon name as text in a material-icons-round span, plus
 * optional labelled content. Computed properties turn HasBackground, ChildContent, Size, Color and
 * ToolTipType into class names or a color string, and the render tree joins them into one class
 * attribute. Clicks and mouse-ups are forwarded to the OnClick and OnMouseUp callbacks.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Utilities.Extensions;


namespace Jaldalia.Business.Global.RazorComponents;

public partial class IconButton : ComponentBase
{
    [Parameter] public string Icon { get; set; }

    [Parameter] public RenderFragment ChildContent { get; set; }

    /// <summary>
    /// Defaults to true, so the bg class is present unless a caller turns it off.
    /// </summary>
    [Parameter]
    public bool HasBackground { get; set; } = true;

    [Parameter] public ToolTipTypes? ToolTipType { get; set; }

    [Parameter] public IconButtonSize? Size { get; set; }

    [Parameter] public IconButtonColor? Color { get; set; }

    [Parameter] public EventCallback OnClick { get; set; }

    [Parameter] public EventCallback OnMouseUp { get; set; }

    [Parameter] public string Class { get; set; }

    [Parameter] public string AriaLabel { get; set; }

    [Parameter] public string ToolTip { get; set; }

    [Parameter] public bool Hide { get; set; }

    private string _bgCss =>
        HasBackground
            ? "bg"
            : string.Empty;

    private string _contentCss =>
        ChildContent is not null
            ? "contentified"
            : string.Empty;

    /// <summary>
    /// A null Size falls to the default arm and adds no size class.
    /// </summary>
    private string _sizeCss =>
        Size switch
        {
            IconButtonSize.Micro => "micro",
            IconButtonSize.Small => "small",
            IconButtonSize.Medium => "medium",
            IconButtonSize.Large => "large",
            _ => string.Empty
        };

    /// <summary>
    /// Each named color maps to a fixed hex string. A null Color yields an empty string, and the
    /// span's style then ends with an empty color value.
    /// </summary>
    private string _iconColor =>
        Color switch
        {
            IconButtonColor.Black => "#212121",
            IconButtonColor.White => "#ffffff",
            IconButtonColor.Green => "#4CAF50",
            IconButtonColor.Yellow => "#CDDC39",
            IconButtonColor.Red => "#FF5722",
            IconButtonColor.Blue => "#2196F3",
            IconButtonColor.AngryHornet => "#EE980E",
            IconButtonColor.Cinnabar => "#E74C3C",
            _ => string.Empty
        };

    /// <summary>
    /// A null ToolTipType defaults to hover-tooltip. The class is applied only when ToolTip has
    /// content.
    /// </summary>
    private string _toolTipClass =>
        ToolTipType switch
        {
            ToolTipTypes.Hover => "hover-tooltip",
            ToolTipTypes.Click => "click-tooltip",
            _ => "hover-tooltip"
        };

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        // Both handlers are created even when no callback was supplied; InvokeAsync on an
        // EventCallback without a delegate does nothing.
        __builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnClick.InvokeAsync()));
        __builder.AddAttribute(2, "onmouseup", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnMouseUp.InvokeAsync()));
        // Click propagation is stopped only when OnClick has a delegate, so a button with no
        // handler lets the click bubble to its parents.
        __builder.AddEventStopPropagationAttribute(3, "onclick", OnClick.HasDelegate);
        __builder.AddAttribute(4, "aria-label", AriaLabel);
        // Empty parts leave extra spaces in the class string. For example, no content, no Class,
        // Size Small, HasBackground true and no ToolTip give "icon-button   small bg ".
        __builder.AddAttribute(5, "class", $"icon-button {_contentCss} {Class} {_sizeCss} {_bgCss} {(StringExtensions.HasContent(ToolTip) ? _toolTipClass : string.Empty)}");
        __builder.AddAttribute(6, "title", ToolTip);
        // A boolean attribute value makes Blazor write hidden when Hide is true and omit it when
        // Hide is false.
        __builder.AddAttribute(7, "hidden", Hide);
        __builder.AddAttribute(8, "b-k9we3bv2ec");

        __builder.OpenElement(9, "span");
        __builder.AddAttribute(10, "style", $"color: {(StringExtensions.HasContent(_iconColor) ? _iconColor : string.Empty)}");
        __builder.AddAttribute(11, "class", "material-icons-round");
        __builder.AddAttribute(12, "b-k9we3bv2ec");
        __builder.AddContent(13, Icon);
        __builder.CloseElement();

        // The label element and the contentified class both appear only when ChildContent is
        // given.
        if (ChildContent is not null)
        {
            __builder.OpenElement(14, "label");
            __builder.AddAttribute(15, "b-k9we3bv2ec");
            __builder.AddContent(16, ChildContent);
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }

    public enum IconButtonSize
    {
        Micro,
        Small,
        Medium,
        Large
    }

    public enum IconButtonColor
    {
        Black,
        White,
        Green,
        Yellow,
        Red,
        Blue,
        AngryHornet,
        Cinnabar
    }

    public enum ToolTipTypes
    {
        Hover,
        Click
    }
}
