/*
 * Case header for employer views, read from JSON with keys fixed to the property names by
 * JsonPropertyName.
 */
namespace Jaldalia.Business.Models.ResponseModels.Employer;

using System.Text.Json.Serialization;

public class CaseDetailsResult
{
    [JsonPropertyName("Id")]
    public int Id { get; set; }

    [JsonPropertyName("CaseIdNumber")]
    public string CaseIdNumber { get; set; }

    [JsonPropertyName("CaseStatus")]
    public string CaseStatus { get; set; }

    [JsonPropertyName("CaseName")]
    public string CaseName { get; set; }

    [JsonPropertyName("EmployerAccountId")]
    public int EmployerAccountId { get; set; }

    [JsonPropertyName("InsuranceAgencyId")]
    public int InsuranceAgencyId { get; set; }

    /// <summary>
    /// EffectiveDate is not nullable, so a missing key leaves DateTime.MinValue.
    /// </summary>
    [JsonPropertyName("EffectiveDate")]
    public DateTime EffectiveDate { get; set; }

    [JsonPropertyName("SitusState")]
    public int SitusState { get; set; }

    [JsonPropertyName("TermDate")]
    public int TermDate { get; set; }
}
