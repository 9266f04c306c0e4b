/*
 * Renders an address as a div of paragraph lines and skips empty parts; when Address is null, it
 * renders nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents;

public class FtAddressDisplay : ComponentBase
{
    [Parameter]
    [EditorRequired]
    public IAddress Address { get; set; }

    /// <summary>
    /// Builds up to four lines, with the last joining city, state, zip and country (Alpha3 is
    /// preferred over Country). The Trim call strips stray separators: Austin, TX, 78701 with no
    /// country gives "Austin, TX 78701, ", which trims to "Austin, TX 78701". An all-empty address
    /// trims to "" and is dropped by HasContent.
    /// </summary>
    public IEnumerable<string> AddressParts => new[]
    {
            Address?.Address1,
            Address?.Address2,
            Address?.Address3,
            $"{Address?.City}, {Address?.State} {Address?.ZipCode}, {Address?.CountryInformation?.Alpha3 ?? Address?.Country}".Trim(',', ' ')
        }.Where(w => w.HasContent());

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Address is null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "address-display-wrap");
        foreach (var part in AddressParts)
        {
            builder.OpenElement(2, "p");
            builder.AddContent(3, part);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
