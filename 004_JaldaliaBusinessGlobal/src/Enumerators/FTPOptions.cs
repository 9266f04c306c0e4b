namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps four FTP modes, from unsecure to key with passphrase, to the integers 1 through 4.
    /// </summary>
    public enum FTPOptions
    {
        UnsecureFTP = 1,
        SecureFTPWithLogin = 2,
        SecureFTPWithKey = 3,
        SecureFTPWithKeyAndPhrase = 4
    }
}
