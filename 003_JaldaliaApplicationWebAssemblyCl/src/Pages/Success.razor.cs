/*
 * Renders the fixed confirmation page shown after a claim report: a heading with a check icon, a
 * ruler, spaced text blocks, and a feedback link that opens in a new tab. Two helpers emit the
 * repeated shapes: OpenScopedDiv opens a classed, scoped div, and AddTextBlock adds a medium
 * TextBlock. Each helper consumes a fixed run of sequence numbers, so callers leave gaps of that
 * size.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages;

[Route("/Success")]
public class Success : ComponentBase
{
    /// <summary>
    /// Added by name to each element this page emits so its isolated CSS selectors match. Markup
    /// strings interpolate it by hand.
    /// </summary>
    private const string CssScope = "b-7dqu7b3lvw";
    private const string FeedbackUrl = "https://feedback.example/form/claim-survey";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenScopedDiv(builder, 0, "container");
        OpenScopedDiv(builder, 3, "columns mt-5 is-centered");
        OpenScopedDiv(builder, 6, "column");
        OpenScopedDiv(builder, 9, "success-wrap");
        OpenScopedDiv(builder, 12, "success");

        builder.OpenComponent<Heading>(15);
        builder.AddComponentParameter(16, "Size", (Heading.HeaderSize?)Heading.HeaderSize.Large);
        builder.AddAttribute(17, "ChildContent", (RenderFragment)(content =>
        {
            content.AddMarkupContent(18, "\r\n                        Your claim has been submitted successfully\r\n                        ");
            content.AddMarkupContent(19, $"<span class=\"material-icons-round\" {CssScope}>check_circle</span>");
        }));
        builder.CloseComponent();
        // Closes the "success" div, which leaves container, columns, column and success-wrap open
        // for the rest of the body.
        builder.CloseElement();

        builder.AddMarkupContent(20, "\r\n                ");
        builder.OpenComponent<Ruler>(21);
        builder.CloseComponent();

        builder.AddMarkupContent(22, "\r\n                \r\n                ");
        builder.OpenComponent<Spacer>(23);
        builder.AddComponentParameter(24, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Large);
        builder.CloseComponent();

        builder.AddMarkupContent(25, "\r\n                ");
        OpenScopedDiv(builder, 26, "is-center");
        // AddTextBlock takes sequences 29 to 32, so the next literal sequence resumes at 33.
        AddTextBlock(builder, 29, "Your report of death has been submitted successfully. Thank you for submitting this report. A representative from Zalnodex will be in touch with you shortly.");
        builder.CloseElement();

        builder.AddMarkupContent(33, "\r\n\t           \r\n                ");
        builder.OpenComponent<Spacer>(34);
        builder.AddComponentParameter(35, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Large);
        builder.CloseComponent();

        builder.AddMarkupContent(36, "\r\n                ");
        OpenScopedDiv(builder, 37, "is-center");
        AddTextBlock(builder, 40, "We want to give you our best service every step of the way.");
        builder.CloseElement();

        builder.AddMarkupContent(44, "\r\n\r\n                ");
        OpenScopedDiv(builder, 45, "is-center");
        builder.OpenElement(48, "a");
        builder.AddAttribute(49, "class", "medium");
        builder.AddAttribute(50, "href", FeedbackUrl);
        builder.AddAttribute(51, "target", "_blank");
        builder.AddAttribute(52, CssScope);
        AddTextBlock(builder, 53, " Please let us know if we can improve the process of reporting a claim.");
        builder.CloseElement();
        builder.CloseElement();

        // Closes success-wrap, column, columns and container, in the reverse of the order they
        // were opened.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Uses sequence, sequence+1 and sequence+2. For example, a call with 26 emits 26, 27 and 28,
    /// so the next step starts at 29. Keeping these fixed per call site lets Blazor's diffing match
    /// elements between renders.
    /// </summary>
    private static void OpenScopedDiv(RenderTreeBuilder builder, int sequence, string cssClass)
    {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", cssClass);
        builder.AddAttribute(sequence + 2, CssScope);
    }

    private static void AddTextBlock(RenderTreeBuilder builder, int sequence, string label)
    {
        builder.OpenComponent<TextBlock>(sequence);
        builder.AddComponentParameter(sequence + 1, "Width", "medium");
        builder.AddComponentParameter(sequence + 2, "FontSize", "medium");
        builder.AddComponentParameter(sequence + 3, "Label", label);
        builder.CloseComponent();
    }
}
