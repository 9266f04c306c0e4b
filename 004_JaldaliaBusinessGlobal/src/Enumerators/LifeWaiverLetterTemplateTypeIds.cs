namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Template types run 1 to 14 without gaps; Denial is 1 here but Denied is 3 in
/// LifeWaiverClaimStatusIds, so a status cannot be cast across to a template type.
/// </summary>
public enum LifeWaiverLetterTemplateTypeIds
{
    Denial = 1,
    Approval = 2,
    Pending = 3,
    Resume = 4,
    Terminated = 5,
    Rejected = 6,
    Discontinued = 7,
    Administration = 8,
    Appeal = 9,
    Closure = 10,
    AdditionalInfo = 11,
    AncillaryBenefits = 12,
    PendingClaims = 13,
    Denials = 14
}
