/*
 * Registers this assembly's services by scanning its types: concrete IServiceMarker types become
 * transient and concrete IScopedServiceMarker types become scoped, each under its own type. It
 * then binds IUserProfileService to UserProfileService as scoped and hands the Services namespace
 * to a helper.
 */
using System.Reflection;
using Jaldalia.Business.Global.Client.Services.Profile;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.Installers;

internal class ServiceInstaller : IInstaller
{
	public void AddServices(IServiceCollection services, IConfiguration configuration,
		IConfigurationBuilder configurationBuilder)
	{
		foreach (var type in Assembly.GetExecutingAssembly().DefinedTypes.Where(w =>
			         typeof(IServiceMarker).IsAssignableFrom(w) && w is { IsInterface: false, IsAbstract: false }))
			services.AddTransient(type);

		foreach (var type in Assembly.GetExecutingAssembly().DefinedTypes.Where(w =>
			         typeof(IScopedServiceMarker).IsAssignableFrom(w) && w is { IsInterface: false, IsAbstract: false }))
			services.AddScoped(type);

		services.AddScoped<IUserProfileService, UserProfileService>();

		// The nameof chain produces the string "Jaldalia.Business.Global.Client.Services".
		services.RegisterTransientInterfaceImplementations(Assembly.GetExecutingAssembly(),
			$"{nameof(Jaldalia)}.{nameof(Business)}.{nameof(Global)}.{nameof(Client)}.{nameof(Services)}");
	}
}
