// Part of a stand-in for Telerik UI for Blazor: the text, number, check and date inputs.
using System.Globalization;
using System.Linq.Expressions;
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace Telerik.Blazor.Components;

/// <summary>A text input.</summary>
public class TelerikTextBox : TelerikInputBase<string>
{
    [Parameter] public string? Name { get; set; }
    [Parameter] public string? Placeholder { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => RenderInput(b, "input", "text", x =>
    {
        x.AddAttribute(20, "name", Name);
        x.AddAttribute(21, "placeholder", Placeholder);
    });
}

/// <summary>A multi-line text input.</summary>
public class TelerikTextArea : TelerikInputBase<string>
{
    protected override void BuildRenderTree(RenderTreeBuilder b) => RenderInput(b, "textarea", null);
}

/// <summary>
/// A text input that formats what is typed by Mask: 0 and 9 take a digit, L a letter, A a letter or digit,
/// other characters are literals. Value holds the typed characters without the literals.
/// </summary>
public class TelerikMaskedTextBox : TelerikInputBase<string>
{
    [Parameter] public string? Mask { get; set; }

    private static bool IsSlot(char m) => m is '0' or '9' or 'L' or 'A';

    private static bool Fits(char m, char c) => m switch
    {
        '0' or '9' => char.IsDigit(c),
        'L' => char.IsLetter(c),
        _ => char.IsLetterOrDigit(c)
    };

    protected override string? ToText(string value)
    {
        if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(value))
            return value;
        var text = new StringBuilder();
        var i = 0;
        foreach (var m in Mask.TakeWhile(_ => i < value.Length))
            text.Append(IsSlot(m) ? value[i++] : m);
        return text.ToString();
    }

    protected override bool TryParse(string? text, out string value)
    {
        if (string.IsNullOrEmpty(Mask))
        {
            value = text ?? "";
            return true;
        }
        var raw = new StringBuilder();
        var p = 0;
        foreach (var c in text ?? "")
        {
            if (p < Mask.Length && !IsSlot(Mask[p]) && c == Mask[p])
            {
                p++;
                continue;
            }
            while (p < Mask.Length && !IsSlot(Mask[p]))
                p++;
            if (p < Mask.Length && Fits(Mask[p], c))
            {
                raw.Append(c);
                p++;
            }
        }
        value = raw.ToString();
        return true;
    }

    protected override Task InputAsync(ChangeEventArgs e)
    {
        TryParse(e.Value?.ToString(), out var raw);
        return base.InputAsync(new ChangeEventArgs { Value = ToText(raw) });
    }

    protected override void BuildRenderTree(RenderTreeBuilder b) => RenderInput(b, "input", "text", x =>
        x.AddAttribute(20, "placeholder", Mask?.Select(m => IsSlot(m) ? '_' : m).ToArray() is { } p ? new string(p) : null));
}

/// <summary>A number input: shows Value by Format, rounds to Decimals, keeps Min, and steps by Step with the arrows.</summary>
public class TelerikNumericTextBox<T> : TelerikInputBase<T>
{
    private bool _focused;

    [Parameter] public string? Format { get; set; }
    [Parameter] public int Decimals { get; set; } = 2;
    [Parameter] public bool Arrows { get; set; } = true;
    [Parameter] public T? Min { get; set; }
    [Parameter] public T? Step { get; set; }

    protected override string? ToText(T value) => Ui.To<decimal?>(value) is not { } d ? ""
        : _focused ? d.ToString(CultureInfo.CurrentCulture)
        : d.ToString(Format ?? "N" + Decimals, CultureInfo.CurrentCulture);

    protected override bool TryParse(string? text, out T value)
    {
        value = default!;
        if (string.IsNullOrWhiteSpace(text))
            return true;
        if (!decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var d))
            return false;
        d = Math.Round(d, Decimals, MidpointRounding.AwayFromZero);
        // Only Min clamps the parsed number in this stub, which has no Max parameter at all,
        // unlike Telerik's numeric textbox, which also takes a Max and keeps the value within both
        // bounds.
        if (Ui.To<decimal?>(Min) is { } min && d < min)
            d = min;
        value = Ui.To<T>(d)!;
        return true;
    }

    private async Task StepAsync(int direction)
    {
        TryParse(((Ui.To<decimal?>(Value) ?? 0) + direction * (Ui.To<decimal?>(Step) ?? 1)).ToString(CultureInfo.CurrentCulture), out var value);
        await SetValueAsync(value, true);
        CurrentText = ToText(Value);
    }

    private void Focus(bool focused)
    {
        _focused = focused;
        CurrentText = ToText(Value);
    }

    protected override Task BlurAsync(FocusEventArgs e)
    {
        Focus(false);
        return base.BlurAsync(e);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(30, "span");
        b.AddAttribute(31, "class", "k-numerictextbox");
        RenderInput(b, "input", "text", x =>
        {
            x.AddAttribute(20, "inputmode", "decimal");
            x.AddAttribute(21, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => Focus(true)));
        });
        if (Arrows && Enabled)
        {
            foreach (var (direction, glyph) in new[] { (1, "\u25B2"), (-1, "\u25BC") })
            {
                b.OpenElement(32, "button");
                b.AddAttribute(33, "type", "button");
                b.AddAttribute(34, "class", "k-spinner-button");
                b.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => StepAsync(direction)));
                b.AddContent(36, glyph);
                b.CloseElement();
            }
        }
        b.CloseElement();
    }
}

/// <summary>A checkbox.</summary>
public class TelerikCheckBox<TValue> : TelerikInputBase<TValue>
{
    [Parameter] public string? Size { get; set; }
    [Parameter] public string? Title { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) =>
        RenderCheckBox(b, Ui.Css("k-checkbox", Size is null ? null : "k-checkbox-" + Size), Title);
}

/// <summary>An on/off switch showing OnLabel or OffLabel.</summary>
public class TelerikSwitch<TValue> : TelerikInputBase<TValue>
{
    [Parameter] public string? OnLabel { get; set; }
    [Parameter] public string? OffLabel { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(20, "label");
        b.AddAttribute(21, "class", "k-switch");
        RenderCheckBox(b, "k-switch-input", role: "switch");
        b.OpenElement(22, "span");
        b.AddAttribute(23, "class", "k-switch-label");
        b.AddContent(24, Ui.To<bool>(Value) ? OnLabel : OffLabel);
        b.CloseElement();
        b.CloseElement();
    }
}

/// <summary>A date input; a BottomView of Year or Decade picks a month.</summary>
public class TelerikDatePicker<T> : TelerikInputBase<T>
{
    [Parameter] public string? Format { get; set; }
    [Parameter] public DateTime Min { get; set; } = DateTime.MinValue;
    [Parameter] public DateTime Max { get; set; } = DateTime.MaxValue;
    [Parameter] public CalendarView? View { get; set; }
    [Parameter] public CalendarView? BottomView { get; set; }
    /// <summary>Holds the DatePickerFormatPlaceholder; the browser's date input shows its own.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    /// <summary>
    /// Format and View are never read in this stub: the text is always yyyy-MM-dd, or yyyy-MM when
    /// BottomView is set, to suit the browser's date or month input. Telerik's date picker instead
    /// shows the date by Format and opens its calendar at View.
    /// </summary>
    private string Pattern => BottomView is null ? "yyyy-MM-dd" : "yyyy-MM";

    protected override string? ToText(T value) => Ui.To<DateTime?>(value)?.ToString(Pattern, CultureInfo.InvariantCulture);

    protected override bool TryParse(string? text, out T value)
    {
        value = DateTime.TryParseExact(text, Pattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? Ui.To<T>(d)! : default!;
        return value is not null || string.IsNullOrEmpty(text);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b) => RenderInput(b, "input", BottomView is null ? "date" : "month", x =>
    {
        x.AddAttribute(20, "min", Min.ToString(Pattern, CultureInfo.InvariantCulture));
        x.AddAttribute(21, "max", Max.ToString(Pattern, CultureInfo.InvariantCulture));
    });
}

/// <summary>The placeholder texts of a date picker's parts.</summary>
public class DatePickerFormatPlaceholder : ComponentBase
{
    [Parameter] public string? Year { get; set; }
    [Parameter] public string? Month { get; set; }
    [Parameter] public string? Day { get; set; }
}

/// <summary>The placeholder texts of a date range picker's parts.</summary>
public class DateRangePickerFormatPlaceholder : ComponentBase
{
    [Parameter] public string? Year { get; set; }
    [Parameter] public string? Month { get; set; }
    [Parameter] public string? Day { get; set; }
}

/// <summary>Two date inputs bound to StartValue and EndValue.</summary>
public class TelerikDateRangePicker<T> : ComponentBase
{
    [Parameter] public T StartValue { get; set; } = default!;
    [Parameter] public EventCallback<T> StartValueChanged { get; set; }
    [Parameter] public Expression<Func<T>>? StartValueExpression { get; set; }
    [Parameter] public T EndValue { get; set; } = default!;
    [Parameter] public EventCallback<T> EndValueChanged { get; set; }
    [Parameter] public Expression<Func<T>>? EndValueExpression { get; set; }
    [Parameter] public string? Format { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? StartId { get; set; }
    [Parameter] public EventCallback<DateRangePickerChangeEventArgs> OnChange { get; set; }
    /// <summary>Holds the DateRangePickerFormatPlaceholder; the browser's date input shows its own.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    private async Task SetAsync(bool start, object? text)
    {
        // Format is ignored here: both inputs always parse and show yyyy-MM-dd, unlike Telerik's
        // date range picker, which displays the dates by Format.
        var value = DateTime.TryParseExact(text?.ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? Ui.To<T>(d)! : default!;
        if (start)
            await StartValueChanged.InvokeAsync(StartValue = value);
        else
            await EndValueChanged.InvokeAsync(EndValue = value);
        // The event arguments are created here without setting any values, unlike Telerik, which
        // passes the new StartValue and EndValue in DateRangePickerChangeEventArgs.
        await OnChange.InvokeAsync(new DateRangePickerChangeEventArgs());
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", "k-daterangepicker");
        foreach (var start in new[] { true, false })
        {
            b.OpenElement(2, "input");
            b.AddAttribute(3, "type", "date");
            b.AddAttribute(4, "class", "k-input");
            b.AddAttribute(5, "id", start ? StartId ?? Id : null);
            b.AddAttribute(6, "value", Ui.To<DateTime?>(start ? StartValue : EndValue)?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            b.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(start, e.Value)));
            b.SetUpdatesAttributeName("value");
            b.CloseElement();
            if (start)
                b.AddContent(8, " \u2013 ");
        }
        b.CloseElement();
    }
}

/// <summary>A signature pad; Value is a PNG data URL of the drawing.</summary>
public class TelerikSignature : ComponentBase
{
    private ElementReference _canvas;
    private DotNetObjectReference<JsCallback>? _ref;

    [Inject] private TelerikJs Js { get; set; } = default!;
    [Parameter] public string? Value { get; set; }
    [Parameter] public EventCallback<string> ValueChanged { get; set; }
    [Parameter] public Expression<Func<string>>? ValueExpression { get; set; }
    [Parameter] public EventCallback<string> OnChange { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public string Color { get; set; } = "black";
    [Parameter] public string? BackgroundColor { get; set; }
    [Parameter] public double StrokeWidth { get; set; } = 1;
    [Parameter] public bool Smooth { get; set; }
    [Parameter] public string? FillMode { get; set; }
    [Parameter] public int DebounceDelay { get; set; }

    private static int Pixels(string? length, int fallback) =>
        int.TryParse(new string((length ?? "").TakeWhile(char.IsDigit).ToArray()), out var px) && length!.EndsWith("px") ? px : fallback;

    private async Task SetAsync(string? value)
    {
        Value = value;
        await ValueChanged.InvokeAsync(value);
        await OnChange.InvokeAsync(value);
    }

    private async Task ClearAsync()
    {
        await Js.Call("clear", _canvas);
        await SetAsync(null);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender)
            return;
        _ref = DotNetObjectReference.Create(new JsCallback { OnChanged = value => InvokeAsync(() => SetAsync(value)) });
        // Smooth and DebounceDelay are never read and are not passed to the script in this stub,
        // unlike Telerik's signature, where Smooth smooths the strokes and DebounceDelay delays
        // ValueChanged.
        await Js.Call("signature", _canvas, _ref, Color, StrokeWidth, Value);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", Ui.Css("k-signature", FillMode is null ? null : "k-signature-" + FillMode));
        b.AddAttribute(2, "style", "display:inline-block;position:relative");
        b.OpenElement(3, "canvas");
        b.AddAttribute(4, "width", Pixels(Width, 300));
        b.AddAttribute(5, "height", Pixels(Height, 150));
        b.AddAttribute(6, "style", Ui.Style(("width", Width), ("height", Height), ("background", BackgroundColor), ("touch-action", "none"), ("border", "1px solid #ccc")));
        b.AddElementReferenceCapture(7, r => _canvas = r);
        b.CloseElement();
        b.OpenElement(8, "button");
        b.AddAttribute(9, "type", "button");
        b.AddAttribute(10, "class", "k-button k-signature-clear");
        b.AddAttribute(11, "style", "position:absolute;top:4px;right:4px");
        b.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearAsync));
        b.AddContent(13, "\u2715");
        b.CloseElement();
        b.CloseElement();
    }
}
