/*
 * One provision of a case, read from JSON: its id, name and value, a chosen option id with its
 * value, a duration indicator and a selection number. Every field is text except SelectionNumber,
 * which is null when the key is absent.
 */
namespace Jaldalia.Business.Models.ResponseModels.Caseworker;

using System.Text.Json.Serialization;

public class CaseProvisionResult
{
    [JsonPropertyName("ProvisionIdNumber")]
    public string ProvisionIdNumber { get; set; }

    [JsonPropertyName("ProvisionName")]
    public string ProvisionName { get; set; }

    [JsonPropertyName("ProvisionValue")]
    public string ProvisionValue { get; set; }

    [JsonPropertyName("OptionId")]
    public string OptionId { get; set; }

    [JsonPropertyName("OptionValue")]
    public string OptionValue { get; set; }

    [JsonPropertyName("DurationIndicator")]
    public string DurationIndicator { get; set; }

    [JsonPropertyName("SelectionNumber")]
    public int? SelectionNumber { get; set; }
}
