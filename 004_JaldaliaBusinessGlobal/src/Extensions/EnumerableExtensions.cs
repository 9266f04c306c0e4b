/*
 * Builds dictionaries from sequences and puts one default key and value, chosen by the caller,
 * into every result it returns. It also replaces a list item in place. The public overloads handle
 * a null or empty source first and then check the selectors. Arrays and lists go to private loops,
 * and any other sequence is enumerated once with foreach. Every path uses Dictionary.Add, so keys
 * must not repeat, and that includes the default key.
 */
namespace Jaldalia.Business.Global.Extensions;

public static class EnumerableExtensions
{
    public static Dictionary<TKey, TSource> ToDictionaryWithDefault<TSource, TKey>(
        this IEnumerable<TSource> source,
        TKey defaultKey,
        TSource defaultSource,
        Func<TSource, TKey> keySelector)
    {
        // Passing a null comparer makes the dictionary use TKey's default equality comparer.
        return source.ToDictionaryWithDefault(defaultKey, defaultSource, keySelector, comparer: null);
    }

    public static Dictionary<TKey, TSource> ToDictionaryWithDefault<TSource, TKey>(
        this IEnumerable<TSource> source,
        TKey defaultKey,
        TSource defaultSource,
        Func<TSource, TKey> keySelector,
        IEqualityComparer<TKey> comparer)
    {
        // A null source still yields the default entry, as does an empty collection below.
        if (source == null) return new Dictionary<TKey, TSource>(comparer) { { defaultKey, defaultSource } };
        // This check comes after the null-source return, so a null source with a null keySelector
        // still yields the default-only dictionary rather than throwing.
        if (keySelector == null) throw new ArgumentNullException("keySelector");
        var size = 0;

        if (source is ICollection<TSource> collection)
        {
            size = collection.Count;
            // An empty collection returns a dictionary holding only the default entry.
            if (size == 0) return new Dictionary<TKey, TSource>(comparer) { { defaultKey, defaultSource } };

            // Other collections, such as a HashSet, fall through to the general loop below, and
            // their count becomes the capacity.
            if (collection is TSource[] array) return ToDictionaryWithDefault(array, defaultKey, defaultSource, keySelector, comparer);

            if (collection is List<TSource> list) return ToDictionaryWithDefault(list, defaultKey, defaultSource, keySelector, comparer);
        }

        // For example, defaultKey 0 with elements keyed 1 and 2 gives {0: default, 1: first, 2:
        // second}. An element keyed 0, or two elements with the same key, makes Add throw
        // ArgumentException. A null defaultKey throws ArgumentNullException.
        var dictionary = new Dictionary<TKey, TSource>(size, comparer) { { defaultKey, defaultSource } };
        foreach (var element in source) dictionary.Add(keySelector(element), element);
        return dictionary;
    }

    /// <summary>
    /// Reached only after the null and empty checks, so the array here is non-empty and keySelector
    /// is non-null.
    /// </summary>
    private static Dictionary<TKey, TSource> ToDictionaryWithDefault<TSource, TKey>(
        TSource[] source,
        TKey defaultKey,
        TSource defaultSource,
        Func<TSource, TKey> keySelector,
        IEqualityComparer<TKey> comparer)
    {
        var dictionary = new Dictionary<TKey, TSource>(source.Length, comparer) { { defaultKey, defaultSource } };

        for (var index = 0; index < source.Length; index++) dictionary.Add(keySelector(source[index]), source[index]);

        return dictionary;
    }

    private static Dictionary<TKey, TSource> ToDictionaryWithDefault<TSource, TKey>(
        List<TSource> source,
        TKey defaultKey,
        TSource defaultSource,
        Func<TSource, TKey> keySelector,
        IEqualityComparer<TKey> comparer)
    {
        var dictionary = new Dictionary<TKey, TSource>(source.Count, comparer) { { defaultKey, defaultSource } };
        foreach (var element in source) dictionary.Add(keySelector(element), element);
        return dictionary;
    }

    public static Dictionary<TKey, TElement> ToDictionaryWithDefault<TSource, TKey, TElement>(
        this IEnumerable<TSource> source,
        TKey defaultKey,
        TElement defaultElement,
        Func<TSource, TKey> keySelector,
        Func<TSource, TElement> elementSelector)
    {
        return source.ToDictionaryWithDefault(defaultKey, defaultElement, keySelector, elementSelector, null);
    }

    public static Dictionary<TKey, TElement> ToDictionaryWithDefault<TSource, TKey, TElement>(
        this IEnumerable<TSource> source,
        TKey defaultKey,
        TElement defaultElement,
        Func<TSource, TKey> keySelector,
        Func<TSource, TElement> elementSelector,
        IEqualityComparer<TKey> comparer)
    {
        if (source == null) return new Dictionary<TKey, TElement>(comparer) { { defaultKey, defaultElement } };
        if (keySelector == null) throw new ArgumentNullException("keySelector");
        // Both selectors are validated before any element is read.
        if (elementSelector == null) throw new ArgumentNullException("elementSelector");
        var size = 0;

        if (source is ICollection<TSource> collection)
        {
            size = collection.Count;
            // As above, an empty collection, like a null source, returns only the default entry.
            if (size == 0) return new Dictionary<TKey, TElement>(comparer) { { defaultKey, defaultElement } };

            if (collection is TSource[] array)
                return ToDictionaryWithDefault(array, defaultKey, defaultElement, keySelector, elementSelector, comparer);

            if (collection is List<TSource> list)
                return ToDictionaryWithDefault(list, defaultKey, defaultElement, keySelector, elementSelector, comparer);
        }

        var dictionary = new Dictionary<TKey, TElement>(size, comparer) { { defaultKey, defaultElement } };
        foreach (var element in source)
            dictionary.Add(keySelector(element), elementSelector(element));
        return dictionary;
    }

    private static Dictionary<TKey, TElement> ToDictionaryWithDefault<TSource, TKey, TElement>(
        TSource[] source,
        TKey defaultKey,
        TElement defaultElement,
        Func<TSource, TKey> keySelector,
        Func<TSource, TElement> elementSelector,
        IEqualityComparer<TKey> comparer)
    {
        // This dictionary is created without a capacity hint, unlike the key-only array overload,
        // so it grows as entries are added.
        var dictionary = new Dictionary<TKey, TElement>(comparer) { { defaultKey, defaultElement } };

        for (var index = 0; index < source.Length; index++)
            dictionary.Add(keySelector(source[index]), elementSelector(source[index]));

        return dictionary;
    }

    private static Dictionary<TKey, TElement> ToDictionaryWithDefault<TSource, TKey, TElement>(
        List<TSource> source,
        TKey defaultKey,
        TElement defaultElement,
        Func<TSource, TKey> keySelector,
        Func<TSource, TElement> elementSelector,
        IEqualityComparer<TKey> comparer)
    {
        var dictionary = new Dictionary<TKey, TElement>(comparer) { { defaultKey, defaultElement } };

        foreach (var element in source)
            dictionary.Add(keySelector(element), elementSelector(element));

        return dictionary;
    }

    /// <summary>
    /// Puts newItem where the first item matching matchExpression(existing, newItem) stood. For [a,
    /// b, c] matching b, IndexOf gives 1, Remove leaves [a, c], and Insert gives [a, newItem, c].
    /// </summary>
    public static void ReplaceFirstWith<T>(
        this IList<T> source, T newItem, Func<T, T, bool> matchExpression)
    {
        // A null list is ignored, but an empty list or one with no match makes First throw
        // InvalidOperationException.
        if (source == null) return;

        var replaceThis = source.First(f => matchExpression(f, newItem));
        var indexOf = source.IndexOf(replaceThis);
        source.Remove(replaceThis);
        source.Insert(indexOf, newItem);
    }
}
