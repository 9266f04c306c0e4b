/*
 * Holds an array of claim sets with an optional count. It also defines a Claim row type holding
 * one product claim's number, claimant name, product name, status text and creation time.
 */
namespace Jaldalia.Business.Models.ResponseModels.Employer;

using System;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

public class MyClaimsResponse
{
    public ClaimSet[] ClaimSets { get; set; }

    public int? Count { get; set; }
}

public class Claim
{
    public int ClaimantCarrierProductId { get; set; }

    public string ProductClaimNumber { get; set; }

    public string ClaimantName { get; set; }

    public string ProductName { get; set; }

    public string Status { get; set; }

    public DateTime? CreatedDate { get; set; }

}
