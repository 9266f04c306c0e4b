/*
 * Contract for one field stamped onto a document: page and location, font settings, optional size,
 * literal value and format string, any checkboxes, and a settable DocumentValue.
 */
namespace Jaldalia.Business.Models.BusinessModels.Document;

public interface IStampData
{
    string? DocumentValue { get; set; }
    int Page { get; }
    double XLocation { get; }
    double YLocation { get; }
    int CustomCarrierDocumentFieldId { get; }
    string ValueIdentifier { get; }
    int? FontSize { get; }
    string? FontName { get; }
    IEnumerable<ICheckBox> Checkboxes { get; }
    int? FieldId { get; set; }
    double? LineHeightMultiplier { get; set; }
    int? WidthInPoints { get; set; }
    int? HeightInPoints { get; set; }
    string? LiteralValue { get; set; }
    string? FormatString { get; set; }
    string FontAttributes { get; set; }
}
