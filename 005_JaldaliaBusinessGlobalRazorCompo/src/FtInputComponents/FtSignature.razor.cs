/*
 * Accepts a signature value and forwards it to ValueChanged and OnChange. A value without content
 * passes through unchanged. A value with content is checked by a JavaScript module to see whether
 * the drawn content exceeds half of the area. If it passes, the value is forwarded; if not, null
 * is forwarded.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public partial class FtSignature : ComponentBase
{
    [Parameter]
    public bool ReadOnly { get; set; }
    
    [Parameter]
    public string? Value { get; set; }

    [Parameter]
    public EventCallback<string?> ValueChanged { get; set; } //event triggered when the binded variable changes

    [Parameter]
    public Expression<Func<string?>>? ValueExpression { get; set; } //variable in our model from the page

    [Parameter]
    public EventCallback<string?> OnChange { get; set; }

    [Inject] private ILogger<FtSignature> Logger { get; set; } = null!;
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    
    [Parameter]
    public bool Enabled { get; set; } = true;
    
    /// <summary>
    /// Holds the latest raw value received, including rejected ones, while Value is only
    /// overwritten when a value passes the check. It is seeded from Value in OnInitialized.
    /// </summary>
    private string _value;
    
    protected override void OnInitialized()
    {
        _value = Value;
        base.OnInitialized();
    }

    private async Task InternalValueChanged(string value)
    {
        Logger.LogDebug("{method}(value has content? {hasValue})", nameof(InternalValueChanged), value.HasContent());
        _value = value;
        // Values without content skip the script check and are passed on as they are, so clearing
        // the pad clears the bound variable.
        if(false == value.HasContent())
        {
            await ValueChanged.InvokeAsync(value);
            await InternalOnChange(value);
        }
        else
        {
            // The module is imported from this library's static asset path on every change that
            // has content.
            var jsObject = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/_content/Jaldalia.Business.Global.RazorComponents/src/FtInputComponents/FtSignature.razor.js");
            // The 0.50 threshold is sent to the script, and the script's result decides validity.
            // For example, a reported 0.3 coverage would come back as not valid, so null is sent
            // instead.
            var validationResult = await jsObject.InvokeAsync<ContentCheckResult>("doesContentExceedPercentage", value, 0.50); //Value needs to exceed at least 50%
            Logger.LogDebug("{method} - Is Valid? {valid} / Percent completed: {percentage}", nameof(InternalValueChanged), validationResult.IsValid, validationResult.ContentPercentage);

            if (validationResult.IsValid)
            {
                Value = value;
                await ValueChanged.InvokeAsync(value);
                await InternalOnChange(value);
            }
            else
            {
                // A signature that fails the check is reported as null to both callbacks, while
                // _value still keeps the raw drawing.
                await ValueChanged.InvokeAsync(null);
                await InternalOnChange(null);
            }            
        }
    }

    private async Task InternalOnChange(string? value)
    {
        Logger.LogDebug("{method}(value has content? {hasValue})", nameof(InternalOnChange), value.HasContent());
        await OnChange.InvokeAsync(value);
    }

    /// <summary>
    /// Receives the object returned by doesContentExceedPercentage; only IsValid affects the
    /// outcome, and ContentPercentage is only logged.
    /// </summary>
    private class ContentCheckResult
    {
        public double ContentPercentage { get; set; } 
        public bool IsValid { get; set; }
    }
}
