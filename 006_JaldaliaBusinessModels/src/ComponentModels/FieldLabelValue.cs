namespace Jaldalia.Business.Models.ComponentModels;

/// <summary>
/// A label and value offered for a dynamic form field, as looked up from the server.
/// </summary>
public class FieldLabelValue : ILabelValue
{
    public string Label { get; set; } = string.Empty;

    public string Value { get; set; } = string.Empty;
}
