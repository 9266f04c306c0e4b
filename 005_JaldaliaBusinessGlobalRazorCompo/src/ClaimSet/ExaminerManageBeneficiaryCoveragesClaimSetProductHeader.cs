/*
 * Renders the heading row for one claim set product: an add-coverage child component, the product
 * type label and a small add icon button. Clicking the icon calls OpenPopup on the child through a
 * reference captured while rendering, then re-renders. When the child raises its OnClick, this
 * header re-renders and passes itself to its own OnClick subscriber. The child reference is set
 * only after the first render, so a click before that does nothing.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using System.IO;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Utilities;


namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

/// <summary>
/// Header of a claim set product category, showing the category name and an add button to add coverage.
/// </summary>
public class ExaminerManageBeneficiaryCoveragesClaimSetProductHeader : ComponentBase
{
    [Parameter, EditorRequired] public Jaldalia.Business.Models.BusinessModels.ClaimSetModels.ClaimSet ClaimSet { get; set; }

    [Parameter, EditorRequired] public string HashedClaimSetId { get; set; }
    [Parameter]
    public EventCallback<ExaminerManageBeneficiaryCoveragesClaimSetProductHeader> OnClick { get; set; }

    /// <summary>
    /// Must be non-null when rendering, since its Id is read below without a null check. The label
    /// reads guard only the product, not its Type.
    /// </summary>
    [Parameter, EditorRequired] public ClaimSetProduct ClaimSetProduct { get; set; }
    public CpExaminerAddCoverage _addCoverageComponent;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0 to 15 are fixed literals so the renderer can match frames between
        // renders. Keep them unique and in increasing order.
        builder.OpenComponent<CpExaminerAddCoverage>(0);
        builder.AddComponentParameter(1, "OnClick", EventCallback.Factory.Create(this, RunStateHasChanged));
        builder.AddComponentParameter(2, "ClaimSetProductId", ClaimSetProduct.Id);
        builder.AddComponentParameter(3, "ClaimSet", ClaimSet);
        builder.AddComponentParameter(4, "HashedClaimSetId", HashedClaimSetId);
        // Stores the rendered child instance so ShowAddCoverage can call into it. Blazor assigns
        // it only after the child has rendered.
        builder.AddComponentReferenceCapture(5, value => _addCoverageComponent = (CpExaminerAddCoverage)value);
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n");
        builder.OpenElement(7, "span");
        builder.AddContent(8, ClaimSetProduct?.Type.Label);
        builder.CloseElement();
        builder.AddMarkupContent(9, "\r\n");
        builder.OpenComponent<IconButton>(10);
        builder.AddComponentParameter(11, "OnClick", EventCallback.Factory.Create(this, ShowAddCoverage));
        builder.AddComponentParameter(12, "ToolTip", "Add Coverage to " + ClaimSetProduct?.Type.Label);
        builder.AddComponentParameter(13, "HasBackground", false);
        builder.AddComponentParameter(14, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Micro);
        builder.AddComponentParameter(15, "Icon", "add");
        builder.CloseComponent();
    }

    private void ShowAddCoverage()
    {
        // Without the null-conditional, a click before the reference capture has run would throw.
        _addCoverageComponent?.OpenPopup();
        StateHasChanged();
    }

    public void RunStateHasChanged()
    {
        StateHasChanged();
        OnClick.InvokeAsync(this);
    }
}
