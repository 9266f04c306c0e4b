/*
 * Shows the cascaded agency's logo as an image link to the site root, or a small circular loading
 * skeleton while no agency details have arrived.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.Agent;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents;

 
    public class AgencyLogo : ComponentBase
    {
        /// <summary>
        /// Supplied by an ancestor cascading value of this type; it stays null until one is
        /// provided, and that selects the skeleton branch.
        /// </summary>
        [CascadingParameter]
        public InsuranceAgencyDetails InsuranceAgencyDetails { get; set; }
        
        [Parameter]
        public bool NoPad { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (InsuranceAgencyDetails != null)
            {
                builder.OpenElement(0, "div");
                // NoPad adds the no-pad class; when it is false the class string just ends with a
                // trailing space.
                builder.AddAttribute(1, "class", "agency-logo " + (NoPad ? "no-pad" : string.Empty));
                builder.OpenElement(2, "a");
                builder.AddAttribute(3, "href", "/");
                builder.AddAttribute(4, "class", "logo");
                builder.OpenElement(5, "img");
                builder.AddAttribute(6, "src", InsuranceAgencyDetails.InsuranceAgencyLogo);
                builder.AddAttribute(7, "alt", "Logo");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                return;
            }

            // Sequence numbers continue from 8 rather than restarting, so the renderer's diff
            // treats the logo and the skeleton as different content when the details arrive.
            builder.OpenComponent<TelerikSkeleton>(8);
            builder.AddAttribute(9, "Width", "35px");
            builder.AddAttribute(10, "Height", "35px");
            builder.AddAttribute(11, "AnimationType", SkeletonAnimationType.Wave);
            builder.AddAttribute(12, "ShapeType", SkeletonShapeType.Circle);
            builder.AddAttribute(13, "Class", "k-display-inline-block");
            builder.AddAttribute(14, "Visible", true);
            builder.CloseComponent();
        }
    }
