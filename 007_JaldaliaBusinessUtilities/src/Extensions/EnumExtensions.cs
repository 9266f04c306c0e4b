/*
 * Turns enum values into readable text, either by splitting the member name at capitals or from a
 * DisplayAttribute on the member, falling back to the plain name. It also compares two arrays as
 * unordered collections.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Text;

#endregion

namespace Jaldalia.Business.Utilities.Extensions;

public static class EnumExtensions
{
    public static string ToEnumLabel<TEnum>(this int? e)
        where TEnum : struct, Enum
    {
        // A value with no named member comes out as digits, e.g. 7 gives "7".
        return e.HasValue ? ((TEnum)Enum.ToObject(typeof(TEnum), e)).ToLabel() : default;
    }

    /* Converts an Enum to a Label
     * 
     * Format the enum value as a label
     */
    public static string ToLabel<T>(this T value)
        where T : Enum // Only accepts Enum
    {
        if (value == null)
        {
            return default;
        }

        var s = value.ToString();
        if (string.IsNullOrEmpty(s))
        {
            return default;
        }

        // A space goes before every capital after the first character, so "InProgress" becomes "In
        // Progress" and "ABCode" becomes "A B Code".
        var sb = new StringBuilder();

        sb.Append(s[0]);

        // Start at the second char
        for (var i = 1; i < s.Length; i++)
        {
            // Upper case chars
            if (char.IsUpper(s[i]))
            {
                sb.Append(' '); // Space between words
            }

            sb.Append(s[i]);
        }

        return sb.ToString();
    }

    public static string ToDisplayValue<T>(this T value) where T : Enum
    {
        if (value == null)
        {
            return default;
        }

        var type = value.GetType();
        // Only a field of the enum's own type counts. A value with no name, or a combined flags
        // value, finds no member and falls back to ToString.
        var memInfo = type.GetMember(value.ToString()).FirstOrDefault(x => x.MemberType == MemberTypes.Field &&
                                                                           ((FieldInfo)x).FieldType == type);

        return memInfo?.GetCustomAttribute<DisplayAttribute>()?.Name ?? value.ToString();
    }

    public static string ToShortName<T>(this T value) where T : Enum
    {
        var type = value.GetType();
        var memInfo = type.GetMember(value.ToString()).FirstOrDefault(x => x.MemberType == MemberTypes.Field &&
                                                                           ((FieldInfo)x).FieldType == type);

        return memInfo?.GetCustomAttribute<DisplayAttribute>()?.ShortName ?? value.ToString();
    }


    /// <summary>
    /// Treats the arrays as multisets: lengths and the count of each item must match. So [1,1,2]
    /// and [1,2,2] differ, because 1 occurs twice in one and once in the other. A null comparer
    /// means the default one, and neither array may be null.
    /// </summary>
    public static bool EqualsIgnoreOrder<T>(this T[] array1, T[] array2, IEqualityComparer<T> comparer)
    {
        if (array1.Length != array2.Length)
        {
            return false;
        }

        foreach (var item in array1)
        {
            if (array1.Count(x => (comparer ?? EqualityComparer<T>.Default).Equals(x, item)) !=
                array2.Count(x => (comparer ?? EqualityComparer<T>.Default).Equals(x, item)))
            {
                return false;
            }
        }

        foreach (var item in array2)
        {
            if (!array1.Contains(item, comparer))
            {
                return false;
            }
        }

        return true;
    }
}
