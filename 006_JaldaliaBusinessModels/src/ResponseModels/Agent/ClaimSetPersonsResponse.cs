/*
 * Wraps the sequence of persons attached to a claim set.
 */
namespace Jaldalia.Business.Models.ResponseModels.Agent;

using System.Collections.Generic;

public class ClaimSetPersonsResponse
{
    public IEnumerable<ClaimSetPersonResponse> ClaimSetPersons { get; set; }
}
