/*
 * Exposes three short session key strings as read-only static properties.
 */
namespace Jaldalia.Business.Global;

public static class SessionVariables
{
    public static string SESSION_USER_ID => "SUID";
    public static string SESSION_USER_MODULE_ACCESS => "UMA";
    public static string SESSION_USER_CUSTOMER_IDS => "UCIDS";
}
