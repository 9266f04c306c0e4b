using System.Net.Http;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.PageModels.Examiner
{
    /// <summary>
    /// Top level of the response objects,
    /// values are auto populated
    /// </summary>
    public class EmployeeSearchResponse
    {
        [JsonPropertyName("employeeDetail")]
        /// <summary>
        /// Employee Details data, from this data all other data is either related or a subset
        /// </summary>
        public EmployeeDetail EmployeeDetail { get; set; }
        /// <summary>
        /// For each employee there can be multiple coverages
        /// </summary>
        [JsonPropertyName("employeeCoverages")]
        public List<EmployeeCoverage> EmployeeCoverages { get; set; }
        /// <summary>
        /// For each employee there can be multiple beneficiaries
        /// </summary>
        [JsonPropertyName("employeeBeneficiaries")]
        public List<EmployeeBeneficiary> EmployeeBeneficiaries { get; set; }
        /// <summary>
        /// For each employee there can be multiple dependent coverage
        /// </summary>
        [JsonPropertyName("dependentCoverage")]
        public List<DependentCoverage> DependentCoverage { get; set; }
        /// <summary>
        /// For each employee there can be multiple dependent details
        /// </summary>
        [JsonPropertyName("dependentDetail")]
        public List<DependentDetail> DependentDetail { get; set; }
        /// <summary>
        /// Raw result code from the body. Success is read separately, so the two are never checked
        /// against each other here.
        /// </summary>
        [JsonPropertyName("result")]
        public int Result { get; set; }
        /// <summary>
        /// The derived message (BC Schema) based on the result
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Whether the call was a successful
        /// </summary>
        [JsonPropertyName("success")]
        public bool Success { get; set; }
        /// <summary>
        /// HttpStatusCode and HttpMessage come only from SetResponse, never from the body.
        /// </summary>
        [JsonIgnore]
        public int HttpStatusCode { get; set; }
        [JsonIgnore]
        public string HttpMessage { get; set; }
        [JsonPropertyName("moreInformation")]
        public string MoreInformation { get; set; }
        /// <summary>
        /// Call this on the deserialized instance, because the ignored status fields are never read
        /// from JSON. A null ReasonPhrase leaves HttpMessage null, and a null response throws.
        /// </summary>
        public void SetResponse(HttpResponseMessage response)
        {
            HttpStatusCode = (int)response.StatusCode;
            HttpMessage = response.ReasonPhrase;
        }

        /// <summary>
        /// From here down, properties lack JsonPropertyName, so their keys follow the C# names
        /// under whatever serializer options are in use.
        /// </summary>
        public IEnumerable<int> ClaimantProductTypeIds { get; set; }
        public string whoClaimIsFor { get; set; }
        public DateTime? DateofLoss { get; set; }
        /// <summary>
        /// Never read from or written to JSON; it is set in code only.
        /// </summary>
        [JsonIgnore]
        public string LastPremiumPaidDate { get; set; }
        public bool ApprovedforLbo { get; set; }
        public bool ApprovedforPw { get; set; }
        public bool ApprovedforLtd { get; set; }
        public bool AppliedforConversion { get; set; }
        public bool AppliedforPortability { get; set; }
        public string LifeClaimTypeDesc { get; set; }
        public string ADDClaimTypeDesc { get; set; }
    }

    /// <summary>
    /// Fields typed Object receive a JsonElement when the JSON holds a value, and null when the key
    /// is absent or null.
    /// </summary>
    public class DependentCoverage
    {
        [JsonPropertyName("covCatCD")]
        public string CovCatCD { get; set; }
        [JsonPropertyName("covCatDesc")]
        public string CovCatDesc { get; set; }
        [JsonPropertyName("covTypCd")]
        public string CovTypCd { get; set; }
        [JsonPropertyName("covTypDesc")]
        public string CovTypDesc { get; set; }
        [JsonPropertyName("coverageRoleId")]
        public string CoverageRoleId { get; set; }
        [JsonPropertyName("coverageRole")]
        public string CoverageRole { get; set; }
        /// <summary>
        /// Dates and amounts arrive as strings and are not parsed here.
        /// </summary>
        [JsonPropertyName("effectiveDate")]
        public string EffectiveDate { get; set; }
        [JsonPropertyName("terminationDate")]
        public Object TerminationDate { get; set; }
        [JsonPropertyName("approvedBenefitAmount")]
        public string ApprovedBenefitAmount { get; set; }
        [JsonPropertyName("approvedEOIAmount")]
        public Object ApprovedEOIAmount { get; set; }
        [JsonPropertyName("benefitAmountAfterAgeReduction")]
        public Object BenefitAmountAfterAgeReduction { get; set; }
        [JsonPropertyName("coverageTier")]
        public Object CoverageTier { get; set; }
        [JsonPropertyName("buyUpCoverageTier")]
        public Object BuyUpCoverageTier { get; set; }
        [JsonPropertyName("buyUpBenAmt")]
        public Object BuyUpBenAmt { get; set; }
        [JsonPropertyName("planOption")]
        public Object PlanOption { get; set; }
        [JsonPropertyName("planNumber")]
        public Object PlanNumber { get; set; }
        [JsonPropertyName("processDate")]
        public string ProcessDate { get; set; }
        [JsonPropertyName("enrollSelDate")]
        public Object EnrollSelDate { get; set; }
        [JsonPropertyName("prtyCovId")]
        public string PrtyCovId { get; set; }
        [JsonPropertyName("insdPrtyCovId")]
        public string InsdPrtyCovId { get; set; }
        [JsonPropertyName("addedBySystem")]
        public bool AddedBySystem { get; set; }
    }
}
