/*
 * Adds string-keyed lookups to Dictionary that match keys with a caller-chosen StringComparison
 * instead of the dictionary's own comparer. Each lookup scans all entries in enumeration order, so
 * its cost grows with the entry count. When several keys match, say "Id" and "ID" under a
 * case-insensitive comparison, the first one enumerated wins. The array overloads try keys in
 * array order and use the first that matches.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Jaldalia.Business.Utilities.Extensions;

public static class DictionaryExtensions
{
    public static bool ContainsKey<T>(this Dictionary<string, T> kvp, string key, StringComparison stringComparison)
    {
        return kvp.Any(a => a.Key.Equals(key, stringComparison));
    }

    public static TDest GetValue<TSource, TDest>(this Dictionary<string, TSource> kvp, string key,
        StringComparison stringComparison)
    {
        return kvp.ContainsKey(key, stringComparison)
            ? kvp.FirstOrDefault(a => a.Key.Equals(key, stringComparison)).Value.CastTo<TDest>(default)
            : default;
    }

    public static T GetValue<T>(this Dictionary<string, T> kvp, string key, StringComparison stringComparison)
    {
        return kvp.ContainsKey(key, stringComparison) ? kvp.FirstOrDefault(a => a.Key.Equals(key, stringComparison)).Value : default;
    }

    public static void SetValue<T>(this Dictionary<string, T> kvp, string key, T value,
        StringComparison stringComparison = StringComparison.OrdinalIgnoreCase)
    {
        if (kvp.ContainsKey(key, stringComparison))
        {
            // The stored key keeps its own casing. With the default OrdinalIgnoreCase, setting
            // "NAME" over an existing "Name" overwrites that entry rather than adding a second
            // one.
            var keyLookup = kvp.FirstOrDefault(a => a.Key.Equals(key, stringComparison)).Key;
            kvp[keyLookup] = value;
        }
        else
        {
            // Add throws if the dictionary's own comparer already holds an equal key that the
            // chosen comparison did not match.
            kvp.Add(key, value);
        }
    }

    public static bool TryGetValue<T>(this Dictionary<string, T> kvp, string key, StringComparison stringComparison, out T value)
    {
        if (!kvp.ContainsKey(key, stringComparison))
        {
            value = default;
            return false;
        }

        value = kvp.GetValue(key, stringComparison);
        return true;
    }

    static bool ContainsAnyKey<T>(this Dictionary<string, T> kvp, string[] keys, StringComparison stringComparison)
    {
        return keys.Any(key => kvp.Any(a => a.Key.Equals(key, stringComparison)));
    }

    public static T GetValue<T>(this Dictionary<string, T> kvp, string[] keys, StringComparison stringComparison)
    {
        var key = keys.FirstOrDefault(k => kvp.ContainsKey(k, stringComparison));

        return string.IsNullOrEmpty(key) ? default : kvp.GetValue(key, stringComparison);
    }

    public static bool TryGetValue<T>(this Dictionary<string, T> kvp, string[] keys, StringComparison stringComparison, out T value)
    {
        if (!kvp.ContainsAnyKey(keys, stringComparison))
        {
            value = default;
            return false;
        }

        value = kvp.GetValue(keys, stringComparison);
        return true;
    }
}
