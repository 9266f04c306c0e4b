/*
 * Installer that adds the Telerik Blazor component services to the container.
 */
namespace Jaldalia.Business.Global.Client.Installers;

internal class TelerikInstaller : IInstaller
{
	public void AddServices(IServiceCollection services, IConfiguration configuration,
		IConfigurationBuilder configurationBuilder)
	{
		services.AddTelerikBlazor();
	}
}
