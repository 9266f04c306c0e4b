/*
 * Two notification channels at 1 and 2; the default value 0 is neither.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum NotificationChannel
{
    Text = 1,
    Email = 2
}
