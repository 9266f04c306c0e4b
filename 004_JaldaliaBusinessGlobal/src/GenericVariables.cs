/*
 * Static read-only properties holding a login name, two separator strings and a count of 10,000
 * typed as long.
 */
namespace Jaldalia.Business.Global;

public static class GenericVariables
{
    public static string TASK_PROCESSOR_LOGIN => "taskprocessor";
    public static string SEPARATOR => "----------------";
    public static string SHORT_SEPARATOR => "-";
    public static long MAX_FOLDER_FILE_COUNT => 10_000L;
}
