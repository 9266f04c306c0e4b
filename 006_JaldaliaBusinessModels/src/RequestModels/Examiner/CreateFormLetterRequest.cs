/*
 * Request to generate a form letter: the template id, the recipients, the tracking default ids and
 * the values for template placeholders. JSON keys are fixed to the property names.
 */
namespace Jaldalia.Business.Models.RequestModels.Examiner;

using System.Text.Json.Serialization;

public class CreateFormLetterRequest
{
    public CreateFormLetterRequest()
    {
        // Only the replacement list starts empty. Recipients and the tracking id list stay null
        // unless they are set.
        this.TemplateReplacementValues = new List<TemplateReplacementValue>();
    }

    [JsonPropertyName("FormLetterId")]
    public int FormLetterId { get; set; }

    [JsonPropertyName("Recipients")]
    public Dictionary<int, ICollection<int>> Recipients { get; set; }

    [JsonPropertyName("InsuranceAgencyDocumentTrackingDefaultIds")]
    public List<int> InsuranceAgencyDocumentTrackingDefaultIds { get; set; }

    [JsonPropertyName("TemplateReplacementValues")]
    public List<TemplateReplacementValue> TemplateReplacementValues { get; set; }
}

public record TemplateReplacementValue(int TemplateReplacementId, string ReplacementKey, string Value);
