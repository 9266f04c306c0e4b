namespace Jaldalia.Business.Models.BusinessModels.Letter;

using ComponentModels;

/// <summary>
/// One option of a radio set: the label shown and the value it stands for.
/// </summary>
public class RadioValue : ILabelValue
{
    /// <summary>
    /// An option whose label is its value.
    /// </summary>
    public RadioValue(string value) : this(value, value)
    {
    }

    public RadioValue(string label, string value)
    {
        Label = label;
        Value = value;
    }

    public string Label { get; set; }

    public string Value { get; set; }
}
