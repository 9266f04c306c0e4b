/*
 * Claim search hit that renders as a clickable row and links either to a claimant product or to a
 * claim set. RouteId and RouteKey both switch on whether ClaimantCarrierProductId passes
 * IsValidId. If it passes, the link targets the claimant product and carries both ids; otherwise
 * it targets the claim set alone. The grid definition lists three columns, and its first column
 * falls back from product claim number to claim id just as Display does.
 */
using System.Text;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Models.BusinessModels.EmployerModels;


public class SearchResult : ILinkRoute, IDynamicClass
{
    public int ClaimantId { get; set; }
    public string? ClaimantFullName { get; set; }
    public int ClaimantCarrierProductId { get; set; }
    public string? ProductClaimNumber { get; set; }
    public string? ClaimId { get; set; }
    public int CarrierProductId { get; set; }
    public int ClaimSetId { get; set; }
    public string? ReferenceNumber { get; set; }
    public string? ClaimSetPerson { get; set; }
    public int ClaimantProductClaimStatusId { get; set; }
    public string? DateOfEvent { get; set; }

    public string? Display
    {
        get
        {
            var display = new StringBuilder();
            // Falls back to ClaimId when ProductClaimNumber is null, and ClaimSetPerson wins over
            // ClaimantFullName when set. For example, ClaimId "77" with no product number starts
            // the text "77 - ".
            display.Append($"{ProductClaimNumber ?? ClaimId} - ");

            if (ClaimSetPerson == null)
            {
                display.Append($"{ClaimantFullName}");
            }
            else
            {
                display.Append(ClaimSetPerson);
            }

            return display.ToString();
        }
    }

    public string? RouteId => ClaimantCarrierProductId.IsValidId() ? LinkRouteIds.ClaimantCarrierProduct : LinkRouteIds.ClaimSet;


    public int[]? RouteKey
    {
        get
        {
            // routeKey 0 is claimset
            // routekey 1 is claimantCarrierProductId
            if (!ClaimantCarrierProductId.IsValidId())
            {
                return [ClaimSetId];
            }

            return [ClaimSetId, ClaimantCarrierProductId];
        }
    }

    public string GetClass() => "clickable";
}


public class SearchResultGridRenderDefinition : IGridRenderDefinition
{
    public GridColumn[] GetColumns() =>
    [
        new()
        {
            PropertyName = "ProductClaimNumber",
            Title = "Claim",
            Template = o => (o as SearchResult)?.ProductClaimNumber ?? (o as SearchResult)?.ClaimId
        },

        new()
        {
            PropertyName = "ClaimSetPerson",
            Title = "Insured/Dependent"
        },
        new()
        {
            PropertyName = "ClaimantFullName",
            Title = "Beneficiary",
        }
    ];
}
