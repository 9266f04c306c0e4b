/*
 * Holds one choice for a region field: a label, a value and an optional description.
 */
using Jaldalia.Business.Models.ComponentModels;

namespace Jaldalia.Business.Models.BusinessModels.Region;
public class RegionFieldValueOption : ILabelValue
{
    public RegionFieldValueOption() { }

    /// <summary>
    /// The arguments come as label, then value, then description; description may be left out and
    /// then stays null.
    /// </summary>
    public RegionFieldValueOption(string label, string value, string description = null)
    {
        Label = label;
        Value = value;
        Description = description;
    }

    public string Label { get; set; }
    public string Description { get; set; }
    public string Value { get; set; }
}
