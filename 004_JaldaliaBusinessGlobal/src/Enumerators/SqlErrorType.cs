/*
 * Values are the server's error numbers, not a sequence, so they must not be renumbered.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum SqlErrorType
{
    DeadlockVictim = 1205,
    LockRequestTimeout = 1222,
    OutOfMemory = 701,
    OutOfLocks = 1204,
    TimeoutWaitingForMemoryResource = 8645
}
