/*
 * Mirrors one coverage row from JSON, with properties bound to camelCase keys and no logic of its
 * own. Amounts and dates are kept as strings or as object, so any math or date comparison needs
 * parsing first. Object-typed values arrive as JsonElement.
 */
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.PageModels.Examiner
{
    public class EmployeeCoverage
    {
        [JsonPropertyName("covCatCD")]
        public string? CovCatCD { get; set; }

        [JsonPropertyName("covCatDesc")]
        public string? CovCatDesc { get; set; }

        [JsonPropertyName("covTypCd")]
        public string? CovTypCd { get; set; }

        [JsonPropertyName("covTypDesc")]
        public string? CovTypDesc { get; set; }

        [JsonPropertyName("coverageRoleId")]
        public string? CoverageRoleId { get; set; }

        [JsonPropertyName("coverageRole")]
        public string? CoverageRole { get; set; }

        [JsonPropertyName("effectiveDate")]
        public string? EffectiveDate { get; set; }

        [JsonPropertyName("terminationDate")]
        public object? TerminationDate { get; set; }

        /// <summary>
        /// ApprovedBenefitAmount is a string while the EOI and age-reduced amounts are object, so
        /// each needs its own conversion.
        /// </summary>
        [JsonPropertyName("approvedBenefitAmount")]
        public string? ApprovedBenefitAmount { get; set; }

        [JsonPropertyName("approvedEOIAmount")]
        public object? ApprovedEOIAmount { get; set; }

        [JsonPropertyName("benefitAmountAfterAgeReduction")]
        public object? BenefitAmountAfterAgeReduction { get; set; }

        [JsonPropertyName("coverageTier")]
        public object? CoverageTier { get; set; }

        [JsonPropertyName("buyUpCoverageTier")]
        public object? BuyUpCoverageTier { get; set; }

        [JsonPropertyName("buyUpBenAmt")]
        public object? BuyUpBenAmt { get; set; }

        [JsonPropertyName("planOption")]
        public object? PlanOption { get; set; }

        [JsonPropertyName("planNumber")]
        public object? PlanNumber { get; set; }

        [JsonPropertyName("processDate")]
        public string? ProcessDate { get; set; }

        [JsonPropertyName("enrollSelDate")]
        public object? EnrollSelDate { get; set; }

        [JsonPropertyName("prtyCovId")]
        public string? PrtyCovId { get; set; }

        [JsonPropertyName("insdPrtyCovId")]
        public string? InsdPrtyCovId { get; set; }

        /// <summary>
        /// False unless the JSON sets addedBySystem to true.
        /// </summary>
        [JsonPropertyName("addedBySystem")]
        public bool AddedBySystem { get; set; }
    }
}
