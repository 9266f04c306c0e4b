using System.Text.Json.Serialization;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

/// <summary>
/// Service control component request for creating a new task.
/// </summary>
public class CreateTaskRequest
{
    public CreateTaskRequest()
    {
        // Starts empty so callers can add ids without a null check.
        TrackingIds = new List<int>();
    }

    [JsonPropertyName("TrackingIds")]
    public List<int> TrackingIds { get; set; }
}
