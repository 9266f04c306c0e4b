using System.Text.RegularExpressions;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Utilities.Helpers;

/// <summary>
/// Represent ParagraphTSB Parser. This is set of utility methods to be used when TSB Paragraphs are processed.
/// </summary>
public static class ParagraphTsbParser
{
    /// <summary>
    /// Values that keep a plain paragraph's text, compared case-insensitively.
    /// </summary>
    private static IEnumerable<string> TrueFlags => ["Y", "YES", "TRUE", "1"];

    /// <summary>
    /// Group 1 is the key (word characters only) and group 2 is START or END.
    /// </summary>
    private static readonly Regex ParagraphTagsRegex = new(@"\*\*\*\[(\w+?)\|PARA_(START|END)\]\*\*\*", RegexOptions.Compiled);
    /// <summary>
    /// Group 2 is the tag value, which cannot contain '|' or ']'.
    /// </summary>
    private static readonly Regex ParagraphTagsWithValuesRegex = new(@"\*\*\*\[(\w+?)\|([^\|\]]+?)\|PARA_(START|END)\]\*\*\*", RegexOptions.Compiled);

    /// <summary>
    /// ReplaceAll replaces TSB tags in provided content.
    /// Items in values dictionary will replace value for keys in the provided content.
    /// </summary>
    /// <param name="content">TSB Content.</param>
    /// <param name="valuesDictionary">Values.</param>
    /// <returns>TSB Content with tags replaced by valuesDictionary values.</returns>
    public static string ReplaceAll(string content, Dictionary<string, string?> valuesDictionary)
    {
        if (content is null)
        {
            return string.Empty;
        }

        // Both match sets are taken once from the original content, so later replacements do not
        // rescan for tags.
        var contentParagraphTags = ParagraphTagsRegex.Matches(content);
        var contentParagraphTagsWithValues = ParagraphTagsWithValuesRegex.Matches(content);

        // Dictionary keys with no tags in the content change nothing. Key comparison ignores case.
        foreach (var tagValue in valuesDictionary)
        {
            var foundMatchingParagraphTags = contentParagraphTags.Where(w => tagValue.Key.Equals(w.Groups[1].Value, StringComparison.OrdinalIgnoreCase)).ToList();
            var foundMatchingParagraphTagsWithValues = contentParagraphTagsWithValues.Where(w => tagValue.Key.Equals(w.Groups[1].Value, StringComparison.OrdinalIgnoreCase)).ToList();

            // Plain tags take precedence. A key that has both plain and valued tags only has its
            // plain tags handled.
            if (foundMatchingParagraphTags.Any())
            {
                // A true flag strips only the markers and keeps the text. Any other value,
                // including null, removes the markers together with the text between them.
                if (TrueFlags.Contains(tagValue.Value, StringComparer.OrdinalIgnoreCase))
                {
                    foreach (var regTags in foundMatchingParagraphTags)
                    {
                        content = content.Replace(regTags.Value, string.Empty);
                    }
                }
                else
                {
                    content = ReplaceTripleStarParaTags(content, tagValue.Key);
                }
            }
            else if (foundMatchingParagraphTagsWithValues.Any())
            {
                foreach (var matchWithValue in foundMatchingParagraphTagsWithValues)
                {
                    // For example, "***[Color|Red|PARA_START]***" gives "Red".
                    var tagValueItem = matchWithValue.Value.Split('|')[1];

                    // Multiple
                    if (tagValueItem.IndexOf(',') > 0)
                    {
                        var param = tagValueItem.Split(",", StringSplitOptions.RemoveEmptyEntries);
                        var chosenParam = tagValue.Value?.Split(",", StringSplitOptions.RemoveEmptyEntries) ?? [];

                        // order of items doesn't matter
                        if (param.EqualsIgnoreOrder(chosenParam, StringComparer.OrdinalIgnoreCase))
                        {
                            content = content.Replace(matchWithValue.Value, string.Empty);
                        }
                        else
                        {
                            // Removes the whole block. When its END marker comes up later in the
                            // loop, the Replace finds nothing left to remove.
                            content = ReplaceTripleStarParaTagsWithKeyValue(content, tagValue.Key, tagValueItem);
                        }
                    }

                    // Single
                    else
                    {
                        // A null value compares as an empty string.
                        if ((tagValue.Value ?? string.Empty).Equals(tagValueItem, StringComparison.OrdinalIgnoreCase))
                        {
                            content = content.Replace(matchWithValue.Value, string.Empty);
                        }
                        else
                        {
                            content = ReplaceTripleStarParaTagsWithKeyValue(content, tagValue.Key, tagValueItem);
                        }
                    }
                }
            }
        }

        return content;
    }

    /// <summary>
    /// Creates a valid TSB Paragraph tag (e.g. ***[keyType|value|PARA_START]***some text***[keyType|value|PARA_END]***).
    ///  PARA_START/PARA_END will be shown only in those paragraphs whose value matches key's value.
    /// </summary>
    /// <param name="tagName">Key name (name of tag/repeater).</param>
    /// <param name="value">Value (actual tag key value).</param>
    /// <returns>Returns a valid TSB Paragraph tag (e.g. ***[keyType|value|PARA_START]***some text***[keyType|value|PARA_END]***) .</returns>
    public static string CreateTag(string tagName, string? value = null)
    {
        // With a value, the tag is a valued paragraph; without one, it is a plain paragraph.
        if (value.HasContent())
        {
            return $"***[{tagName}|{value}|PARA_START]*** ***[{tagName}|{value}|PARA_END]***";
        }

        return $"***[{tagName}|PARA_START]*** ***[{tagName}|PARA_END]***";
    }

    /// <summary>
    /// Replaces PARA_START/PARA_END pairs with key name, but only one there is no corresponding value.
    ///
    /// Pattern for Paragraph TSB tags is ***[Key_Name|PARA_START]*** for start and
    ///                                   ***[Key_Name|PARA_END]*** for end.
    /// </summary>
    /// <param name="content">TSB Content.</param>
    /// <param name="key">Key name.</param>
    /// <returns>Content with replaced PARA_START/PARA_END pairs with key name, but only one there is no corresponding value.</returns>
    private static string ReplaceTripleStarParaTags(string content, string key)
    {
        var escapedKey = Regex.Escape(key);
        // The lazy [\s\S]*? pairs each START with the nearest following END of the same key,
        // across line breaks. IgnoreCase keeps this in step with the case-insensitive key match
        // above.
        return Regex.Replace(
            content,
            $@"\*\*\*\[{escapedKey}\|PARA_START\]\*\*\*[\s\S]*?\*\*\*\[{escapedKey}\|PARA_END\]\*\*\*",
            string.Empty,
            RegexOptions.IgnoreCase | RegexOptions.Multiline);
    }

    /// <summary>
    /// Replaces PARA_START/PARA_END pairs with key name, but only for those pairs when key has value that matches something from the content.
    /// It will remove text between *** [key_name|value|PARA_START] *** and *** [key_name|value|PARA_END] *** if key, value pair does not exists in the template.
    ///
    /// Pattern for Paragraph TSB tags is ***[Key_Name|value|PARA_START]*** for start and
    ///                                   ***[Key_Name|value|PARA_END]*** for end.
    /// </summary>
    /// <param name="content">TSB Content.</param>
    /// <param name="key">Key name.</param>
    /// <param name="value">Key value.</param>
    /// <returns>Content with replaced PARA_START/PARA_END pairs with key name, but only for those pairs when key has value that matches something from the content.</returns>
    private static string ReplaceTripleStarParaTagsWithKeyValue(string content, string key, string value)
    {
        var escapedKey = Regex.Escape(key);
        var escapedValue = Regex.Escape(value);
        return Regex.Replace(
            content,
            $@"\*\*\*\[{escapedKey}\|{escapedValue}\|PARA_START\]\*\*\*[\s\S]*?\*\*\*\[{escapedKey}\|{escapedValue}\|PARA_END\]\*\*\*",
            string.Empty,
            RegexOptions.IgnoreCase | RegexOptions.Multiline);
    }
}
