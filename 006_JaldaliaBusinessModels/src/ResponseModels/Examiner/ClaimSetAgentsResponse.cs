/*
 * Wraps a list of ClaimSetAgent entries. The list is not created by default and stays null until
 * assigned.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

namespace Jaldalia.Business.Models.ResponseModels.Examiner
{
    public class ClaimSetAgentsResponse
    {
        public List<ClaimSetAgent> Agents { get; set; }
    }
}
