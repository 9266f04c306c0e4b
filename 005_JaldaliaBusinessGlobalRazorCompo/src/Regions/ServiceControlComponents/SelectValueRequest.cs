using System.Text.Json.Serialization;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

/// <summary>
/// Service control component request for selecting from a lookup.
/// </summary>
public class SelectValueRequest
{
    public SelectValueRequest()
    {
        // Starts empty so column/value pairs can be added without a null check.
        Values = new Dictionary<string, string>();
    }

    /// <summary>
    /// String key value where the key is the service control table column name
    /// and value is the requested value to set on the record.
    /// </summary>
    [JsonPropertyName("ValueDictionary")]
    public Dictionary<string, string> Values { get; set; }
}
