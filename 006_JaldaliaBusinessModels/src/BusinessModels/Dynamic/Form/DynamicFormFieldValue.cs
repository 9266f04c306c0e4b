/*
 * One option or range entry of a field, holding a value, a label, a numeric start/end pair and a
 * checked flag.
 */
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form;

public class DynamicFormFieldValue
{
    public int DynamicFormFieldValueId { get; set; }

    public int DynamicFormFieldId { get; set; }

    public int DynamicFormId { get; set; }

    public string? DocumentFieldName { get; set; }

    public string? Value { get; set; }

    public double StartValue { get; set; }

    public double EndValue { get; set; }

    public string? Label { get; set; }

    public string? Miscellaneous { get; set; }

    public int? CriteriaId { get; set; }

    public string? KofaxValue { get; set; }

    public bool Checked { get; set; }

    /// <summary>
    /// Left out of JSON. DynamicFormField.AddValue fills it with the caller's id or a fresh GUID
    /// string.
    /// </summary>
    [JsonIgnore]
    public string? Id { get; set; }

    [JsonIgnore]
    public bool TagExtensionByIdAdded { get; set; }
}
