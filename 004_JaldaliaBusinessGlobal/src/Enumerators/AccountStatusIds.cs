/*
 * Names the numeric ids of account statuses; 6 is skipped, so Deleted is 7.
 */
namespace Jaldalia.Business.Global.Enumerators {

    #region AccountStatusIds

    public enum AccountStatusIds {

        Registered = 1,
        Active = 2,
        Disabled = 3,
        ForcePasswordChange = 4,
        LimitedAccess = 5,
        Deleted = 7

    }

    #endregion
}
