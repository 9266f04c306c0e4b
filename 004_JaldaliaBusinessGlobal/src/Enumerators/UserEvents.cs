/*
 * User event categories with explicit codes 112 to 117, so zero matches no member.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum UserEvents
    {
        ClaimantEvent = 112,
        CaseWorkerEvent = 113,
        Message = 114,
        SystemEvent = 115,
        Interview = 116,
        ImportEvent = 117
    }
}
