/*
 * Case header read from JSON: identifiers, status, name, the owning employer and agency, the situs
 * state and the coverage period. JsonPropertyName fixes the keys to the property names.
 */
namespace Jaldalia.Business.Models.ResponseModels.Caseworker;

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

    [JsonPropertyName("EffectiveDate")]
    public DateTime EffectiveDate { get; set; }

    [JsonPropertyName("SitusState")]
    public string SitusState { get; set; }

    /// <summary>
    /// Only the term date is nullable. A missing EffectiveDate key leaves DateTime.MinValue.
    /// </summary>
    [JsonPropertyName("TermDate")]
    public DateTime? TermDate { get; set; }
}
