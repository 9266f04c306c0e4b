namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps twenty-two document kinds to fixed integers from 1 to 23.
    /// </summary>
    public enum DocumentTypeIds
    {
        JD = 1,
        TWA = 2,
        PCF = 3,
        JDMaster = 4,
        JDDefined = 5,
        JDTemplate = 6,
        PcfMaster = 7,
        DocumentComparison = 8,
        JAMasterRequest = 9,
        TWAMasterRequest = 10,
        /// <summary>
        /// No member takes the value 11, so TWAMaster starts at 12, and casting 11 gives an unnamed
        /// value.
        /// </summary>
        TWAMaster = 12,
        TWADefined = 13,
        PlacementReport = 14,
        ClaimantStatusReport = 15,
        LifeWaiverCoverLetter = 16,
        LifeWaiverClaimantStatement = 17,
        LifeWaiverJDDefined = 18,
        LifeWaiverPartTimeJDDefined = 19,
        Memo = 20,
        LifeClaim = 21,
        Generic = 22,
        AccountRegistration = 23,
    }
}
