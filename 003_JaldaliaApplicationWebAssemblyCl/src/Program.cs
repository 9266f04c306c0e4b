/*
 * Starts the claimant portal in the browser: Main creates the WebAssembly host, mounts the root
 * components, hands the services and configuration to ConfigureServices, then builds and runs the
 * host. ConfigureServices wires three named HTTP clients, two of them through authorization
 * handlers, plus OIDC sign-in, the Fluxor store and one Hashids instance shared under two
 * interfaces. It also registers the agency details as an asynchronous singleton fetched over the
 * unauthorized client. Every registration must be made before Build, because the container is
 * fixed once built.
 */
using Blazored.SessionStorage;
using Fluxor;
using HashidsNet;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http.Json;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Installers;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Client.Store.Claims;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Utilities.Extensions;
using Jaldalia.Business.Utilities.Helpers;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal;

/// <summary>
/// The portal's start: builds the WebAssembly host with the portal's registrations.
/// </summary>
public class Program
{
    public static async Task Main(string[] args)
    {
        var builder = WebAssemblyHostBuilder.CreateDefault(args);
        // App renders into the element with id app in the host page, and HeadOutlet appends to the
        // head element.
        builder.RootComponents.Add<App>("#app");
        builder.RootComponents.Add<HeadOutlet>("head::after");

        // The host's configuration goes in twice because it is both the readable configuration and
        // the builder that installers receive; the host's base address is the fallback for the API
        // addresses.
        ConfigureServices(builder.Services, builder.Configuration, builder.Configuration, builder.HostEnvironment.BaseAddress);

        await builder.Build().RunAsync();
    }

    /// <summary>
    /// Every registration of the portal: the installers of the client library, the three named
    /// API clients, sign-in, the store, Hashids, the application's agency details and the upload
    /// settings. The API addresses come from settings and default to the host's own address.
    /// </summary>
    public static void ConfigureServices(IServiceCollection services, IConfiguration configuration,
        IConfigurationBuilder configurationBuilder, string baseAddress)
    {
        // Runs the installers found in the assembly that holds ViewModelInstaller, giving each the
        // configuration and its builder.
        services.AddInstallersFromAssemblyContaining<ViewModelInstaller>(configuration, configurationBuilder);

        // Without an Api setting the API is the host's own address; without an Athena setting
        // Athena takes whatever Api resolved to, so one setting can move all three clients.
        var api = new Uri(configuration["Api"] ?? baseAddress);
        var athena = new Uri(configuration["Athena"] ?? api.ToString());
        // Message handlers are registered as transient because the HTTP client factory builds new
        // handler pipelines over time and must not reuse handler instances.
        services.AddTransient<ZeusAuthorizationMessageHandler>();
        services.AddTransient<AthenaAuthorizationMessageHandler>();
        services.AddHttpClient(HttpClientNames.Authorized, client => client.BaseAddress = api)
            .AddHttpMessageHandler<ZeusAuthorizationMessageHandler>();
        // The unauthorized client has no handler, so its requests carry no added authorization.
        services.AddHttpClient(HttpClientNames.Unauthorized, client => client.BaseAddress = api);
        services.AddHttpClient(HttpClientNames.AthenaUnauthorized, client => client.BaseAddress = athena)
            .AddHttpMessageHandler<AthenaAuthorizationMessageHandler>();

        services.AddOidcAuthentication(options =>
            {
                // The OIDC provider settings are bound from the Local section, and roles are read
                // from the claim named role.
                configuration.Bind("Local", options.ProviderOptions);
                options.UserOptions.RoleClaim = "role";
            })
            .AddAccountClaimsPrincipalFactory<RolesClaimsPrincipalFactory>();

        services.AddFluxor(options => options.ScanAssemblies(typeof(ClaimsState).Assembly));

        // One instance is built here and returned by both registrations below, so encoding through
        // either interface gives the same ids.
        var hashids = new FtHashids(configuration["Hashids:Salt"] ?? string.Empty, configuration.GetValue("Hashids:MinLength", 0));
        services.AddAsyncSingleton<IHashids>(_ => Task.FromResult<IHashids>(hashids));
        services.AddAsyncSingleton<IFtHashids>(_ => Task.FromResult<IFtHashids>(hashids));

        // The agency's details come from the API once, for every component that awaits them.
        services.AddAsyncSingleton(async provider =>
        {
            // The unauthorized client is used, so this call needs no sign-in token.
            var client = provider.GetRequiredService<IHttpClientFactory>().CreateClient(HttpClientNames.Unauthorized);
            var details = await client.GetFromJsonAsync<InsuranceAgencyDetails>("Claimant/Portal/InsuranceAgencyDetails");
            return new ClientApplicationInformation(ApplicationIds.ClaimantPortal, details);
        });

        services.AddBlazoredSessionStorage();
        // SecurityHelper is scoped, which in a WebAssembly app gives one instance for the app's
        // lifetime.
        services.Configure<SecurityConfiguration>(configuration.GetSection(SecurityConfiguration.ConfigurationName));
        services.AddScoped<SecurityHelper>();
    }
}
