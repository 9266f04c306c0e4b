/*
 * Shows a fixed confirmation page at /LifeSuccess with a heading, a ruler, spacers and a text
 * block whose message names the insurance agency from injected client application information.
 * OnInitializedAsync awaits the injected task and then fills Message. Until that completes, the
 * text block gets an empty label, and ComponentBase renders again once the method finishes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.RazorComponents;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages;

[Route($"/LifeSuccess")]
public class LifeSuccess : ComponentBase
{
    /// <summary>
    /// The service is registered as a Task, so its value may still be loading when the page starts;
    /// awaiting it in OnInitializedAsync lets the first render go ahead.
    /// </summary>
    [Inject] private Task<ClientApplicationInformation> InfoTask { get; set; }

    /// <summary>
    /// Starts empty rather than null, so the text block's label is never null before the
    /// information arrives.
    /// </summary>
    private string Message = string.Empty;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "container");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "columns mt-5 is-centered");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "column");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "success-wrap");
        __builder.OpenElement(8, "div");
        __builder.AddAttribute(9, "class", "success");
        __builder.OpenComponent<Heading>(10);
        // The Size parameter is the nullable enum type, so the value is cast to it.
        __builder.AddAttribute(11, "Size", (Heading.HeaderSize?)Heading.HeaderSize.Large);
        __builder.AddAttribute(12, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.AddMarkupContent(13, "\r\n                        Your report of death has been submitted successfully\r\n                        ");
            __builder2.AddMarkupContent(14, "<span class=\"material-icons-round\">check_circle</span>");
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(15, "\r\n                ");
        __builder.OpenComponent<Ruler>(16);
        __builder.CloseComponent();
        __builder.AddMarkupContent(17, "\r\n                ");
        __builder.OpenComponent<Spacer>(18);
        __builder.AddAttribute(19, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Large);
        __builder.CloseComponent();
        __builder.AddMarkupContent(20, "\r\n                ");
        __builder.OpenElement(21, "div");
        __builder.AddAttribute(22, "class", "is-center");
        __builder.OpenComponent<TextBlock>(23);
        __builder.AddAttribute(24, "Width", "medium");
        __builder.AddAttribute(25, "FontSize", "medium");
        // Message is read on every render, so the filled text appears on the render that follows
        // OnInitializedAsync.
        __builder.AddAttribute(26, "Label", Message);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(27, "\r\n                ");
        __builder.OpenComponent<Spacer>(28);
        __builder.AddAttribute(29, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Large);
        __builder.CloseComponent();
        __builder.AddMarkupContent(30, "\r\n                ");
        __builder.AddMarkupContent(31, "<div class=\"columns\"><div class=\"column is-two-thirds\"></div></div>");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        // A faulted task throws here, and Message is then never set.
        var info = await InfoTask;

        // Both lookups are null-conditional: when the info or its agency details are null, the
        // interpolation inserts an empty string, giving "from  will" with two spaces.
        Message = "Your report of death has been submitted successfully. Thank you for submitting this report, " +
                  $"a representative from {info?.InsuranceAgencyDetails?.InsuranceAgency} will be in touch with you shortly.";

        // ComponentBase's version returns a completed task, so this adds no further wait.
        await base.OnInitializedAsync();
    }
}
