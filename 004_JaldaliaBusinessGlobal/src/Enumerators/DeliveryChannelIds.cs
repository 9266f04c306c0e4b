namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps three delivery channels, SFTP, download and email, to the integers 1 through 3.
    /// </summary>
    public enum DeliveryChannelIds
    {
        Sftp = 1,
        Download = 2,
        Email = 3,
    }
}
