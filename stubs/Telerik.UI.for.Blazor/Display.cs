// Part of a stand-in for Telerik UI for Blazor: buttons, icons, notifications, tooltips and skeletons.
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.FontIcons;
using Telerik.SvgIcons;

namespace Telerik.Blazor.Components;

/// <summary>A button with an optional FontIcon or ISvgIcon.</summary>
public class TelerikButton : ComponentBase
{
    [Parameter] public ButtonType ButtonType { get; set; }
    [Parameter] public object? Icon { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public string? Size { get; set; }
    [Parameter] public string? Rounded { get; set; }
    [Parameter] public string? FillMode { get; set; }
    [Parameter] public string? ThemeColor { get; set; }
    [Parameter] public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", ButtonType == ButtonType.Submit ? "submit" : "button");
        b.AddAttribute(2, "class", Ui.Css("k-button", Size is null ? null : "k-button-" + Size, Rounded is null ? null : "k-rounded-" + Rounded,
            $"k-button-{FillMode ?? "solid"}-{ThemeColor ?? "base"}", Class));
        b.AddAttribute(3, "onclick", OnClick);
        Ui.Icon(b, 4, Icon, Size);
        b.AddContent(15, ChildContent);
        b.CloseElement();
    }
}

/// <summary>Shows a font icon.</summary>
public class TelerikFontIcon : ComponentBase
{
    [Parameter] public FontIcon? Icon { get; set; }
    [Parameter] public string? ThemeColor { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => Ui.Icon(b, 0, Icon, null, ThemeColor);
}

/// <summary>Shows an SVG icon.</summary>
public class TelerikSvgIcon : ComponentBase
{
    [Parameter] public ISvgIcon? Icon { get; set; }
    [Parameter] public string? Size { get; set; }
    [Parameter] public string? ThemeColor { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => Ui.Icon(b, 0, Icon, Size, ThemeColor);
}

/// <summary>Pop-up messages at the top centre; each closes after its CloseAfter or when clicked.</summary>
public class TelerikNotification : ComponentBase
{
    private readonly List<NotificationModel> _shown = [];

    [Parameter] public NotificationVerticalPosition VerticalPosition { get; set; }
    [Parameter] public NotificationHorizontalPosition HorizontalPosition { get; set; }
    [Parameter] public AnimationType AnimationType { get; set; }
    [Parameter] public int AnimationDuration { get; set; }
    [Parameter] public string? Class { get; set; }

    /// <summary>Shows the message; a null model is ignored.</summary>
    public void Show(NotificationModel model)
    {
        if (model is null)
            return;
        _shown.Add(model);
        InvokeAsync(StateHasChanged);
        if (model.CloseAfter > 0)
            _ = Task.Delay(model.CloseAfter).ContinueWith(_ => InvokeAsync(() => Hide(model)));
    }

    private void Hide(NotificationModel model)
    {
        if (_shown.Remove(model))
            StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", Ui.Css("k-notification-group", Class));
        b.AddAttribute(2, "style", "position:fixed;top:0;left:50%;transform:translateX(-50%);z-index:10002;display:flex;flex-direction:column;gap:4px");
        foreach (var model in _shown)
        {
            b.OpenElement(3, "div");
            b.AddAttribute(4, "class", Ui.Css("k-notification", model.ThemeColor is null ? null : "k-notification-" + model.ThemeColor));
            b.AddAttribute(5, "role", "alert");
            b.AddAttribute(6, "style", "padding:8px 16px;border-radius:4px;cursor:pointer;color:" + (model.ThemeColor == "warning" ? "#000" : "#fff")
                + ";background:" + model.ThemeColor switch { "success" => "#37b400", "error" => "#f31700", "warning" => "#ffc000", "info" => "#0058e9", _ => "#555" });
            b.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Hide(model)));
            b.OpenElement(8, "div");
            b.AddAttribute(9, "class", "k-notification-content");
            b.AddContent(10, model.Text);
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();
    }
}

/// <summary>
/// Shows a tooltip beside any element matching TargetSelector, on hover or click: Template with the element's
/// data-* attributes, or else its title.
/// </summary>
public class TelerikTooltip : ComponentBase, IAsyncDisposable
{
    private DotNetObjectReference<JsCallback>? _ref;
    private IJSObjectReference? _listener;
    private (TooltipTemplateContext Context, string Title, double Left, double Top, double Right, double Bottom)? _shown;

    [Inject] private TelerikJs Js { get; set; } = default!;
    [Parameter] public string? TargetSelector { get; set; }
    [Parameter] public TooltipPosition Position { get; set; }
    [Parameter] public TooltipShowEvent ShowOn { get; set; }
    [Parameter] public RenderFragment<TooltipTemplateContext>? Template { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || TargetSelector is null)
            return;
        _ref = DotNetObjectReference.Create(new JsCallback
        {
            OnShow = (data, title, left, top, right, bottom) => InvokeAsync(() =>
            {
                _shown = (new TooltipTemplateContext { DataAttributes = data }, title, left, top, right, bottom);
                StateHasChanged();
            }),
            OnHide = () => InvokeAsync(() =>
            {
                _shown = null;
                StateHasChanged();
            })
        });
        _listener = await Js.Get("tooltip", TargetSelector, ShowOn == TooltipShowEvent.Click, _ref);
    }

    async ValueTask IAsyncDisposable.DisposeAsync()
    {
        try
        {
            if (_listener is not null)
                await _listener.InvokeVoidAsync("dispose");
        }
        catch (JSDisconnectedException)
        {
        }
        _ref?.Dispose();
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (_shown is not { } s)
            return;
        string Px(double v) => v.ToString("0.#", CultureInfo.InvariantCulture) + "px";
        var top = Position == TooltipPosition.Top;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "k-tooltip");
        b.AddAttribute(2, "role", "tooltip");
        b.AddAttribute(3, "style", Ui.Style(("position", "fixed"), ("z-index", "10003"), ("pointer-events", "none"), ("max-width", "300px"),
            ("background", "#333"), ("color", "#fff"), ("padding", "4px 8px"), ("border-radius", "4px"),
            ("left", Px(top ? (s.Left + s.Right) / 2 : s.Right + 6)), ("top", Px(top ? s.Top - 6 : (s.Top + s.Bottom) / 2)),
            ("transform", top ? "translate(-50%,-100%)" : "translateY(-50%)")));
        if (Template is not null)
            b.AddContent(4, Template(s.Context));
        else
            b.AddContent(5, s.Title);
        b.CloseElement();
    }
}

/// <summary>A grey placeholder shape shown while Visible.</summary>
public class TelerikSkeleton : ComponentBase
{
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public SkeletonShapeType ShapeType { get; set; }
    [Parameter] public SkeletonAnimationType AnimationType { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (!Visible)
            return;
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", Ui.Css("k-skeleton k-skeleton-circle k-skeleton-wave", Class));
        b.AddAttribute(2, "style", Ui.Style(("display", "inline-block"), ("width", Width), ("height", Height), ("background", "#e4e4e4"), ("border-radius", "50%")));
        b.CloseElement();
    }
}
