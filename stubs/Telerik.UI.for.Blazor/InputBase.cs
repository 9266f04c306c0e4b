// Part of a stand-in for Telerik UI for Blazor: value binding shared by its input components.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components;

/// <summary>
/// Binds Value/ValueChanged/ValueExpression, raises OnChange when the user commits a value and OnBlur,
/// and tells a cascading EditContext about changes. Attributes that match no parameter go on the element.
/// </summary>
public abstract class TelerikInputBase<TValue> : ComponentBase
{
    private FieldIdentifier? _field;
    private CancellationTokenSource? _debounce;
    private TValue? _shown;
    private bool _started;

    [CascadingParameter] private EditContext? EditContext { get; set; }
    [Parameter] public TValue Value { get; set; } = default!;
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }
    [Parameter] public EventCallback<object> OnChange { get; set; }
    [Parameter] public EventCallback<object> OnBlur { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? Width { get; set; }
    /// <summary>Milliseconds to wait after typing before ValueChanged.</summary>
    [Parameter] public int DebounceDelay { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object>? AdditionalAttributes { get; set; }

    /// <summary>The text the input shows.</summary>
    protected string? CurrentText { get; set; }

    protected override void OnParametersSet()
    {
        if (!_started || !EqualityComparer<TValue>.Default.Equals(Value, _shown))
        {
            _started = true;
            _shown = Value;
            CurrentText = ToText(Value);
        }
        _field = EditContext is not null && ValueExpression is not null ? FieldIdentifier.Create(ValueExpression) : null;
    }

    protected virtual string? ToText(TValue value) => value?.ToString();

    protected virtual bool TryParse(string? text, out TValue value)
    {
        value = Ui.To<TValue>(text)!;
        return true;
    }

    /// <summary>The element's classes; k-invalid when the EditContext has messages for the field.</summary>
    protected string InputClass(string baseClass) =>
        Ui.Css(baseClass, Class, _field is { } f && EditContext!.GetValidationMessages(f).Any() ? "k-invalid" : null);

    /// <summary>Sets Value and raises ValueChanged; a committed value also raises OnChange.</summary>
    protected async Task SetValueAsync(TValue value, bool commit)
    {
        _debounce?.Cancel();
        if (!EqualityComparer<TValue>.Default.Equals(value, Value))
        {
            Value = _shown = value;
            await ValueChanged.InvokeAsync(value);
            if (_field is { } f)
                EditContext!.NotifyFieldChanged(f);
        }
        if (commit)
            await OnChange.InvokeAsync(value);
    }

    /// <summary>Waits DebounceDelay; false when newer input came meanwhile.</summary>
    protected async Task<bool> DebounceAsync()
    {
        _debounce?.Cancel();
        if (DebounceDelay <= 0)
            return true;
        var cts = _debounce = new CancellationTokenSource();
        try
        {
            await Task.Delay(DebounceDelay, cts.Token);
            return true;
        }
        catch (TaskCanceledException)
        {
            return false;
        }
    }

    protected virtual async Task InputAsync(ChangeEventArgs e)
    {
        CurrentText = e.Value?.ToString();
        if (TryParse(CurrentText, out var value) && await DebounceAsync())
            await SetValueAsync(value, false);
    }

    protected virtual async Task CommitAsync(ChangeEventArgs e)
    {
        if (TryParse(e.Value?.ToString(), out var value))
            await SetValueAsync(value, true);
        CurrentText = ToText(Value);
    }

    protected virtual Task BlurAsync(FocusEventArgs e) => OnBlur.InvokeAsync(Value);

    /// <summary>Renders the element bound to CurrentText (seq 0..11); extra adds attributes from seq 20.</summary>
    protected void RenderInput(RenderTreeBuilder b, string element, string? type, Action<RenderTreeBuilder>? extra = null)
    {
        b.OpenElement(0, element);
        b.AddMultipleAttributes(1, AdditionalAttributes);
        b.AddAttribute(2, "id", Id);
        b.AddAttribute(3, "type", type);
        b.AddAttribute(4, "class", InputClass("k-input"));
        b.AddAttribute(5, "style", Ui.Style(("width", Width)));
        b.AddAttribute(6, "disabled", !Enabled);
        b.AddAttribute(7, "value", CurrentText);
        b.AddAttribute(8, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, InputAsync));
        b.SetUpdatesAttributeName("value");
        b.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, CommitAsync));
        b.SetUpdatesAttributeName("value");
        b.AddAttribute(10, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, BlurAsync));
        extra?.Invoke(b);
        b.CloseElement();
    }

    /// <summary>Renders a checkbox bound to Value (seq 0..10).</summary>
    protected void RenderCheckBox(RenderTreeBuilder b, string cssClass, string? title = null, string? role = null)
    {
        b.OpenElement(0, "input");
        b.AddMultipleAttributes(1, AdditionalAttributes);
        b.AddAttribute(2, "id", Id);
        b.AddAttribute(3, "type", "checkbox");
        b.AddAttribute(4, "class", InputClass(cssClass));
        b.AddAttribute(5, "title", title);
        b.AddAttribute(6, "role", role);
        b.AddAttribute(7, "disabled", !Enabled);
        b.AddAttribute(8, "checked", Ui.To<bool>(Value));
        b.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetValueAsync(Ui.To<TValue>(e.Value)!, true)));
        b.SetUpdatesAttributeName("checked");
        b.AddAttribute(10, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, BlurAsync));
        b.CloseElement();
    }
}
