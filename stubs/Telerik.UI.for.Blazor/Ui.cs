// Part of a stand-in for Telerik UI for Blazor: helpers shared by the components.
using System.Collections;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.FontIcons;
using Telerik.SvgIcons;

namespace Telerik.Blazor.Components;

internal static class Ui
{
    /// <summary>Joins the non-empty CSS classes.</summary>
    public static string Css(params string?[] classes) => string.Join(" ", classes.Where(c => !string.IsNullOrWhiteSpace(c)));

    /// <summary>Builds a style attribute from the pairs that have a value, or null.</summary>
    public static string? Style(params (string Name, string? Value)[] rules)
    {
        var s = string.Join(";", rules.Where(r => !string.IsNullOrEmpty(r.Value)).Select(r => $"{r.Name}:{r.Value!.TrimEnd(';')}"));
        return s.Length == 0 ? null : s;
    }

    /// <summary>A CSS length: bare numbers get "px".</summary>
    public static string? Length(string? value) => value is not null && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? value + "px" : value;

    /// <summary>Reads a property (dotted paths allowed) or a dictionary entry of the item.</summary>
    public static object? Field(object? item, string? field)
    {
        if (item is null || string.IsNullOrEmpty(field))
            return null;
        foreach (var part in field.Split('.'))
        {
            item = item switch
            {
                null => null,
                IDictionary<string, object?> d => d.TryGetValue(part, out var v) ? v : null,
                _ => item.GetType().GetProperty(part)?.GetValue(item)
            };
        }
        return item;
    }

    /// <summary>The item's text through the field, or the item itself when it has no such field.</summary>
    public static string Text(object? item, string? field) =>
        (item is not null && field is not null && item.GetType().GetProperty(field) is { } p ? p.GetValue(item) : item)?.ToString() ?? "";

    /// <summary>The item's value through the field, or the item itself when it has no such field.</summary>
    public static T? Value<T>(object? item, string? field) =>
        To<T>(item is not null && field is not null && item.GetType().GetProperty(field) is { } p ? p.GetValue(item) : item);

    public static T? To<T>(object? value) => To(value, typeof(T)) is T t ? t : default;

    /// <summary>Converts the value to the type, or null when it cannot.</summary>
    public static object? To(object? value, Type type)
    {
        if (value is null || type.IsInstanceOfType(value))
            return value;
        var t = Nullable.GetUnderlyingType(type) ?? type;
        try
        {
            return value is string { Length: 0 } ? null
                : t.IsEnum ? (value is string s ? Enum.Parse(t, s) : Enum.ToObject(t, value))
                : Convert.ChangeType(value, t, CultureInfo.CurrentCulture);
        }
        catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException or ArgumentException)
        {
            return null;
        }
    }

    public static IEnumerable<object> Items(IEnumerable? data) => data?.Cast<object>() ?? [];

    /// <summary>A div with the class around the content (uses seq..seq+2).</summary>
    public static void Div(RenderTreeBuilder b, string cssClass, RenderFragment? content, int seq = 0)
    {
        b.OpenElement(seq, "div");
        b.AddAttribute(seq + 1, "class", cssClass);
        b.AddContent(seq + 2, content);
        b.CloseElement();
    }

    /// <summary>Wraps content in a CascadingValue (uses seq..seq+3).</summary>
    public static void Cascade<T>(RenderTreeBuilder b, int seq, T value, RenderFragment? content, bool isFixed = true)
    {
        b.OpenComponent<CascadingValue<T>>(seq);
        b.AddComponentParameter(seq + 1, "Value", value);
        b.AddComponentParameter(seq + 2, "IsFixed", isFixed);
        b.AddComponentParameter(seq + 3, "ChildContent", content);
        b.CloseComponent();
    }

    /// <summary>Renders a FontIcon or an ISvgIcon (uses seq..seq+10).</summary>
    public static void Icon(RenderTreeBuilder b, int seq, object? icon, string? size = null, string? themeColor = null)
    {
        if (icon is PathIcon svg)
        {
            var px = size switch { "sm" => "14", "lg" => "24", _ => "18" };
            b.OpenElement(seq, "svg");
            b.AddAttribute(seq + 1, "class", Css("k-svg-icon", "k-svg-i-" + svg.Name, themeColor is null ? null : "k-color-" + themeColor));
            b.AddAttribute(seq + 2, "viewBox", "0 0 24 24");
            b.AddAttribute(seq + 3, "width", px);
            b.AddAttribute(seq + 4, "height", px);
            b.OpenElement(seq + 5, "path");
            b.AddAttribute(seq + 6, "d", svg.Path);
            b.AddAttribute(seq + 7, "style", "fill:none;stroke:currentColor;stroke-width:2;stroke-linecap:round;stroke-linejoin:round");
            b.CloseElement();
            b.CloseElement();
        }
        else if (icon is FontIcon font)
        {
            var name = string.Concat(font.ToString().Select((c, i) => i > 0 && char.IsUpper(c) ? "-" + char.ToLower(c) : char.ToLower(c).ToString()));
            b.OpenElement(seq + 8, "span");
            b.AddAttribute(seq + 9, "class", Css("k-icon k-font-icon", "k-i-" + name, themeColor is null ? null : "k-color-" + themeColor));
            b.AddContent(seq + 10, font switch
            {
                FontIcon.Cancel or FontIcon.Close or FontIcon.FilterClear => "\u2715",
                FontIcon.Save => "\U0001F4BE",
                FontIcon.Pencil or FontIcon.Edit => "\u270E",
                FontIcon.FileExcel => "\U0001F4CA",
                FontIcon.Lock => "\U0001F512",
                FontIcon.Minus => "\u2212",
                FontIcon.Plus => "+",
                FontIcon.Trash => "\U0001F5D1",
                _ => ""
            });
            b.CloseElement();
        }
    }
}

/// <summary>Renders its content after the components before it in the tree got their parameters.</summary>
internal sealed class RenderAfter : ComponentBase
{
    [Parameter] public RenderFragment? Content { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => b.AddContent(0, Content);
}
