namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps three card brands to the integers 1 through 3.
    /// </summary>
    public enum CreditCardType
    {
        MasterCard = 1,
        Visa = 2,
        AmericanExpress = 3,
    }
}
