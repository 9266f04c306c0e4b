namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps seventeen editable claimant fields to the integers 1 through 17 and sets Unknown apart
    /// at 1000, so no member uses a value from 18 to 999.
    /// </summary>
    public enum EditClaimantFieldTypes
    {
        ClaimantName = 1,
        ClaimantAddress = 2,
        ClaimantPhoneNumber = 3,
        DateOfDisability = 4,
        OwnerName = 5,
        OwnerAddress = 6,
        OwnerPhone = 7,
        ClaimantDateOfBirth = 8,
        PredisabilityOccupation = 9,
        LifeWaiverPredisabilityOccupation = 10,
        CustomField = 11,
        PolicyIssueState = 12,
        ICD9 = 13,
        MultiPolicyNumber = 14,
        POAInfo = 15,
        ICD10 = 16,
        ICD9And10 = 17,
        Unknown = 1000,
    }
}
