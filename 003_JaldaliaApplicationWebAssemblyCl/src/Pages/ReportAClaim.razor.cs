/*
 * Hosts the claim-reporting wizard. The render tree places a wizard form component and captures a
 * reference to it. After rendering, the captured wizard is told which form to load, and Success is
 * passed as the callback that moves the user to the submission confirmation page.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents.DynamicForm;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages;

[Route("/ReportAClaim")]
public class ReportAClaim : ComponentBase
{
    private const string CssScope = "b-1ipm5sy6mp";

    private DynamicFormWizardRender _dynamicFormWizardRender;

    [Inject]
    private NavigationManager NavManager { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "report-a-claim-wrap");
        builder.AddAttribute(2, CssScope);
        // Raw markup does not go through builder attributes, so the scope identifier is
        // interpolated into the tag text for the isolated CSS to apply.
        builder.AddMarkupContent(3, $"<p class=\"header\" {CssScope}>Report A Claim</p>\r\n    ");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "form-wrap");
        builder.AddAttribute(6, CssScope);

        builder.OpenComponent<DynamicFormWizardRender>(7);
        builder.AddComponentParameter(8, "IsModal", false);
        // Assigned when the render tree is applied, so the field can be used in OnAfterRenderAsync
        // but is still null before the first render completes.
        builder.AddComponentReferenceCapture(9, component => _dynamicFormWizardRender = (DynamicFormWizardRender)component);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The delegate type returns a Task, so an already-completed task is returned after the
    /// navigation call.
    /// </summary>
    private Task Success()
    {
        NavManager.NavigateTo("/Success");

        return Task.CompletedTask;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The second argument is the name of the form to load; Success runs after the final
        // save.
        await _dynamicFormWizardRender.RenderDynamicForm("Zalnodex_ReportAClaim", "Life Claim Submission", null, null, null, Success);
        await base.OnAfterRenderAsync(firstRender);
    }
}
