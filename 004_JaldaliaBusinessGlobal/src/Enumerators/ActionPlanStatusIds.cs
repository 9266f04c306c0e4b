/*
 * Names the three action plan states by number, from Pending (1) to Deleted (3).
 */
namespace Jaldalia.Business.Global.Enumerators {

    #region ActionPlanStatusIds

    public enum ActionPlanStatusIds {
        Pending = 1,
        Committed = 2,
        Deleted = 3
    }

    #endregion
}
