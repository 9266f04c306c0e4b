using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;

using Jaldalia.Business.Global;

namespace Jaldalia.Business.Utilities;

/// <summary>
/// Copies values between unrelated types by matching public property names through reflection,
/// without any mapping configuration.
/// </summary>
public static class Common
{
    /// <summary>
    /// Maps an IEnumerable to another IEnumerable by converting items based on their properties.
    /// </summary>
    /// <typeparam name="TResult">The type we want to convert the source to.</typeparam>
    /// <param name="source">The source that we want to convert.</param>
    /// <returns>Returns the result of the map in IEnumerable of the TResult type.</returns>
    public static IEnumerable<TResult> Map<TResult>(this IEnumerable source)
    {
        _ = Argue.ItIsNotNull(source);

        // A source that already enumerates TResult is returned as is, with no copies, so callers
        // may get the very same instance back.
        if (source is IEnumerable<TResult> returnList)
        {
            return returnList;
        }

        return MapIterator<TResult>(source);
    }

    private static IEnumerable<TResult> MapIterator<TResult>(IEnumerable source)
    {
        // Deferred: each item is mapped only when the result is enumerated, and again on every
        // enumeration.
        return source.Cast<object>().Select(Map<TResult>);
    }

    /// <summary>
    /// Converts an object to the desired type of T by using a property-to-property approach.
    /// </summary>
    /// <typeparam name="T">Type to which we wanted to convert to.</typeparam>
    /// <param name="obj">The object which needes to be converted.</param>
    /// <returns>Returns the result of the map of the object as T.</returns>
    public static T? Map<T>(this object? obj)
    {
        if (obj is null)
        {
            // A null source item maps to the default of T rather than to an empty instance.
            return default!;
        }

        var objectType = obj.GetType();
        var targetType = typeof(T);

        // The target type needs a public parameterless constructor; otherwise Activator throws
        // here.
        var retObj = Activator.CreateInstance(targetType, false);

        var objectPropertyNames = objectType.GetMembers().Where(s => s.MemberType == MemberTypes.Property)
            .Select(s => s.Name)
            .ToList();

        var targetPropertyNames = targetType.GetMembers().Where(s => s.MemberType == MemberTypes.Property)
            .Select(s => s.Name)
            .ToList();

        // Only names present on both types are copied. A matching property with an incompatible
        // type or without a setter makes SetValue throw.
        var matchingPropertyNames = targetPropertyNames.Intersect(objectPropertyNames).ToList();

        foreach (var propertyName in matchingPropertyNames)
        {
            var value = objectType.GetProperty(propertyName)?.GetValue(obj, null);
            targetType.GetProperty(propertyName)?.SetValue(retObj, value, null);
        }

        // After all properties are copied, a public SetState method on the target is run if it
        // exists.
        retObj?.ExecuteIfHasMethod("SetState");

        return (T?)retObj;
    }

    /// <summary>
    /// Executes a method of a object.
    /// </summary>
    /// <param name="objectToCheck">The object from which we wanted to execute the method.</param>
    /// <param name="methodName">The name of the method we want to execute from the object.</param>
    /// <param name="parameters">The arguments of the method; when null, the single argument 0.</param>
    public static void ExecuteIfHasMethod(this object objectToCheck, string methodName, object?[]? parameters = null)
    {
        var method = objectToCheck.GetType().GetMethod(methodName);
        // Without parameters the method is invoked with the single argument 0, so it must take
        // exactly one parameter that accepts an int. Overloads with the same name make GetMethod throw.
        method?.Invoke(objectToCheck, parameters ?? [0]);
    }
}
