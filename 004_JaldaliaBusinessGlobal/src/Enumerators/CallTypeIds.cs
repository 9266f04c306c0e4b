/*
 * Names call direction by number: Incoming is 1, Outgoing is 2.
 */
namespace Jaldalia.Business.Global.Enumerators {

    #region CallTypeIds

    public enum CallTypeIds {
        Incoming = 1,
        Outgoing = 2
    }

    #endregion
}
