namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps three credit card charge actions to the fixed integers 1 through 3.
    /// </summary>
    public enum CreditCardChargeAction
    {
        Requested = 1,
        Processed = 2,
        CanceledByEmployer = 3,
    }
}
