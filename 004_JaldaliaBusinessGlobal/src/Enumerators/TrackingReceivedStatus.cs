/*
 * Zero is ReturnedComplete, so an unset field of this type reads as complete.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum TrackingReceivedStatus
    {
        ReturnedComplete = 0,
        ReturnedIncomplete = 1
    }
}
