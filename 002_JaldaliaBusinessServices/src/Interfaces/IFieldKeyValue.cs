/*
 * Pairs a field key with its string value.
 */
namespace Jaldalia.Business.Services.Interfaces
{
    public interface IFieldKeyValue
    {
        string FieldKey { get; set; }

        string FieldValue { get; set; }
    }
}
