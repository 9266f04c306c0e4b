/*
 * Renders the fixed confirmation page shown after account registration: a heading with a check
 * icon, a ruler, a large spacer and one centered text block, all inside five nested scoped divs.
 * OpenScopedDiv emits each div with its class and the scope attribute, so the markup stays
 * consistent with the isolated stylesheet.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages;

[Route("/SuccessRegistering")]
public class SuccessRegistering : ComponentBase
{
    private const string CssScope = "b-0pnlyb3r3p";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenScopedDiv(builder, 0, "container");
        OpenScopedDiv(builder, 3, "columns mt-5 is-centered");
        OpenScopedDiv(builder, 6, "column");
        OpenScopedDiv(builder, 9, "success-wrap");
        // The innermost "success" div only wraps the heading and is closed right after it.
        OpenScopedDiv(builder, 12, "success");

        builder.OpenComponent<Heading>(15);
        builder.AddComponentParameter(16, "Size", (Heading.HeaderSize?)Heading.HeaderSize.Large);
        builder.AddAttribute(17, "ChildContent", (RenderFragment)(content =>
        {
            content.AddMarkupContent(18, "\r\n                        Your account has been registered successfully\r\n                        ");
            content.AddMarkupContent(19, $"<span class=\"material-icons-round\" {CssScope}>check_circle</span>");
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(20, "\r\n                ");
        builder.OpenComponent<Ruler>(21);
        builder.CloseComponent();

        builder.AddMarkupContent(22, "\r\n\r\n                ");
        builder.OpenComponent<Spacer>(23);
        builder.AddComponentParameter(24, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Large);
        builder.CloseComponent();

        builder.AddMarkupContent(25, "\r\n                ");
        OpenScopedDiv(builder, 26, "is-center");
        // The text block is built inline with literal sequences 29 to 32, straight after the div
        // helper has used 26 to 28.
        builder.OpenComponent<TextBlock>(29);
        builder.AddComponentParameter(30, "Width", "medium");
        builder.AddComponentParameter(31, "FontSize", "medium");
        builder.AddComponentParameter(32, "Label", "Thank you for submitting information necessary for registration.  A confirmation email has been sent to you to complete your account registration.");
        builder.CloseComponent();
        builder.CloseElement();

        // Closes success-wrap, column, columns and container, in the reverse of the order they
        // were opened.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Reserves three sequence numbers per call. With 9 it emits 9, 10 and 11, which is why the
    /// calls above step by three.
    /// </summary>
    private static void OpenScopedDiv(RenderTreeBuilder builder, int sequence, string cssClass)
    {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", cssClass);
        builder.AddAttribute(sequence + 2, CssScope);
    }
}
