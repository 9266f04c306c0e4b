/*
 * Renders an optional label and one radio input per option, each with a label whose for attribute
 * points at the input; the option whose value equals Value is checked. All inputs share one name,
 * so the browser allows a single choice. A change sets Value from the chosen input, then raises
 * ValueChanged for two-way binding and OnChange for listeners, in that order.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Models.ComponentModels;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

/// <summary>
/// A radio set over label and value options, bound to the chosen option's value. Laid out like
/// FtEnumRadioSet.
/// </summary>
public class FtRadioSet : ComponentBase
{
    /// <summary>
    /// A new Guid per instance keeps group names and input ids distinct when several sets share a
    /// page.
    /// </summary>
    [Parameter]
    public string Name { get; set; } = Guid.NewGuid().ToString();

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public IEnumerable<ILabelValue>? RadioValues { get; set; }

    [Parameter]
    public string? Value { get; set; }

    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }

    [Parameter]
    public EventCallback<string> OnChange { get; set; }

    /// <summary>
    /// Shows the options without letting them change.
    /// </summary>
    [Parameter]
    public bool ReadOnly { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group");
        if (Label != null)
        {
            builder.OpenElement(2, "label");
            builder.AddContent(3, Label);
            builder.CloseElement();
        }

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "radio-wrapper");
        // A null option list renders only the label and an empty wrapper.
        foreach (var option in RadioValues ?? [])
        {
            // Example: Name "pay" and option value "2" give the id "pay-2".
            var id = $"{Name}-{option.Value}";
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "radio");
            builder.OpenElement(8, "label");
            builder.AddAttribute(9, "for", id);
            builder.AddContent(10, option.Label);
            builder.CloseElement();
            builder.OpenElement(11, "input");
            builder.AddAttribute(12, "id", id);
            builder.AddAttribute(13, "type", "radio");
            builder.AddAttribute(14, "name", Name);
            builder.AddAttribute(15, "value", option.Value);
            builder.AddAttribute(16, "checked", option.Value == Value);
            // Blazor omits a boolean attribute that is false, so disabled appears only when
            // ReadOnly is true.
            builder.AddAttribute(17, "disabled", ReadOnly);
            builder.AddAttribute(18, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnValueChange));
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    private async Task OnValueChange(ChangeEventArgs args)
    {
        // Value is set before the callbacks so both receive the new value and the next render
        // checks that option.
        Value = args.Value?.ToString();
        await ValueChanged.InvokeAsync(Value);
        await OnChange.InvokeAsync(Value);
    }
}
