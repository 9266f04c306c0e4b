/*
 * Shows an account registration page that hosts a dynamic form and sends the user to the
 * registration confirmation page once the form reports success. BuildRenderTree places the form
 * component and captures a reference to it. OnAfterRenderAsync then uses that reference to load a
 * named form, passing Success as the callback.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents.DynamicForm;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages;

[Route("/RegisterAccount")]
public class RegisterAccount : ComponentBase
{
    private const string CssScope = "b-2bg9gi0pcs";

    private int? _dynamicFormId;
    private DynamicFormRender _dynamicFormRender;

    [Inject]
    private System.Net.Http.IHttpClientFactory HttpClientFactory { get; set; }
    
    [Inject]
    private NavigationManager NavManager { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "report-a-claim-wrap");
        // A name-only attribute that carries the scope identifier, so that this page's isolated
        // CSS rules match the element.
        builder.AddAttribute(2, CssScope);
        builder.AddMarkupContent(3, $"<p class=\"header\" {CssScope}>Register Account</p>\r\n    ");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "form-wrap");
        builder.AddAttribute(6, CssScope);

        builder.OpenComponent<DynamicFormRender>(7);
        builder.AddComponentParameter(8, "IsModal", false);
        // The field is only assigned when the render tree is applied, so the form is loaded from
        // OnAfterRenderAsync and not earlier in the lifecycle.
        builder.AddComponentReferenceCapture(9, component => _dynamicFormRender = (DynamicFormRender)component);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Given to the form as its completion callback. The callback type returns a Task, so an
    /// already-completed task is returned after navigation is requested.
    /// </summary>
    private Task Success()
    {
        NavManager.NavigateTo("/SuccessRegistering");

        return Task.CompletedTask;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await _dynamicFormRender.RenderDynamicForm("MiscDoc", "AccountRegistration", null, null, null, Success);
        await base.OnAfterRenderAsync(firstRender);
    }
}
