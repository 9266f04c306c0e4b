/*
 * One value to stamp onto a document field, with optional criteria.
 */
namespace Jaldalia.Business.Services.Interfaces
{
    public interface IStampDocumentValue
    {
        int FieldId { get; set; }

        int? CriteriaId { get; set; }
        string Value { get; set; }
    }
}
