/*
 * Recipient entry in EmailMessageRequest lists; name and address are nullable.
 */
namespace Jaldalia.Business.Services.Models;
public class EmailRecipient
{
    public string? DisplayName { get; set; }

    public string? Address { get; set; }
}
