/*
 * One notification setting for a login account and application, pairing a channel and a
 * notification type, each with an id and label. MinimumOneSelectedAttribute reads its
 * NotificationChannelId and Enabled.
 */
namespace Jaldalia.Business.Models.BusinessModels.Account;

public class NotificationPreference
{
    public int ApplicationId { get; set; }
    public bool Enabled { get; set; }
    public int LoginAccountId { get; set; }
    public int NotificationChannelId { get; set; }
    public string NotificationChannelLabel { get; set; }
    public int NotificationTypeId { get; set; }
    public string NotificationTypeLabel { get; set; }
}
