/*
 * Extension methods on strings, with one on objects and one on dictionaries, for blank checks,
 * character filtering, parsing with a fallback default, phone and nine-digit identifier formatting
 * and masking, regex replacement, token extraction and email redaction. Many methods treat null or
 * whitespace-only input through HasContent, returning the input unchanged or a caller-supplied
 * default rather than throwing. RemoveNonDigit feeds the phone and identifier checks and
 * formatters. IsValidEmailAddress guards RedactEmail, which then uses the private SafeSubstring.
 * The only shared state is a compiled regex used by GetDistinctTripleStarTokens.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;

namespace Jaldalia.Business.Utilities.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// A null source gives false, because the lifted comparison null &gt;= 0 is false.
    /// </summary>
    public static bool Contains(this string source, string value, StringComparison stringComparison)
    {
        return source?.IndexOf(value, stringComparison) >= 0;
    }
    /// <summary>
    /// Whitespace-only input also becomes null; text with any non-blank character is returned as
    /// given, untrimmed.
    /// </summary>
    public static string? EmptyToNull(this string? source)
    {
        return source != null && HasContent(source.Trim()) ? source : null;
    }

    /// <summary>
    /// The result comes from a new GUID, not from source. The GUID has 32 hex digits once its
    /// dashes are removed, which is why the limit is 32.
    /// </summary>
    public static string GenerateRandomString(this string source, int length)
    {
        return length < 1 || length > 32
            ? throw new ArgumentException("Length needs to be between 1 and 32")
            : Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, length);
    }

    const bool _suppressSsnValidation = true;

    /// <summary>
    /// The delimiter is wrapped in a one-element array so that it is matched as a whole:
    /// "a::b".Split("::") gives ["a","b"].
    /// </summary>
    public static string[] Split(this string source, string delim, StringSplitOptions stringSplitOptions = StringSplitOptions.None)
    {
        return source.Split(new string[] { delim }, options: stringSplitOptions);
    }

    public static string? IfNoContent(this string? source, string overrideValue)
    {
        return !HasContent(source) ? overrideValue : source;
    }

    /// <summary>
    /// Null, empty and whitespace-only strings all count as having no content.
    /// </summary>
    public static bool HasContent(this string? source)
    {
        return source is not null && source.Trim().Length > 0;
    }

    /// <summary>
    /// Appends val count times; a count of zero or less adds nothing, and blank input is returned
    /// unpadded.
    /// </summary>
    public static string? PadRight(this string? source, string val, int count)
    {
        if (!HasContent(source))
        {
            return source;
        }

        StringBuilder stringBuilder = new(source);
        for (int i = 0; i < count; i++)
        {
            stringBuilder.Append(val);
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// count is a number of repetitions, not a total width: "7".PadLeft("0", 2) gives "007".
    /// </summary>
    public static string? PadLeft(this string? source, string val, int count)
    {
        if (!HasContent(source))
        {
            return source;
        }

        StringBuilder stringBuilder = new();
        for (int i = 0; i < count; i++)
        {
            stringBuilder.Append(val);
        }

        stringBuilder.Append(source);
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Blank input, including whitespace-only input, is returned untouched rather than filtered.
    /// </summary>
    public static string? RemoveNonLetterDigit(this string? source)
    {
        if (!HasContent(source))
        {
            return source;
        }
        StringBuilder stringBuilder = new();
        for (int i = 0; i < source!.Length; i++)
        {
            char c = source[i];
            if (char.IsLetterOrDigit(c))
            {
                _ = stringBuilder.Append(c);
            }
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Strips separators so that "123-45-6789" becomes "123456789"; the phone and identifier
    /// methods below depend on this.
    /// </summary>
    public static string? RemoveNonDigit(this string? source)
    {
        if (!HasContent(source))
        {
            return source;
        }

        StringBuilder stringBuilder = new();
        for (int i = 0; i < source!.Length; i++)
        {
            char c = source[i];
            if (char.IsDigit(c))
            {
                _ = stringBuilder.Append(c);
            }
        }

        return stringBuilder.ToString();
    }

    public static string? RemoveNonLetter(this string? source)
    {
        if (!HasContent(source))
        {
            return source;
        }

        StringBuilder stringBuilder = new();
        for (int i = 0; i < source!.Length; i++)
        {
            char c = source[i];
            if (char.IsLetter(c))
            {
                _ = stringBuilder.Append(c);
            }
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// "5551234567" gives "(555)123-4567". With more than ten digits, the extra leading digits
    /// follow a plus sign, so "15551234567" gives "+1 (555)123-4567". Fewer than ten digits, or
    /// null, give null.
    /// </summary>
    public static string? ToFormattedPhone(this string? source)
    {
        string? digits = source?.RemoveNonDigit();
        int num = digits?.Length ?? 0;
        string? result;
        if (num == 10)
        {
            result = $"({digits![..3]}){digits.Substring(3, 3)}-{digits[^4..]}";
        }
        else if (num > 10)
        {
            result = $"+{digits![..^10]} ({digits[^10..^7]}){digits[^7..^4]}-{digits[^4..]}";
        }
        else
        {
            result = null;
        }

        return result;
    }

    public static string ToMaskedSsn(this string source)
    {
        if (string.IsNullOrEmpty(source))
        {
            return string.Empty;
        }

        string numeric = source.RemoveNonDigit();
        // Nine digits "123456789" give "XXX-XX-6789", because numeric[5..] keeps everything from
        // the sixth digit on. Shorter input shows only X characters, so four digits give "XXX-X".
        return numeric.Length switch
        {
            >= 6 => new string('X', 3) + "-" + new string('X', 2) + "-" + numeric[5..],
            5 => new string('X', 3) + "-" + new string('X', numeric.Length - 3) + "-",
            4 => new string('X', 3) + "-" + new string('X', numeric.Length - 3),
            3 => new string('X', 3) + "-",
            _ => new string('X', numeric.Length),
        };
    }
    public static bool IsValidEmailAddress(this string email)
    {
        if (string.IsNullOrEmpty(email))
        {
            return false;
        }

        int atSymbolIndex = email.IndexOf('@');
        if (atSymbolIndex > 0 && email.Length - atSymbolIndex > 3)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Validates a Social Security Number (SSN) string.
    /// </summary>
    /// <param name="source">The SSN string to validate.</param>
    /// <returns>True if the string is a valid SSN, otherwise false.</returns>
    public static bool IsValidSsn(this string source)
    {
        if (string.IsNullOrEmpty(source))
        {
            return false;
        }

        // Separators are ignored, so "123-45-6789" and "123 45 6789" both pass; IsValidSsnPattern
        // is the stricter check.
        string cleanedSsn = source.RemoveNonDigit();
        return cleanedSsn.Length == 9;
    }

    public static string ToFormattedSsn(this string? ssn)
    {
        // Null or digit-free input becomes 0 through ToInt, giving "000-00-0000". The format
        // restores leading zeros lost by the int conversion, so "012345678" gives "012-34-5678".
        return string.Format("{0:000-00-0000}", ToInt(ssn.RemoveNonDigit()));
    }

    /// <summary>
    /// Validates a tax identification number string.
    /// </summary>
    /// <param name="source">The tax id string to validate.</param>
    /// <returns>True if the string is a valid tax id, otherwise false.</returns>
    public static bool IsValidTaxId(this string source)
    {
        if (string.IsNullOrEmpty(source))
        {
            return false;
        }

        string cleanedTaxId = source.RemoveNonDigit();
        return cleanedTaxId.Length == 9;
    }

    /// <summary>
    /// Exactly ten digits pass, so a nine-digit number fails this check.
    /// </summary>
    public static bool ValidatePhoneNumber(this string source)
    {
        if (string.IsNullOrEmpty(source))
        {
            return false;
        }

        string cleanedPhoneNumber = source.RemoveNonDigit();
        // "(555) 123-4567" passes, but a country code makes eleven digits and fails.
        return cleanedPhoneNumber.Length is 10;
    }

    /// <summary>
    /// Converts a string to its equivalent int.
    /// </summary>
    public static int ToInt(this string? source, int defaultValue = 0)
    {
        // Empty, unparsable or out-of-range text such as "2147483648" returns defaultValue.
        return string.IsNullOrEmpty(source) ? defaultValue : !int.TryParse(source, out int number) ? defaultValue : number;
    }
    public static byte ToByte(this string? source, byte defaultValue = 0)
    {
        return string.IsNullOrEmpty(source) ? defaultValue : !byte.TryParse(source, out byte number) ? defaultValue : number;
    }
    /// <summary>
    /// Tries the conversions in order. A value already of type T is returned as is. Null, or text
    /// that trims to empty, gives defaultValue. Otherwise Convert.ChangeType is used, with
    /// Nullable&lt;T&gt; unwrapped first, so "42".CastTo&lt;int?&gt;() yields 42. Any exception
    /// returns defaultValue.
    /// </summary>
    public static T? CastTo<T>(this object source, T? defaultValue = default)
    {
        try
        {
            if (source is T sourceAsType)
            {
                return sourceAsType;
            }
            if ((source ?? string.Empty).ToString()?.Trim() == string.Empty)
            {
                return defaultValue;
            }
            Type type = typeof(T);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                type = new NullableConverter(type).UnderlyingType;
            }
            return (T)Convert.ChangeType(source, type);
        }
        catch
        {
            return defaultValue;
        }
    }
    /// <summary>
    /// Converts each key and value on its own, each falling back to default(T). If two keys convert
    /// to the same target key, as "1" and "01" do for int, ToDictionary throws and defaultValue is
    /// returned. A null source gives null.
    /// </summary>
    public static Dictionary<TTargetKey, TTargetValue>? CastTo<TSourceKey, TSourceValue, TTargetKey, TTargetValue>(this Dictionary<TSourceKey, TSourceValue>? source, Dictionary<TTargetKey, TTargetValue>? defaultValue = null)
        where TTargetKey : notnull
        where TSourceKey : notnull
    {
        try
        {
            return source?.ToDictionary(
                pair => ((object)pair.Key).CastTo(default(TTargetKey))!,
                pair => ((object)pair.Value!).CastTo(default(TTargetValue))!);
        }
        catch
        {
            return defaultValue;
        }
    }

    public static long ToLong(this string? source, long defaultValue = 0)
    {
        // These parsers call TryParse without a provider, so the current culture decides
        // separators; unparsable text gives defaultValue.
        return !string.IsNullOrEmpty(source) && long.TryParse(source, out var result) ? result : defaultValue;
    }
    public static decimal ToDecimal(this string? source, decimal defaultValue = 0)
    {
        return !string.IsNullOrEmpty(source) && decimal.TryParse(source, out var result) ? result : defaultValue;
    }
    public static double ToDouble(this string? source, double defaultValue = 0)
    {
        return !string.IsNullOrEmpty(source) && double.TryParse(source, out var result) ? result : defaultValue;
    }

    public static float ToFloat(this string? source, float defaultValue = 0)
    {
        return !string.IsNullOrEmpty(source) && float.TryParse(source, out var result) ? result : defaultValue;
    }

    public static int? ToNullableInt(this string? source, int? defaultValue = null)
    {
        return string.IsNullOrEmpty(source)
            ? defaultValue
            : !int.TryParse(source, out var number) ? defaultValue : number;
    }
    public static DateTime? ToNullableDate(this string? source, DateTime? defaultValue = null)
    {
        return !string.IsNullOrEmpty(source) && DateTime.TryParse(source, out var result) ? result : defaultValue;
    }
    public static long? ToNullableLong(this string? source, long? defaultValue = null)
    {
        return !string.IsNullOrEmpty(source) && long.TryParse(source, out var intValue) ? intValue : defaultValue;
    }
    public static decimal? ToNullableDecimal(this string? source, decimal? defaultValue = null)
    {
        return !string.IsNullOrEmpty(source) && decimal.TryParse(source, out var result) ? result : defaultValue;
    }
    public static double? ToNullableDouble(this string? source, double? defaultValue = null)
    {
        return !string.IsNullOrEmpty(source) && double.TryParse(source, out var result) ? result : defaultValue;
    }
    public static float? ToNullableFloat(this string? source, float? defaultValue = null)
    {
        return !string.IsNullOrEmpty(source) && float.TryParse(source, out var result) ? result : defaultValue;
    }
    /// <summary>
    /// Only the first letter counts for words: t or y in either case gives true, and f or n gives
    /// false. "1" and "0" must match exactly. Text such as "2" or " true", with a leading space,
    /// gives defaultValue.
    /// </summary>
    public static bool ToBool(this string? source, bool defaultValue = false)
    {
        return string.IsNullOrEmpty(source)
            ? defaultValue
            : source switch
            {
                { } s when s.StartsWith("t", StringComparison.OrdinalIgnoreCase) ||
                            s.StartsWith("y", StringComparison.OrdinalIgnoreCase) ||
                            s == "1" => true,
                { } s when s.StartsWith("f", StringComparison.OrdinalIgnoreCase) ||
                            s.StartsWith("n", StringComparison.OrdinalIgnoreCase) ||
                            s == "0" => false,
                _ => defaultValue,
            };
    }
    public static bool? ToNullableBool(this string? source)
    {
        // Same matching as ToBool, but blank or unrecognised text gives null.
        return string.IsNullOrEmpty(source)
            ? null
            : source switch
            {
                { } s when s.StartsWith("t", StringComparison.OrdinalIgnoreCase) ||
                            s.StartsWith("y", StringComparison.OrdinalIgnoreCase) ||
                            s == "1" => true,
                { } s when s.StartsWith("f", StringComparison.OrdinalIgnoreCase) ||
                            s.StartsWith("n", StringComparison.OrdinalIgnoreCase) ||
                            s == "0" => false,
                _ => null,
            };
    }

    public static bool IsValidSsnPattern(this string source)
    {
        // Matches the raw string, so the input must be exactly nine digits with no separators. The
        // pattern rejects three listed values, a first group of 000, 666 or 9xx, a middle 00 and a
        // last 0000. The second regex rejects nine identical digits.
        const string ssnPattern = @"^(?!123456789)(?!219099999|078051120)(?!666|000|9\d{2})\d{3}(?!00)\d{2}(?!0{4})\d{4}$";
        const string allSameDigitsPattern = @"([0-9])\1{8}";
        var ssnRegex = new Regex(ssnPattern);
        var allSameDigitsRegex = new Regex(allSameDigitsPattern, RegexOptions.None, TimeSpan.FromSeconds(1.0));
        var isValidAgainstPattern = ssnRegex.IsMatch(source) && !allSameDigitsRegex.IsMatch(source);
        return isValidAgainstPattern;
    }


    public static string RegexReplace(this string source, string regularExpression, string replaceText)
    {
        return Regex.Replace(source, regularExpression, replaceText);
    }

    public static string Replace(this string source, string[] oldStrings, string newString)
    {
        // The entries are joined into a regex alternation without escaping, so each one acts as a
        // pattern; a "." among them matches any character.
        return Regex.Replace(source, string.Join("|", oldStrings), newString);
    }

    public static string SeparatePascalCase(this string value)
    {
        // Inserts a space only where an ASCII capital follows a lower-case ASCII letter or a
        // non-word character. "FirstName" becomes "First Name", but "HTTPServer" stays joined.
        return Regex.Replace(value, @"([a-z]|\W)([A-Z])", "$1 $2").Trim();
    }

    public static string TrimLeadingZeros(this string value)
    {
        // The lookahead keeps the last character, so "0042" gives "42" and "000" gives "0".
        return value.RegexReplace(@"^0+(?!$)", "");
    }

    /// <summary>
    /// An empty input gives null, and a single item is returned alone. ["a","b","c"] gives "a, b
    /// and c", with no comma before "and".
    /// </summary>
    public static string? ConcatOxfordAnd(this IEnumerable<string?> collection)
    {
        var list = collection.ToList();
        string? result = list.FirstOrDefault();
        if (list?.Count > 1)
            result = string.Join(", ", list.Take(list.Count - 1)) + " and " + list.LastOrDefault();
        return result;
    }

    /// <summary>
    /// Encode a string to its base64 representation.
    /// </summary>
    public static string ToBase64String(this string value)
    {
        byte[] stringBytes = Encoding.UTF8.GetBytes(value);
        return Convert.ToBase64String(stringBytes);
    }

    /// <summary>
    /// Decode a base64-encoded string.
    /// </summary>
    public static string FromBase64String(this string value)
    {
        // Throws FormatException on malformed base64. The bytes are decoded as UTF-8 to match
        // ToBase64String.
        byte[] decodedBytes = Convert.FromBase64String(value);
        return Encoding.UTF8.GetString(decodedBytes);
    }

    public static string? RemoveNonLetterDigitUnderscore(this string? source)
    {
        if (!HasContent(source))
        {
            return source;
        }

        StringBuilder stringBuilder = new();
        for (int i = 0; i < source!.Length; i++)
        {
            char c = source[i];
            if (char.IsLetterOrDigit(c) || c == '_')
            {
                _ = stringBuilder.Append(c);
            }
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// The lazy group stops at the first "]***", so two tokens on one line are captured separately.
    /// </summary>
    private static readonly Regex TripleStarRegex = new Regex(@"\*\*\*\[(.*?)\]\*\*\*", RegexOptions.Compiled);

    /// <summary>
    /// Cuts each token's content at the first "|", or else at the first "_PARA_". A separator at
    /// position 0 is ignored, so "|x" is kept whole. The set collapses repeats, so "***[Name|a]***"
    /// and "***[name_PARA_2]***" yield just "NAME".
    /// </summary>
    public static IEnumerable<string> GetDistinctTripleStarTokens(this string? value)
    {
        var matches = TripleStarRegex.Matches(value!);
        HashSet<string> properties = [];

        foreach (Match match in matches)
        {
            var m = match.Groups[1].Value;
            var pp = m.IndexOf("|", StringComparison.OrdinalIgnoreCase);
            if (pp > 0)
            {
                properties.Add(m[..pp].ToUpperInvariant());
            }
            else
            {
                var r = m.IndexOf("_PARA_", StringComparison.OrdinalIgnoreCase);
                if (r > 0)
                {
                    properties.Add(m[..r].ToUpperInvariant());
                }
                else
                {
                    properties.Add(m.ToUpperInvariant());
                }
            }
        }

        return properties;
    }

    public static string CapitalizeFirstLetter(this string input) => string.IsNullOrEmpty(input) ? input : $"{char.ToUpper(input[0])}{input[1..]}";

    public static string? RedactEmail(this string email)
    {
        // Only addresses with '@' past index 0 get past this check, so SafeSubstring always gets a
        // non-empty string.
        if (!IsValidEmailAddress(email))
        {
            return string.Empty;
        }

        // Find the '@' position
        var atIndex = email.IndexOf('@');

        // Show up to the '@' or first 3 characters
        var prefix = email.SafeSubstring(0, Math.Min(atIndex, 3));

        // Obfuscate using '*'
        var asteriskCount = Math.Max(3, atIndex - 3);  // Ensure at least 3 asterisks
        // Nine characters before '@' show 3 characters and 6 asterisks. Two characters before '@'
        // show both, followed by 3 asterisks.
        var asterisks = new string('*', asteriskCount);

        // Show the remainder of the email after the '@'
        var domain = email.Substring(atIndex);

        // The domain part starts at atIndex, so it includes the '@'.
        return prefix + asterisks + domain;
    }

    /// <summary>
    /// Clamps a length that runs past the end, so ("ab", 0, 3) gives "ab". A null input, or a start
    /// outside the string, gives an empty string.
    /// </summary>
    private static string SafeSubstring(this string? input, int startIndex, int length)
    {
        if (string.IsNullOrEmpty(input) || startIndex < 0 || startIndex >= input.Length)
        {
            return string.Empty;
        }
        else if (startIndex + length > input.Length)
        {
            length = input.Length - startIndex; // Adjust length to the end of the string
        }
        return input.Substring(startIndex, length);
    }
}
