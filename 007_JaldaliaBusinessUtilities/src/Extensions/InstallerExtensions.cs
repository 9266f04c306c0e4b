/*
 * Discovers installer classes in assemblies and runs each one's service registration, and binds
 * every interface in a namespace to its single implementation in that same namespace. Assembly
 * markers become assemblies, and each assembly's installers are created with their parameterless
 * constructors and called in ascending Order. The two Register methods share one lookup and differ
 * only in the lifetime they register.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Jaldalia.Business.Global;

namespace Jaldalia.Business.Utilities.Extensions;

public static class InstallerExtensions
{
    public static void AddInstallersFromAssemblyContaining<TMarker>(this IServiceCollection services, IConfiguration configuration, IConfigurationBuilder configurationBuilder)
    {
        // The marker type only selects its assembly; the marker itself is never registered.
        AddInstallersFromAssembliesContaining(services, configuration, configurationBuilder, typeof(TMarker));
    }

    public static void AddInstallersFromAssembliesContaining(this IServiceCollection services, IConfiguration configuration, IConfigurationBuilder configurationBuilder, params Type[] assemblyMarkers)
    {
        var assemblies = assemblyMarkers.Select(s => s.Assembly).ToArray();

        AddInstallersFromAssemblies(services, configuration, configurationBuilder, assemblies);
    }

    public static void AddInstallersFromAssemblies(this IServiceCollection services, IConfiguration configuration, IConfigurationBuilder configurationBuilder, params System.Reflection.Assembly[] assemblies)
    {
        foreach (var assembly in assemblies)
        {
            // Activator.CreateInstance needs a public parameterless constructor, so an installer
            // without one fails the whole call.
            var installers = assembly.DefinedTypes.Where(w => typeof(IInstaller).IsAssignableFrom(w) && !w.IsInterface && !w.IsAbstract)
                                                  .Select(Activator.CreateInstance).Cast<IInstaller>().OrderBy(o => o.Order).ToList();

            foreach (var installer in installers)
            {
                installer.AddServices(services, configuration, configurationBuilder);
            }
        }
    }

    public static void RegisterScopedInterfaceImplementations(this IServiceCollection services, System.Reflection.Assembly assembly, string @namespace)
    {
        var interfaces = assembly.GetTypes()
            .Where(t => t.IsInterface && t.Namespace == @namespace);

        foreach (var @interface in interfaces)
        {
            var implementationTypes = GetTypesImplementingInterface(@interface, assembly, @namespace)
                .ToList();

            // The throw comes mid-loop, so interfaces handled earlier in this call stay
            // registered.
            if (implementationTypes.Count > 1)
                throw new InvalidOperationException(
                    $"There are more than one implementations of the given interface: {@interface.Name}. They will not be added to the DI Container.");

            var implementationType = implementationTypes.FirstOrDefault();

            // An interface with no implementation is skipped silently. The factory resolves the
            // concrete type from the container, so that type needs its own registration or
            // resolving the interface fails at run time.
            if (implementationType != null)
                services.AddScoped(@interface, s => s.GetRequiredService(implementationType));
        }
    }

    public static void RegisterTransientInterfaceImplementations(this IServiceCollection services, System.Reflection.Assembly assembly, string @namespace)
    {
        var interfaces = assembly.GetTypes()
            .Where(t => t.IsInterface && t.Namespace == @namespace);

        foreach (var @interface in interfaces)
        {
            var implementationTypes = GetTypesImplementingInterface(@interface, assembly, @namespace)
                .ToList();

            if (implementationTypes.Count > 1)
                throw new InvalidOperationException(
                    $"There are more than one implementations of the given interface: {@interface.Name}. They will not be added to the DI Container.");

            var implementationType = implementationTypes.FirstOrDefault();

            // Same rules as the scoped variant: one match is registered, none is skipped, and more
            // than one throws.
            if (implementationType != null)
                services.AddTransient(@interface, s => s.GetRequiredService(implementationType));
        }
    }

    private static IEnumerable<Type> GetTypesImplementingInterface(Type interfaceType,
        System.Reflection.Assembly assembly, string implementationNamespace)
    {
        // Only concrete types in the same namespace count, so an implementation in a sub-namespace
        // is not found.
        return assembly.GetTypes()
            .Where(t => t != null && !t.IsInterface && !t.IsAbstract && t.Namespace == implementationNamespace &&
                        interfaceType.IsAssignableFrom(t));
    }
}
