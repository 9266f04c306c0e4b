/*
 * Holds one message sent from one login account to another, with delete, archive and read flags
 * and their dates. The JsonPropertyName attributes fix the wire names, which differ from the
 * property names in places.
 */
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels.Account;

public class AccountMessage
{
    /// <summary>
    /// Serialized as acctComMessageId rather than Id, so a JSON payload must use that key to
    /// round-trip.
    /// </summary>
    [JsonPropertyName("acctComMessageId")]
    public int Id { get; set; }
    [JsonPropertyName("FromLoginAccountId")]
    public int FromLoginAccountId { get; set; }
    [JsonPropertyName("ToLoginAccountId")]
    public int ToLoginAccountId { get; set; }
    [JsonPropertyName("Subject")]
    public string Subject { get; set; }
    [JsonPropertyName("Message")]
    public string Message { get; set; }
    [JsonPropertyName("Deleted")]
    public bool Deleted { get; set; }
    [JsonPropertyName("Archived")]
    public bool Archived { get; set; }
    [JsonPropertyName("IsRead")]
    public bool IsRead { get; set; }
    [JsonPropertyName("CreatedDate")]
    public DateTime CreatedDate { get; set; }
    [JsonPropertyName("ArchivedDate")]
    public DateTime? ArchivedDate { get; set; }
    [JsonPropertyName("ReadDate")]
    public DateTime? ReadDate { get; set; }
    /// <summary>
    /// Nullable, so it is written as null when no thread id is set.
    /// </summary>
    [JsonPropertyName("acctComThreadId")]
    public int? AcctComThreadId { get; set; }
    [JsonPropertyName("IsHTML")]
    public bool IsHTML { get; set; }
    [JsonPropertyName("IsSystemMessage")]
    public bool IsSystemMessage { get; set; }
    [JsonPropertyName("PriorityId")]
    public int PriorityId { get; set; }
    [JsonPropertyName("ApplicationId")]
    public int? ApplicationId { get; set; }
    [JsonPropertyName("ToName")]
    public string ToName { get; set; }
    [JsonPropertyName("FromName")]
    public string FromName { get; set; }
    /// <summary>
    /// Excluded from JSON, so it is never read from or written to payloads; each new instance
    /// starts as mail.
    /// </summary>
    [JsonIgnore]
    public string Icon { get; set; } = "mail";
}
