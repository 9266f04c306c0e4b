namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Defines two criteria kinds valued 2 and 3, so the default value 0 names neither of them.
    /// </summary>
    public enum CriteriaType
    {
        InsuranceAgencyId = 2,
        CarrierProduct = 3,
    }
}
