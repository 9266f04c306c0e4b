/*
 * Format-string constants for dates and numbers, grouped in nested classes for use with ToString
 * or string.Format. The one-letter date formats follow the current culture; the others are fixed
 * custom patterns.
 */
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Utilities;

public static class FTFormatting
{
    public static class Dates
    {
        public const string FormatShortDate = "d";
        public const string FormatShortDateTime = "G";

        public const string FormatLongDate = "D";
        public const string FormatLongDateTime = "F";

        public const string FormatSystemDateTime = "MM/dd/yyyy HH:mm:ss.fff";
        public const string FormatMonthYear = "MM/yy";
        public const string FormatMMyy = "MMyy";
        public const string FormatMMyyyy = "MMyyyy";
        public const string FormatMMddyyyy = "MMddyyyy";
        public const string FormatDateyyyyMMdd = "yyyyMMdd";
    }

    public static class Numbers
    {
        public const string FormatCurrency = "C2";
        /// <summary>
        /// "F2" is fixed-point with two decimals and does not scale by 100, so 12.5 formats as
        /// "12.50".
        /// </summary>
        public const string FormatPercent = "F2";
    }
}
