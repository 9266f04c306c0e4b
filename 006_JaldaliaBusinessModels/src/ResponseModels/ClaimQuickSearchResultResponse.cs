/*
 * Quick-search result as received in JSON. Each key is named explicitly and matches the property
 * name. ClaimSetId defaults to 0 when absent; every other field may be null.
 */
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.ResponseModels
{
    public class ClaimQuickSearchResultResponse
    {
        [JsonPropertyName("ClaimSetId")]
        public int ClaimSetId { get; set; }

        [JsonPropertyName("ProductType")]
        public string? ProductType { get; set; }

        [JsonPropertyName("FTClaimNumber")]
        public string? FTClaimNumber { get; set; }

        [JsonPropertyName("CarrierClaimNumber")]
        public string? CarrierClaimNumber { get; set; }

        [JsonPropertyName("PolicyNumber")]
        public string? PolicyNumber { get; set; }

        [JsonPropertyName("Name")]
        public string? Name { get; set; }

        [JsonPropertyName("SSN")]
        public string? SSN { get; set; }

        /// <summary>
        /// A JSON null leaves DateOfBirth null, and ClaimQuickSearchResultDisplay then shows it as
        /// an empty string.
        /// </summary>
        [JsonPropertyName("DateOfBirth")]
        public DateTime? DateOfBirth { get; set; }

        [JsonPropertyName("Location")]
        public string? Location { get; set; }

        [JsonPropertyName("BeneficiaryName")]
        public string? BeneficiaryName { get; set; }
    }
}
