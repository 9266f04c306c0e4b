namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Two document types at 1 and 2; the default value 0 is unnamed.
/// </summary>
public enum LifeWaiverDocumentTypeIds
{
    PCF = 1,
    ClaimantStatement = 2
}
