/*
 * Fills ***[Name]*** tags in text from a dictionary. CreateTag builds exactly that tag shape, and
 * null content yields an empty string.
 */
namespace Jaldalia.Business.Utilities.Helpers;

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public static class SimpleTsbParser
{
    static readonly Regex SimpleTagRegex = new(@"\*\*\*\[(\w+?)\]\*\*\*", RegexOptions.Compiled);

    public static string ReplaceAll(string content, Dictionary<string, string> tagValues)
    {
        if (content == null)
        {
            return string.Empty;
        }

        return SimpleTagRegex.Replace(content, match =>
        {
            string tagName = match.Groups[1].Value;
            // Unknown tag names stay as written. Names hold only word characters and are looked up
            // with the dictionary's own key comparer.
            return tagValues.TryGetValue(tagName, out string value) ? value : match.Value;
        });
    }

    public static string CreateTag(string tagName) => $"***[{tagName}]***";
}
