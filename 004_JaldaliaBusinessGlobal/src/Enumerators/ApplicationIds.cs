namespace Jaldalia.Business.Global.Enumerators {

    #region ApplicationIds

    /// <summary>
    /// Application identifiers. Unknown = 0 is the default value.
    /// </summary>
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
        /// No explicit value, so Agent takes 22, one past AutoAdministrator. Inserting a member
        /// above it changes this stored number.
        /// </summary>
        Agent
    }

    #endregion
}
