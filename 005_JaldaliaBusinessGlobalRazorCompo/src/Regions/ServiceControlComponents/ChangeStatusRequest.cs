using System.Text.Json.Serialization;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

/// <summary>
/// Service control component request for changing the status of a region.
/// </summary>
public class ChangeStatusRequest
{
    /// <summary>
    /// Numeric Id of status.
    /// </summary>
    [JsonPropertyName("StatusId")]
    public int StatusId { get; set; }
}
