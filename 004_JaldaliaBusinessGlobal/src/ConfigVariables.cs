/*
 * Exposes the configuration key string "SqlTimeout" as a read-only static property.
 */
namespace Jaldalia.Business.Global;

public static class ConfigVariables
{
    public static string SQL_TIMEOUT_CONFIG => "SqlTimeout";
}
