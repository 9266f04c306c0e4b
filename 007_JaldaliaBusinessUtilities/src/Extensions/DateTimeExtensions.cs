/*
 * Formats DateTime values as culture-dependent strings and converts between dates and week
 * numbers. By default, weeks start on Monday and week 1 is the first week with four days in the
 * new year. Every Format method returns an empty string for MinValue, MaxValue and the date
 * IsNullDate checks, so unset dates show blank; FormatShortDate can return a given replacement
 * instead.
 */
#region Using Directives

using System;
using System.Globalization;

#endregion

namespace Jaldalia.Business.Utilities.Extensions;

public static class DateTimeExtensions
{
    public static int GetWeek(this DateTime data)
    {
        // The invariant calendar keeps the result independent of the current culture. Early
        // January days before week 1 get the previous year's last week number, e.g. 1 January 2021
        // gives 53.
        return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(data, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
    }

    /// <summary>
    ///     Converts Year, Week of year and day of week to DateTime.
    /// </summary>
    /// <param name="year">Year of the date.</param>
    /// <param name="weekOfYear">Week of year of the date.</param>
    /// <param name="dayOfWeek">Day of week of the date.</param>
    /// <returns>Converted DateTime.</returns>
    public static DateTime GetDateTimeFromYearWeekDay(this Calendar c, int year, int weekOfYear, int dayOfWeek,
        CalendarWeekRule weekRule = CalendarWeekRule.FirstFourDayWeek,
        DayOfWeek firstDayOfWeek = DayOfWeek.Monday)
    {
        // If 1 January lies in the previous year's last week (a number above 1), counting starts
        // at week 0. For 2021, week 1, Monday: 1 January is a Friday (5) in week 53, so firstWeek
        // is 0, dayDiff is 1 - 5 = -4 and weekDiff is 1. Adding 7 - 4 = 3 days to 1 January gives
        // Monday 4 January.
        var jan1 = new DateTime(year, 1, 1);
        var firstWeek = c.GetWeekOfYear(jan1, weekRule, firstDayOfWeek);
        if (firstWeek > 1)
        {
            firstWeek = 0;
        }
        var firstDayInWeek = (int)c.GetDayOfWeek(jan1);

        // DayOfWeek numbers Sunday as 0, so with a Monday start Sunday is moved to 7, for both the
        // anchor and the requested day, to count as the last day of the week.
        if (firstDayOfWeek == DayOfWeek.Monday)
        {
            firstDayInWeek = firstDayInWeek == 0 ? 7 : firstDayInWeek;
            dayOfWeek = dayOfWeek == 0 ? 7 : dayOfWeek;
        }

        var dayDiff = dayOfWeek - firstDayInWeek;

        var weekDiff = weekOfYear - firstWeek;

        return jan1.AddDays((7 * weekDiff) + dayDiff);
    }

    public static bool IsNullDate(this DateTime data)
    {
        // The second sentinel is parsed from text on each call under the current culture, so its
        // month and day order follow that culture.
        return data == DateTime.MinValue || data == DateTime.Parse("01/02/1901");
    }

    public static string FormatShortDate(this DateTime data)
    {
        return data.FormatShortDate(string.Empty);
    }

    public static string FormatShortDate(this DateTime data, string nullDateReplacement)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return nullDateReplacement;
        }

        return data.ToString("d", CultureInfo.CurrentCulture);
    }

    public static string FormatShortDateTime(this DateTime data)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return string.Empty;
        }

        return data.ToString("G", CultureInfo.CurrentCulture);
    }

    public static string FormatMonthYear(this DateTime data)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return string.Empty;
        }

        return data.ToString("MM/yy", CultureInfo.CurrentCulture);
    }

    public static string FormatDateyyyyMMdd(this DateTime data)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return string.Empty;
        }

        // Gives a digit string that sorts by date, e.g. 5 March 2021 gives "20210305".
        return data.ToString("yyyyMMdd", CultureInfo.CurrentCulture);
    }

    public static string FormatMMyy(this DateTime data)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return string.Empty;
        }

        return data.ToString("MMyy", CultureInfo.CurrentCulture);
    }

    public static string FormatMMyyyy(this DateTime data)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return string.Empty;
        }

        return data.ToString("MMyyyy", CultureInfo.CurrentCulture);
    }

    public static string FormatMMddyyyy(this DateTime data)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return string.Empty;
        }

        return data.ToString("MMddyyyy", CultureInfo.CurrentCulture);
    }

    public static string FormatLongDate(this DateTime data)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return string.Empty;
        }

        return data.ToString("D", CultureInfo.CurrentCulture);
    }

    public static string FormatLongDateTime(this DateTime data)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return string.Empty;
        }

        return data.ToString("F", CultureInfo.CurrentCulture);
    }

    public static string FormatSystemDateTime(this DateTime data)
    {
        if (data.IsNullDate() || data == DateTime.MinValue || data == DateTime.MaxValue)
        {
            return string.Empty;
        }

        // In a custom format, "/" and ":" are replaced by the current culture's date and time
        // separators, so the output is not fixed to slashes and colons.
        return data.ToString("MM/dd/yyyy HH:mm:ss.fff", CultureInfo.CurrentCulture);
    }
}
