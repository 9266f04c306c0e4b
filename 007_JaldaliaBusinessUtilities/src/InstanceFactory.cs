using System.Linq.Expressions;
using System.Reflection;
using System.Collections.Concurrent;

namespace Jaldalia.Business.Utilities;

/// <summary>
/// Provides an instance factory class to create object instances with a maximum of 5 constructor parameters.
/// </summary>
public static class InstanceFactory
{
    /// <summary>
    /// Create instance of the given type without any type constructor parameters.
    /// </summary>
    /// <param name="type">The object type.</param>
    /// <returns>The instance to create.</returns>
    public static object CreateInstance(Type type)
        => InstanceFactoryGeneric<TypeToIgnore, TypeToIgnore, TypeToIgnore, TypeToIgnore, TypeToIgnore>.CreateInstance(type, null!, null!, null!, null!, null!);

    /// <summary>
    /// Create instance of the given type with one constructor parameter.
    /// </summary>
    /// <typeparam name="TArg1">The first constructor parameter type.</typeparam>
    /// <param name="type">The object type.</param>
    /// <param name="arg1">The first constructor parameter value.</param>
    /// <returns>The instance to create.</returns>
    public static object CreateInstance<TArg1>(Type type, TArg1 arg1)
        => InstanceFactoryGeneric<TArg1, TypeToIgnore, TypeToIgnore, TypeToIgnore, TypeToIgnore>.CreateInstance(type, arg1, null!, null!, null!, null!);

    /// <summary>
    /// Create instance of the given type with two constructor parameters.
    /// </summary>
    /// <typeparam name="TArg1">The first constructor parameter type.</typeparam>
    /// <typeparam name="TArg2">The second constructor parameter type.</typeparam>
    /// <param name="type">The object type.</param>
    /// <param name="arg1">The first constructor parameter value.</param>
    /// <param name="arg2">The second constructor parameter value.</param>
    /// <returns>The instance to create.</returns>
    public static object CreateInstance<TArg1, TArg2>(Type type, TArg1 arg1, TArg2 arg2)
        => InstanceFactoryGeneric<TArg1, TArg2, TypeToIgnore, TypeToIgnore, TypeToIgnore>.CreateInstance(type, arg1, arg2, null!, null!, null!);

    /// <summary>
    /// Create instance of the given type with three constructor parameters.
    /// </summary>
    /// <typeparam name="TArg1">The first constructor parameter type.</typeparam>
    /// <typeparam name="TArg2">The second constructor parameter type.</typeparam>
    /// <typeparam name="TArg3">The third constructor parameter type.</typeparam>
    /// <param name="type">The object type.</param>
    /// <param name="arg1">The first constructor parameter value.</param>
    /// <param name="arg2">The second constructor parameter value.</param>
    /// <param name="arg3">The third constructor parameter value.</param>
    /// <returns>The instance to create.</returns>
    public static object CreateInstance<TArg1, TArg2, TArg3>(Type type, TArg1 arg1, TArg2 arg2, TArg3 arg3)
        => InstanceFactoryGeneric<TArg1, TArg2, TArg3, TypeToIgnore, TypeToIgnore>.CreateInstance(type, arg1, arg2, arg3, null!, null!);

    /// <summary>
    /// Create instance of the given type with four constructor parameters.
    /// </summary>
    /// <typeparam name="TArg1">The first constructor parameter type.</typeparam>
    /// <typeparam name="TArg2">The second constructor parameter type.</typeparam>
    /// <typeparam name="TArg3">The third constructor parameter type.</typeparam>
    /// <typeparam name="TArg4">The fourth constructor parameter type.</typeparam>
    /// <param name="type">The object type.</param>
    /// <param name="arg1">The first constructor parameter value.</param>
    /// <param name="arg2">The second constructor parameter value.</param>
    /// <param name="arg3">The third constructor parameter value.</param>
    /// <param name="arg4">The fourth constructor parameter value.</param>
    /// <returns>The instance to create.</returns>
    public static object CreateInstance<TArg1, TArg2, TArg3, TArg4>(Type type, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4)
        => InstanceFactoryGeneric<TArg1, TArg2, TArg3, TArg4, TypeToIgnore>.CreateInstance(type, arg1, arg2, arg3, arg4, null!);

    /// <summary>
    /// Create instance of the given type with five constructor parameters.
    /// </summary>
    /// <typeparam name="TArg1">The first constructor parameter type.</typeparam>
    /// <typeparam name="TArg2">The second constructor parameter type.</typeparam>
    /// <typeparam name="TArg3">The third constructor parameter type.</typeparam>
    /// <typeparam name="TArg4">The fourth constructor parameter type.</typeparam>
    /// <typeparam name="TArg5">The fifth constructor parameter type.</typeparam>
    /// <param name="type">The object type.</param>
    /// <param name="arg1">The first constructor parameter value.</param>
    /// <param name="arg2">The second constructor parameter value.</param>
    /// <param name="arg3">The third constructor parameter value.</param>
    /// <param name="arg4">The fourth constructor parameter value.</param>
    /// <param name="arg5">The fifth constructor parameter value.</param>
    /// <returns>The instance to create.</returns>
    public static object CreateInstance<TArg1, TArg2, TArg3, TArg4, TArg5>(Type type, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4, TArg5 arg5)
        => InstanceFactoryGeneric<TArg1, TArg2, TArg3, TArg4, TArg5>.CreateInstance(type, arg1, arg2, arg3, arg4, arg5);

    /// <summary>
    /// Create instance of the given type with dynamic number of constructor parameters.
    /// </summary>
    /// <param name="type">Constructor parameters types.</param>
    /// <param name="args">Constructor parameters values.</param>
    /// <returns>The instance to create.</returns>
    public static object CreateInstance(Type type, params object[] args)
    {
        if (args is null)
        {
            return CreateInstance(type);
        }

        // Falls back to Activator for more than three arguments or for any null argument, because
        // a null has no runtime type to build the cache key from. Only up to three non-null
        // arguments use the compiled path.
        if (args.Length > 3 ||
            args.Length != 0 && args[0] is null ||
            args.Length > 1 && args[1] is null ||
            args.Length > 2 && args[2] is null ||
            args.Length > 3 && args[3] is null ||
            args.Length > 4 && args[4] is null)
        {
            return Activator.CreateInstance(type, args)!;
        }

        var arg1 = args.Length > 0 ? args[0] : null;
        var arg2 = args.Length > 1 ? args[1] : null;
        var arg3 = args.Length > 2 ? args[2] : null;
        var arg4 = args.Length > 3 ? args[3] : null;
        var arg5 = args.Length > 4 ? args[4] : null;

        // The key is the target type plus the runtime type of each argument, with unused slots
        // filled by TypeToIgnore. For example, Foo with ("x", 5) becomes (Foo, String, Int32,
        // TypeToIgnore, TypeToIgnore, TypeToIgnore).
        var key = Tuple.Create(
            type,
            arg1?.GetType() ?? typeof(TypeToIgnore),
            arg2?.GetType() ?? typeof(TypeToIgnore),
            arg3?.GetType() ?? typeof(TypeToIgnore),
            arg4?.GetType() ?? typeof(TypeToIgnore),
            arg5?.GetType() ?? typeof(TypeToIgnore));

        // First use of a key compiles and stores the delegate. Later calls with the same argument
        // types reuse it.
        if (!CachedFunctions.TryGetValue(key, out CreateDelegate? func))
        {
            var val = CacheFunc(key);

            return val(type, arg1!, arg2!, arg3!, arg4!, arg5!);
        }

        return func == null
            ? null!
            : func(type, arg1!, arg2!, arg3!, arg4!, arg5!)!;
    }

    private static readonly ConcurrentDictionary<Tuple<Type, Type, Type, Type, Type, Type>, CreateDelegate> CachedFunctions = new();
    /// <summary>
    /// Five generic argument slots. The matching overload is found by a parameter count of this
    /// value plus one for the Type.
    /// </summary>
    private static int ParameterCount = 5;
    private delegate object CreateDelegate(Type type, object arg1, object arg2, object arg3, object arg4, object arg5);

    private static CreateDelegate CacheFunc(Tuple<Type, Type, Type, Type, Type, Type> key)
    {
        var types = new[] { key.Item1, key.Item2, key.Item3, key.Item4, key.Item5, key.Item6 };
        // Single requires exactly one public CreateInstance with six parameters, the five-argument
        // generic overload. Adding another six-parameter overload would make this throw.
        var method = typeof(InstanceFactory).GetMethods()
            .Single(methodInfo => methodInfo.Name == "CreateInstance" && methodInfo.GetParameters().Length == ParameterCount + 1)
            .MakeGenericMethod(key.Item2, key.Item3, key.Item4, key.Item5, key.Item6);
        var paramsExpressions = new List<ParameterExpression> { Expression.Parameter(typeof(Type)) };
        for (var i = 0; i < ParameterCount; i++)
        {
            paramsExpressions.Add(Expression.Parameter(typeof(object)));
        }
        var argsExpressions = new List<Expression>();
        argsExpressions.Add(paramsExpressions[0]);
        for (var i = 1; i < ParameterCount + 1; i++)
        {
            // Each object parameter is converted to the runtime type recorded in the key, unboxing
            // value types. The TypeToIgnore slots receive null.
            argsExpressions.Add(Expression.Convert(paramsExpressions[i], types[i]));
        }
        var call = Expression.Call(method, argsExpressions);
        var lambda = Expression.Lambda<CreateDelegate>(call, paramsExpressions);

        var func = lambda.Compile();
        // Concurrent callers may both compile a delegate. TryAdd keeps the first one, and both
        // delegates behave the same.
        CachedFunctions.TryAdd(key, func);

        return func;
    }
}

/// <summary>
/// Provides an instance factory class to create object instances with a maximum of 5 constructor parameters.
/// </summary>
/// <typeparam name="TArg1">The first constructor parameter type.</typeparam>
/// <typeparam name="TArg2">The second constructor parameter type.</typeparam>
/// <typeparam name="TArg3">The third constructor parameter type.</typeparam>
/// <typeparam name="TArg4">The fourth constructor parameter type.</typeparam>
/// <typeparam name="TArg5">The fifth constructor parameter type.</typeparam>
public static class InstanceFactoryGeneric<TArg1, TArg2, TArg3, TArg4, TArg5>
{
    /// <summary>
    /// Static fields are separate for each closed generic type, so this cache is per argument-type
    /// combination and keyed only by the target type.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, Func<TArg1, TArg2, TArg3, TArg4, TArg5, object>> CachedFunctions = new();

    public static object CreateInstance(Type type, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4, TArg5 arg5)
    {
        if (CachedFunctions.TryGetValue(type, out var func))
        {
            return func(arg1, arg2, arg3, arg4, arg5);
        }

        return CacheFunc(type, arg1, arg2, arg3, arg4, arg5).Invoke(arg1, arg2, arg3, arg4, arg5);
    }

    private static Func<TArg1, TArg2, TArg3, TArg4, TArg5, object> CacheFunc(Type type, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4, TArg5 arg5)
    {
        var argTypes = new List<Type>();
        // TypeToIgnore marks an unused slot. The constructor is looked up using only the real
        // argument types, in order.
        if (typeof(TArg1) != typeof(TypeToIgnore))
        {
            argTypes.Add(typeof(TArg1));
        }
        if (typeof(TArg2) != typeof(TypeToIgnore))
        {
            argTypes.Add(typeof(TArg2));
        }
        if (typeof(TArg3) != typeof(TypeToIgnore))
        {
            argTypes.Add(typeof(TArg3));
        }
        if (typeof(TArg4) != typeof(TypeToIgnore))
        {
            argTypes.Add(typeof(TArg4));
        }
        if (typeof(TArg5) != typeof(TypeToIgnore))
        {
            argTypes.Add(typeof(TArg5));
        }

        var paramTypes = new List<ParameterExpression>
        {
            Expression.Parameter(typeof(TArg1)),
            Expression.Parameter(typeof(TArg2)),
            Expression.Parameter(typeof(TArg3)),
            Expression.Parameter(typeof(TArg4)),
            Expression.Parameter(typeof(TArg5)),
        };

        // GetConstructor matches the declared parameter types exactly, and only public instance
        // constructors.
        var ctor = type.GetConstructor([.. argTypes]);
        if (ctor is null)
        {
            throw new ApplicationException("Unable to get constructor of types " + string.Join(" ", argTypes.Select(s => s.FullName)));
        }

        // The lambda accepts all five parameters but passes only the first argTypes.Count of them
        // to the constructor. The rest are ignored.
        var ctorParamTypes = paramTypes.Take(argTypes.Count).ToList();
        var func = Expression.Lambda<Func<TArg1, TArg2, TArg3, TArg4, TArg5, object>>(Expression.New(ctor, ctorParamTypes), paramTypes).Compile();
        CachedFunctions.TryAdd(type, func);

        return func;
    }
}

/// <summary>
/// Placeholder class to create instances if args are null.
/// </summary>
public class TypeToIgnore
{
}
