/*
 * Three process states numbered 1 to 3; the default value 0 is none of them.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum ProcessStatusIds
{
    NotProcessed = 1,
    InProcess = 2,
    ProcessComplete = 3
}
