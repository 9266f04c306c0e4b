/*
 * A list of claimant search results with a separate count, extending ResponseResult.
 */
namespace Jaldalia.Business.Models.ResponseModels.Employer;

using System.Collections.Generic;

public class ClaimantSsnSearchResponse : ResponseResult
{
    public List<ClaimantSsnSearchResult> Claimants { get; set; }

    public int Count { get; set; }
}
