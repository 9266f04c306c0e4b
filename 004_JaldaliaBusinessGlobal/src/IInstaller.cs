/*
 * Contract for a class that registers services from the service collection and configuration.
 * Order is 99 unless the implementer supplies its own.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Jaldalia.Business.Global;

public interface IInstaller
{
    void AddServices(IServiceCollection services, IConfiguration configuration,
        IConfigurationBuilder configurationBuilder);

    public int Order => 99;
}
