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

/// <summary>
/// Same shape as ServiceResponse with a typed payload; Data may be null even when Successful is
/// true.
/// </summary>
public class ServiceResponse<T>
{
    /// <summary>
    /// Gets or sets the successful status.
    /// </summary>
    public bool Successful { get; set; }

    /// <summary>
    /// Gets or sets the message.
    /// </summary>
    public string? Message { get; set; }

    /// <summary>
    /// Gets or sets the payload data.
    /// </summary>
    public T? Data { get; set; }
}
