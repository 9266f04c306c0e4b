/*
 * Small formatting and checking helpers for numbers and digit strings. The string outputs follow
 * the current culture, except the unit suffixes, which are fixed.
 */
using System.Text.RegularExpressions;

namespace Jaldalia.Business.Utilities.Extensions;

public static class NumberExtensions
{
    /// <summary>
    /// No scaling is done, so 0.5 gives "0.50", not "50.00".
    /// </summary>
    public static string ToPercentage(this double source) => source.ToString("F2");

    public static string ToPercentage(this decimal source) => source.ToString("F2");

    public static string ToCurrency(this decimal source) => source.ToString("C2");

    public static bool IsValidId(this int source) => source > 0;

    /// <summary>
    /// A null value compares as false, so null is never a valid id.
    /// </summary>
    public static bool IsValidId(this int? source) => source > 0;

    public static int? ZeroToNull(this int source) => source == 0 ? default(int?) : source;

    /// <summary>
    /// Null stays null, and only zero is changed.
    /// </summary>
    public static int? ZeroToNull(this int? source) => source == 0 ? null : source;

    public static bool IsValidId(this long source) => source > 0;

    public static bool IsValidId(this long? source) => source > 0;

    public static long? ZeroToNull(this long source) => source == 0 ? default(long?) : source;

    /// <summary>
    /// Both bounds are inclusive. If minimum is above maximum, every value gives false.
    /// </summary>
    public static bool IsBetween<T>(this T value, T minimum, T maximum) where T : IComparable<T>
    {
        if (value.CompareTo(minimum) < 0) return false;
        if (value.CompareTo(maximum) > 0) return false;
        return true;
    }

    public static string FormatBytes(this long bytes)
    {
        const long Exbibyte = 1024L * 1024 * 1024 * 1024 * 1024 * 1024;
        const long Pebibyte = 1024L * 1024 * 1024 * 1024 * 1024;
        const long Tebibyte = 1024L * 1024 * 1024 * 1024;
        const long Gibibyte = 1024L * 1024 * 1024;
        const long Mebibyte = 1024L * 1024;
        const long Kibibyte = 1024L;

        // Shifting by ten bits fewer than the unit and then dividing by 1024 keeps a fractional
        // part, so 3,670,016 >> 10 gives 3584, and 3584 / 1024 gives "3.5 MB".
        if (bytes >= Exbibyte) return (((bytes >> 50) / 1024D).ToString("0.### EB"));
        if (bytes >= Pebibyte) return (((bytes >> 40) / 1024D).ToString("0.### PB"));
        if (bytes >= Tebibyte) return (((bytes >> 30) / 1024D).ToString("0.### TB"));
        if (bytes >= Gibibyte) return (((bytes >> 20) / 1024D).ToString("0.### GB"));
        if (bytes >= Mebibyte) return (((bytes >> 10) / 1024D).ToString("0.### MB"));
        if (bytes >= Kibibyte) return ((bytes / 1024D).ToString("0.###") + " KB");

        // Zero and negative values end up here, so -5 gives "-5 Bytes".
        return bytes.ToString("0 Bytes");
    }

    public static bool IsEven(this int number)
        => number % 2 == 0;

    public static string RemoveNonDigits(this string input)
    {
        // \D without ECMAScript matching keeps all Unicode decimal digits, not just 0 to 9.
        return Regex.Replace(input, @"\D", "");
    }
}
