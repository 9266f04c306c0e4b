/*
 * Labels a job import's source; the default value 0 reads as NotSet.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum ImportSourceType
{
    NotSet = 0,
    KapowRobot = 1,
    EmployonFeed = 2,
    ManualImport = 3,
    JobBoardImport = 4,
    JobG8 = 5
}
