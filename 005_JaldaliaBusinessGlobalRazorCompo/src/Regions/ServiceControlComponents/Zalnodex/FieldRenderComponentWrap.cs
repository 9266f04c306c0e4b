/*
 * Exposes FieldRenderComponent as a standalone component that takes a FormLetterInputField
 * parameter and passes it through unchanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Models.BusinessModels.Letter;
namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Zalnodex;

public class FieldRenderComponentWrap : ComponentBase
{
    [Parameter]
    public FormLetterInputField Field { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FieldRenderComponent>(0);
        builder.AddComponentParameter(1, "Field", Field);
        builder.CloseComponent();
    }
}
