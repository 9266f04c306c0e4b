/*
 * Lets a claimant file a claim through a dynamic form that can be reached at two routes. After
 * rendering, the captured form component loads a named form. On success, the user is sent to the
 * claims list and a GetClaims action with Reload set is dispatched through Fluxor.
 */
using System;
using System.Threading.Tasks;
using Fluxor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client.Store.Claims;
using Jaldalia.Business.Global.RazorComponents.DynamicForm;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages;

[Route("/Submit")]
[Route("/FileClaim")]
public class SubmitClaim : ComponentBase
{
    private const string CssScope = "b-g157b50f1l";

    [Inject]
    private IDispatcher Dispatcher { get; set; }
    private DynamicFormRender _dynamicFormRender;

    [Inject]
    private NavigationManager NavManager { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-wrap");
        builder.AddAttribute(2, CssScope);

        builder.OpenComponent<DynamicFormRender>(3);
        builder.AddComponentParameter(4, "IsModal", false);
        // The reference is filled in when the tree is applied, so it is first usable in
        // OnAfterRenderAsync.
        builder.AddComponentReferenceCapture(5, component => _dynamicFormRender = (DynamicFormRender)component);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Navigation is requested before the dispatch. The GetClaims action is then left to whatever
    /// the claims store registers for it.
    /// </summary>
    private Task Success()
    {
        return Task.Run(() =>
        {
            NavManager.NavigateTo("/Claims");
            Dispatcher.Dispatch(new GetClaims(Reload: true));
        });
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await _dynamicFormRender.RenderDynamicForm("MiscDoc", "FileClaim", null, null, null, Success);
        await base.OnAfterRenderAsync(firstRender);
    }
}
