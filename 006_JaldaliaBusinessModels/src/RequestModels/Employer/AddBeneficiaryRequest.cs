/*
 * Sends a claimant id together with the ids of the selected product coverages.
 */
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.RequestModels.Employer
{
    public class AddBeneficiaryRequest
    {
        public int? ClaimantId { get; set; }
        /// <summary>
        /// Recomputed on every read from the JsonIgnore'd coverage list, so JSON carries only the
        /// ids. For example, Id 4 enabled and Id 7 disabled yields [4]. A null source list throws
        /// ArgumentNullException.
        /// </summary>
        public IEnumerable<int> ClaimSetProductCoverageIds => ClaimSetProductCoverages
            .Where(w => w.Enabled).Select(s => s.Id);

        [JsonIgnore]
        public IEnumerable<ClaimSetProductCoverage> ClaimSetProductCoverages { get; set; }
    }
}
