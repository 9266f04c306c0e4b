/*
 * Has no explicit values, so Primary is 0, which is also the default, and Heartbeat is 1.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ConnectionType
    {
        Primary,
        Heartbeat
    }
}
