/*
 * Groups two plain enums, document field types and time periods, each numbered from 1.
 */
namespace Jaldalia.Business.Global.Enumerators;

public class EnumHelper
{
    public enum DocumentFieldType
    {
        Action = 1,
        Generic = 2,
        Comment = 3
    }

    public enum Period
    {
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Yearly = 4
    }
}
