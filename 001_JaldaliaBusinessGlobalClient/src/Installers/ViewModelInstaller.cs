/*
 * Registers the client's view models: the scroll info service as a singleton, concrete IViewModel
 * types as scoped and concrete ITransientViewModel types as transient. It then passes the
 * ViewModels namespace to a helper and adds a scoped IInvokableFunctions binding.
 */
using System.Reflection;
using Jaldalia.Business.Global.Client.Services.Js;
using Jaldalia.Business.Global.Client.ViewModels;

using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.Installers;

public class ViewModelInstaller : IInstaller
{
	public void AddServices(IServiceCollection services, IConfiguration configuration,
		IConfigurationBuilder configurationBuilder)
	{
		services.AddSingleton<IScrollInfoService, ScrollInfoService>();

		// Interfaces and abstract classes are skipped because the container cannot build them;
		// each remaining type is registered as itself, not under its interfaces.
		foreach (var type in Assembly.GetExecutingAssembly().DefinedTypes.Where(w =>
			         ImplementsIViewModel(w) && w is { IsInterface: false, IsAbstract: false }))
			services.AddScoped(type);

		//Add transient viewmodels
		foreach (var type in Assembly.GetExecutingAssembly().DefinedTypes.Where(w =>
							 ImplementsITransientViewModel(w) && w is { IsInterface: false, IsAbstract: false }))
			services.AddTransient(type);

		services.RegisterScopedInterfaceImplementations(Assembly.GetExecutingAssembly(),
			$"{nameof(Jaldalia)}.{nameof(Business)}.{nameof(Global)}.{nameof(Client)}.ViewModels");

		services.AddScoped<IInvokableFunctions, InvokableFunctionsViewModel>();
	}

	/// <summary>
	/// True for any type assignable to IViewModel, including types that reach it only through
	/// IViewModel&lt;TInitParam&gt;.
	/// </summary>
	private static bool ImplementsIViewModel(Type type)
	{
		if (typeof(IViewModel).IsAssignableFrom(type))
			return true;

		return type.GetInterfaces().Any(ImplementsIViewModel);
	}


	private static bool ImplementsITransientViewModel(Type type)
	{
		if (typeof(ITransientViewModel).IsAssignableFrom(type))
			return true;

		return type.GetInterfaces().Any(ImplementsITransientViewModel);
	}
}
