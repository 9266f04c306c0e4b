/*
 * Execution ids run 1 to 6, with ComboInitialRequest last at 6; the default value 0 is unnamed.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum ServiceControlExecutionIds
{
    CreatePCFRequest = 1,
    CreateClaimFormRequest = 2,
    IncompleteFormRequest = 3,
    InitiateAnnualTask = 4,
    ClaimFormReceived = 5,
    ComboInitialRequest = 6
}
