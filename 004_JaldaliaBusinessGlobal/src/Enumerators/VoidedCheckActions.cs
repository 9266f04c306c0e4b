/*
 * Voided check actions, with explicit values listed out of order from 1 to 483.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum VoidedCheckActions
    {        
        DueDiligenceLetterClosureLetter = 483,
        DueDiligenceLetter = 340,
        ReissueLetter = 341,
        AlreadyResolved = 1, 
        FurtherInvestigationNeeded = 2 
    }
}
