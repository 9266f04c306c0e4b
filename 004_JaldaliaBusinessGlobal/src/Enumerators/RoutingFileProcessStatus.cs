/*
 * Initialized is 0, so a default status reads as Initialized.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum RoutingFileProcessStatus
{
    Initialized = 0,
    InProgress = 1,
    Errored = 2,
    Completed = 3
}
