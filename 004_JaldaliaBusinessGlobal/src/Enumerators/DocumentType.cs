namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Sets Deceased to 0, which makes it the default, with Claimer at 1 and Beneficiary at 2.
    /// </summary>
    public enum DocumentType
    {
        Deceased = 0,
        Claimer = 1,
        Beneficiary = 2,
    }
}
