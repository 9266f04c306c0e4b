/*
 * Renders a fixed heading only. Its OnViewModelChange override does nothing, so a change to the
 * SupportingDocumentViewModel does no work in this component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class SupportingDocumentUploader : ComponentViewModelBase<SupportingDocumentViewModel>
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h3>SupportingDocumentUploader </h3>");
        }

        public override void OnViewModelChange()
        {
        }
    }
}
