/*
 * Gaps at 3 and 6: those numbers cast to no named member.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum PCFTypeIds
{
    Standard = 1,
    ReleaseRTW = 2,
    PCF = 4,
    Florida = 5,
    Texas = 7,
    StandardAPS = 8,
    AmalgamatedAPS = 9,
    PrincipalAPS = 10
}
