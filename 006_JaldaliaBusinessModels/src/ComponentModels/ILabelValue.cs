/*
 * Contract for a label paired with a string value, both settable.
 */
namespace Jaldalia.Business.Models.ComponentModels;

public interface ILabelValue
{
    string Label { get; set; }
    string Value { get; set; }
}
