using System.Text.RegularExpressions;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Utilities.Helpers;

/// <summary>
/// Provides an implementation of Repeater TSB parser.
/// </summary>
public static class RepeaterTsbParser
{
    /// <summary>
    /// Group 1 is the whole flag string, and its first '|' segment is the tag name.
    /// </summary>
    private static readonly Regex TagRegex = new(@"\*\*\*\[(.*?)\|REPEATER\]\*\*\*", RegexOptions.Compiled);

    private const string FinalDelimiter = "F_DELIM";
    private const string PluralPrefix = "PLR_PRE";
    private const string PluralPostfix = "PLR_POST";
    private const string Delimiter = "DELIM";
    private const string SingularPostfix = "SNG_POST";
    private const string SingularPrefix = "SNG_PRE";

    /// <summary>
    /// Replaces all of the tags with the given values.
    /// </summary>
    /// <param name="input">Tag to replace.</param>
    /// <param name="valuesDictionary">Values to replace.</param>
    /// <returns>Content with replaced values.</returns>
    public static string ReplaceAll(string input, Dictionary<string, string[]> valuesDictionary)
    {
        foreach (Match match in TagRegex.Matches(input))
        {
            if (!match.Success)
            {
                return input;
            }

            // The first item is the tag name, and the others are NAME:value. Splitting at the
            // first colon lets a value contain colons, but never '|'.
            var flags = match.Groups[1].Value.Split('|');

            // Tags whose name is not in the dictionary are left in the content untouched.
            if (valuesDictionary.TryGetValue(flags[0], out var replaceValues))
            {
                var parsedFlags = new Dictionary<string, string>();
                foreach (var flag in flags)
                {
                    var split = flag.Split(':', 2);
                    if (split.Length == 2)
                    {
                        // Add throws if the same flag name appears twice in one tag.
                        parsedFlags.Add(split[0], split[1]);
                    }
                }

                // One value needs SNG_PRE and SNG_POST; two values need PLR_PRE, F_DELIM and
                // PLR_POST; more values also need DELIM. A missing flag throws
                // KeyNotFoundException.
                string output = replaceValues.Length switch
                {
                    // no values
                    0 => $"",
                    //single value
                    1 => parsedFlags[SingularPrefix] + replaceValues[0] + parsedFlags[SingularPostfix],
                    // 2 values
                    2 => expr2(),
                    _ => exprMoreThan2()
                };
                // Replace swaps every identical occurrence of this tag text at once.
                input = input.Replace(match.Value, output);

                // 2 values
                string expr2()
                {
                    // add space for clear last item
                    parsedFlags[FinalDelimiter] = " " + parsedFlags[FinalDelimiter];

                    // For example, values [a, b] with F_DELIM "and " give "a and b" between the
                    // plural prefix and postfix.
                    return parsedFlags[PluralPrefix] +
                        string.Join(parsedFlags[FinalDelimiter], replaceValues) +
                        parsedFlags[PluralPostfix];
                }

                // more than 2 values
                string exprMoreThan2()
                {
                    // For example, values [a, b, c] with DELIM ", " and F_DELIM "and " give "a, b,
                    // and c".
                    string restItems = string.Join(parsedFlags[Delimiter], replaceValues[..^1]);
                    return $"{parsedFlags[PluralPrefix]}{restItems}{parsedFlags[Delimiter]}{parsedFlags[FinalDelimiter]}{replaceValues.Last()}{parsedFlags[PluralPostfix]}";
                }
            }
        }

        return input;
    }

    /// <summary>
    /// Creates a valid TSB Repeater tag ([tagName|SNG_PRE:value|PLR_PRE:value|DELIM:value|F_DELIM:value|SNG_POST:value|PLR_POST:value|REPEATER]).
    /// </summary>
    /// <param name="tagName">The name of the tag.</param>
    /// <param name="singleItemPrefix">The singular prefix.</param>
    /// <param name="pluralItemPrefix">The plural prefix.</param>
    /// <param name="delimiter">The delimiter to be used for items.</param>
    /// <param name="finalDelimiter">The final delimiter to be used for items.</param>
    /// <param name="singularPostfix">The singular postfix.</param>
    /// <param name="pluralPostfix">The plural postfix.</param>
    /// <returns>The tag.</returns>
    public static string CreateTag(
        string tagName,
        string singleItemPrefix,
        string pluralItemPrefix,
        string delimiter,
        string finalDelimiter,
        string singularPostfix,
        string pluralPostfix)
    {
        return $"***[{tagName}|SNG_PRE:{singleItemPrefix}|PLR_PRE:{pluralItemPrefix}|DELIM:{delimiter}|F_DELIM:{finalDelimiter}|SNG_POST:{singularPostfix}|PLR_POST:{pluralPostfix}|REPEATER]***";
    }
}
