/*
 * Contract pairing a field id and optional criteria id with a string value.
 */
namespace Jaldalia.Business.Models.BusinessModels.Document;

public interface IStampDocumentValue
{
    int FieldId { get; set; }
    int? CriteriaId { get; set; }
    string Value { get; set; }
}
