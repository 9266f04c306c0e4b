/*
 * Shows two password inputs, the first with a strength indicator, and reports only the first one's
 * value to the parent through ValueChanged and OnChange. The confirmation text stays in
 * _passwordVerification, which the parent can read with GetVerificationValue. Editing the
 * confirmation fires both callbacks again with the current Value.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Microsoft.JSInterop;
using Microsoft.Extensions.Logging;
using System;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm
{
    public class FtPasswordRegistration : ComponentBase
    {
        /// <summary>
        /// Holds the typed passwords locally; the Value parameter is never passed into the first
        /// input, which shows only _password.
        /// </summary>
        private string _password = null;
        private string _passwordVerification = null;
        
        [Parameter]
        public string Id { get; set; }
        
        [Parameter]
        public string Value { get; set; }
        
        [Parameter]
        public EventCallback<string> ValueChanged { get; set; }

        [Parameter] 
        public EventCallback OnChange { get; set; }
    
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        
        [Inject]
        private ILogger<Field> Logger { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<FtPassword>(0);
            builder.AddComponentParameter(1, "OnChange", EventCallback.Factory.Create<string>(this, OnValueChanged));
            builder.AddComponentParameter(2, "IncludeStrengthIndicator", true);
            builder.AddComponentParameter(3, "Value", _password);
            builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _password = value));
            builder.CloseComponent();

            builder.AddMarkupContent(5, "\r\n");

            builder.OpenComponent<FtPassword>(6);
            builder.AddComponentParameter(7, "OnChange", EventCallback.Factory.Create<string>(this, VerificationChanged));
            builder.AddComponentParameter(8, "Label", "Confirm Password");
            builder.AddComponentParameter(9, "Value", _passwordVerification);
            builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _passwordVerification = value));
            builder.CloseComponent();
        }
        
        protected async Task OnValueChanged(string value)
        {
            // Value is set before either callback runs, so OnChange receives the value that was
            // just typed.
            Value = value;

            await ValueChanged.InvokeAsync(value);
            await OnChange.InvokeAsync(Value);
        }
        
        public string GetVerificationValue()
        {
            return this._passwordVerification;
        }
        
        /// <summary>
        /// Stores the confirmation without exposing it, then fires both callbacks with the
        /// unchanged Value so the parent can react to the confirmation edit.
        /// </summary>
        private async Task VerificationChanged(string value)
        {
            _passwordVerification = value;
            
            await ValueChanged.InvokeAsync(Value);
            await OnChange.InvokeAsync(Value);
        }
    }
}
