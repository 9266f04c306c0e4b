/*
 * Matches JobSourceFeedIds at 2 and 3 but names value 1 differently.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum JobFeedSourceIds
{
    EmployOn = 1,
    JobG8 = 2,
    Indeed = 3
}
