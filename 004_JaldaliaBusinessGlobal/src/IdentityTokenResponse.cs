using System.Text.Json.Serialization;

namespace Jaldalia.Business.Global;

/// <summary>
/// The token the identity server returns for a client-credentials request.
/// </summary>
public class IdentityTokenResponse
{
    private readonly DateTime _receivedAt = DateTime.UtcNow;

    [JsonPropertyName("access_token")]
    public string? AccessToken { get; set; }

    [JsonPropertyName("token_type")]
    public string? TokenType { get; set; }

    /// <summary>
    /// Lifetime of the token in seconds, counted from when it was received.
    /// </summary>
    [JsonPropertyName("expires_in")]
    public int ExpiresIn { get; set; }

    /// <summary>
    /// True while the token has an access token and has not yet expired.
    /// </summary>
    public bool IsActive => !string.IsNullOrEmpty(AccessToken) && DateTime.UtcNow < _receivedAt.AddSeconds(ExpiresIn);
}
