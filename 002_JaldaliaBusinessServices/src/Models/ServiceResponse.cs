namespace Jaldalia.Business.Services.Models;
/// <summary>
/// Returned from service calls.
/// </summary>
public class ServiceResponse
{
    /// <summary>
    /// Gets or sets the successful status.
    /// </summary>
    public bool Successful { get; set; }

    /// <summary>
    /// Gets or sets the message.
    /// </summary>
    public string? Message { get; set; }
}
