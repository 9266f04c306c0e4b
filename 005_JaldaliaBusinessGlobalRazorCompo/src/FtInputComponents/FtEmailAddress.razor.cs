/*
 * Wraps a Telerik text box in a div and shows an error message under it whenever the stored,
 * trimmed value is non-empty and fails the email check. Text-box edits reach OnLocalChange, which
 * passes the value to the parent's ValueChanged and OnChange callbacks and then re-validates.
 * Moving the mouse out of the wrapper div also re-validates. On the first render, a non-empty
 * initial value is sent back to the parent and validated. _isValid is the only state shared
 * between validation and rendering.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;
#nullable enable

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public class FtEmailAddress : ComponentBase
{
    #region Fields
    private string? _value;
    /// <summary>
    /// Starts true, so no message appears before any validation has run.
    /// </summary>
    bool _isValid = true;
    #endregion Fields

    #region Parameters
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? Value
    {
        get => _value;
        set => _value = value?.Trim();
    }

    [Parameter] public EventCallback<string> ValueChanged { get; set; }
    [Parameter] public string? InvalidMessage { get; set; }
    [Parameter] public bool Required { get; set; }
#nullable disable
    [Parameter] public EventCallback OnChange { get; set; }
#nullable restore

    #endregion Parameters

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "onmouseout",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleValidation("onmouseout")));

        builder.OpenComponent<TelerikTextBox>(2);
        builder.AddComponentParameter(3, "DebounceDelay", 0);
        builder.AddComponentParameter(4, "OnChange", EventCallback.Factory.Create<object>(this, OnLocalChange));
        builder.AddComponentParameter(5, "Id", Id);
        builder.AddComponentParameter(6, "Value", Value);
        builder.AddComponentParameter(7, "ValueChanged",
            EventCallback.Factory.Create<string>(this, (string newValue) => Value = newValue));
        builder.AddComponentParameter(8, "ValueExpression", (Expression<Func<string?>>)(() => Value));
        builder.CloseComponent();

        if (!_isValid)
        {
            builder.OpenElement(9, "div");
            // With Required set the class is "invalid-input required"; without it, it is
            // "invalid-input " with a trailing space.
            builder.AddAttribute(10, "class", "invalid-input " + (Required ? "required" : string.Empty));
            builder.AddContent(11, InvalidMessage ?? "This is not a valid Email Address, please double check your input.");
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    #endregion Rendering

    #region Base methods override

    protected override void OnAfterRender(bool firstRender)
    {
        // A null or empty initial value skips this step, so the parent is not called and no
        // validation happens.
        if (firstRender && Value?.Length > 0)
        {
            InternalOnChange(Value);
        }
        
        base.OnAfterRender(firstRender);
    }

    private async Task OnLocalChange(object arg)
    {
        if (arg is not string value) 
            return;
        
        await ValueChanged.InvokeAsync(value);
        await OnChange.InvokeAsync(value);
        ToggleValidation("OnLocalChange");
    }

    /// <summary>
    /// Perform actions based on the changed value.
    /// <param name="value">the changed value.</param>
    /// </summary>
    private Task InternalOnChange(string? value)
    {
        if (!value.HasContent())
        {
            // An empty value is reported to the parent as null and skips validation.
            return ValueChanged.InvokeAsync(null);
        }
        
        ToggleValidation("InternalOnChange");
        return ValueChanged.InvokeAsync(value);
    }

    /// <summary>
    /// Validate the current <see cref="Value"/> as an email address.
    /// </summary>
    private void ToggleValidation(string metaLabel)
    {
        // Reset first so that a null or empty value counts as valid. Only non-empty text is run
        // through IsValidEmailAddress.
        _isValid = true;

        if (_value is { Length: > 0 })
        {
            _isValid = _value.IsValidEmailAddress();
        }
    }

    #endregion Base methods override
}
