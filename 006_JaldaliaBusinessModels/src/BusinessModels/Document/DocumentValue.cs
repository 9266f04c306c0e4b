using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// The value given for one document field of a submitted form, with the range and unit details of
/// the form field it came from.
/// </summary>
public class DocumentValue : IStampDocumentValue
{
    public int FieldId { get; set; }

    public int? CriteriaId { get; set; }

    public string Value { get; set; } = string.Empty;

    public string? Name { get; set; }

    public int? DocumentKeyId { get; set; }

    public int DocumentTypeId { get; set; }

    public int DynamicFormFieldId { get; set; }

    /// <summary>
    /// StartRange and EndRange come from the chosen option; LowValue and HighValue from the field.
    /// </summary>
    public double? StartRange { get; set; }

    public double? EndRange { get; set; }

    public double? LowValue { get; set; }

    public double? HighValue { get; set; }

    public int? ValueUnitId { get; set; }

    public int? RangeUnitId { get; set; }

    public AccountAddress? Address { get; set; }
}
