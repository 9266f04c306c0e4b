/*
 * Names the numeric ids of the applications. Unknown is 0, so an unset ApplicationIds value maps
 * to a named member instead of an unnamed number.
 */
namespace Jaldalia.Business.Global.Enumerators {

    #region ApplicationIds

    public enum ApplicationIds {
        
        Unknown = 0,
        Caseworker = 1,
        Claimant = 2,
        Community = 3,
        Customer = 4,
        Form = 5,
        InsuranceAdmin = 6,
        Validator = 7,
        Cronus = 8,
        Heartbeat = 9,
        AdministrationPortal = 10,
        Employer = 11,
        Examiner = 12,
        Ares = 13,
        Hermes = 14,
        Portunus = 15,
        Aeolus = 16,
        Morpheus = 17,
        TaskProcessor = 18,
        FaxProcessor = 19,
        CarrierAutomation = 20,
        AutoAdministrator = 21,
        /// <summary>
        /// Agent has no explicit value, so it takes one more than the member before it:
        /// AutoAdministrator 21 + 1 = 22. AppSeb restarts explicitly at 23, so inserting an
        /// unvalued member between AutoAdministrator and Agent would shift Agent's number.
        /// </summary>
        Agent,

        /// <summary>
        /// The portals are the applications above under the names their clients use.
        /// </summary>
        ClaimantPortal = Claimant,
        /// <summary>
        /// An alias shares its target's number, so EmployerPortal and Employer are both 11.
        /// Enum.ToString or GetName on 11 may return either name, so don't rely on which text comes
        /// back.
        /// </summary>
        EmployerPortal = Employer,
        AgentPortal = Agent,
        Admin = AdministrationPortal,

        AppSeb = 23,
        AppSgb = 24,
        BopExaminer = 25,
        DisabilityExaminerManagement = 26,
        ERinProgress = 27,
        EX2 = 28,
        Employee = 29,
        EmployerWCExaminer = 30,
        ExaminerUat = 31,
        Examiners = 32,
        GlobalExaminer = 33,
        GlobalExaminerAccounting = 34,
        Nursetech = 35,
        OneClaim = 36,
        Provider = 37,
        ResidentReviewer = 38,
        Seriate = 39,
        ViewOnlyExaminer = 40,
        WcExaminer = 41,
        ExaminerPortal = 42
    }

    #endregion
}
