namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Names two hashing levels, SHA-1 as 1 and SHA-2 as 2.
    /// </summary>
    public enum EncryptionLevelIds
    {
        Sha1 = 1,
        Sha2 = 2,
    }
}
