/*
 * Names the two billing methods: CreditCard is 1 and Invoice is 2.
 */
namespace Jaldalia.Business.Global.Enumerators {

    #region BillingType

    public enum BillingType {
        CreditCard = 1,
        Invoice = 2
    }

    #endregion
}
