/*
 * Copies an object by serializing it to JSON and deserializing the text, into the same type or
 * into TOut. A null source returns default.
 */
using System.Text.Json;

namespace Jaldalia.Business.Global.Extensions;

public static class ObjectExtensions
{
    public static T JsonClone<T>(this T source) where T : class
    {
        return source == null ? default : JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(source));
    }

    public static TOut JsonClone<TIn, TOut>(this TIn source) where TOut : class
    {
        return source == null ? default : JsonSerializer.Deserialize<TOut>(JsonSerializer.Serialize(source));
    }
}
