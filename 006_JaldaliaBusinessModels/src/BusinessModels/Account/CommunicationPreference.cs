/*
 * One communication channel and type for an account, with a display label and an enabled flag.
 */
namespace Jaldalia.Business.Models.BusinessModels.Account;

public class CommunicationPreference
{
    public int CommunicationChannelId { get; set; }
    public int CommunicationTypeId { get; set; }
    public string CommunicationChannelLabel { get; set; }
    public bool Enabled { get; set; }
}
