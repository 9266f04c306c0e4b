/*
 * Wraps ChildContent in an h1 to h6 element chosen by the Size parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

public class Heading : ComponentBase
{
    /// <summary>
    /// Members run from smallest to largest, the reverse of HTML heading numbers.
    /// </summary>
    public enum HeaderSize
    {
        Tiny,  // h6
        Small, // h5
        Medium, // h4
        Large, // h3
        Huge, // h2
        Wombo, // h1
    }

    [Parameter] public HeaderSize? Size { get; set; }

    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A null Size matches no case, so nothing renders, not even the child content. Each case
        // has its own pair of sequence numbers (Large opens h3 at 6 with content at 7), so a
        // change of size is diffed as a different element.
        switch (Size)
        {
            case HeaderSize.Tiny:
                RenderHeading(builder, 0, "h6");
                break;
            case HeaderSize.Small:
                RenderHeading(builder, 2, "h5");
                break;
            case HeaderSize.Medium:
                RenderHeading(builder, 4, "h4");
                break;
            case HeaderSize.Large:
                RenderHeading(builder, 6, "h3");
                break;
            case HeaderSize.Huge:
                RenderHeading(builder, 8, "h2");
                break;
            case HeaderSize.Wombo:
                RenderHeading(builder, 10, "h1");
                break;
        }
    }

    private void RenderHeading(RenderTreeBuilder builder, int sequence, string tag)
    {
        builder.OpenElement(sequence, tag);
        builder.AddContent(sequence + 1, ChildContent);
        builder.CloseElement();
    }
}
