namespace Jaldalia.Business.Models.Logging;

/// <summary>
/// One log event as the client's log sink posts it to the logging service.
/// </summary>
public class SerilogLogEvent
{
    public DateTime Timestamp { get; set; }
    public string? LogLevel { get; set; }
    public string? MessageTemplate { get; set; }
    public string? RenderedMessage { get; set; }
    public Dictionary<string, object?> Properties { get; set; } = new();
}
