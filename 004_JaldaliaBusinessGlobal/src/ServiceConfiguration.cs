using System.Net.Http.Headers;
using System.Text.Json;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Global;

/// <summary>
/// Supplies the services with their http client, their endpoints, their logger and json deserialization.
/// The authentication header and the endpoints are provided by delegates set at startup.
/// </summary>
public class ServiceConfiguration : IJaldaliaServiceConfiguration
{
    private readonly ILoggerAdapter<ServiceConfiguration> _logger;
    private const string ConfigErrorMessage = "Configuration not set for {0}!";

    /// <summary>
    /// One handler under every client handed out, so their connections are pooled and reused
    /// rather than opened and left behind per call; pooled connections are renewed so DNS changes
    /// are seen.
    /// </summary>
    private static readonly HttpMessageHandler SharedHandler = new SocketsHttpHandler { PooledConnectionLifetime = TimeSpan.FromMinutes(2) };

    private Func<AuthenticationHeaderValue>? _getAuthFunc;
    private Func<JaldaliaServices, string>? _getConfig;

    public ServiceConfiguration(ILoggerAdapter<ServiceConfiguration> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Builds a new client over the shared handler on every call, using whatever header the auth
    /// delegate returns at that moment. Before a delegate is set, no Authorization header is sent.
    /// </summary>
    public IHttpClient GetHttpClient()
    {
        return new ServiceHttpClient(SharedHandler) { DefaultRequestHeaders = { Authorization = _getAuthFunc?.Invoke() } };
    }

    /// <summary>
    /// Both setters return this so startup code can chain them.
    /// </summary>
    public IJaldaliaServiceConfiguration SetAuthenticationHeaderValueDelegate(
        Func<AuthenticationHeaderValue> func)
    {
        _getAuthFunc = func;
        return this;
    }

    public IJaldaliaServiceConfiguration SetServiceEndpointDelegate(Func<JaldaliaServices, string> func)
    {
        _getConfig = func;
        return this;
    }

    /// <summary>
    /// Returns a service endpoint as passed via Delegate
    /// Each service has its own endpoint. Some services may have multiple endpoints.
    /// </summary>
    /// <exception cref="ConfigurationException">We require a service endpoint at startup and will throw an exception in case the appsettings are not configured properly</exception>
    public string GetServiceEndpoint(JaldaliaServices service)
    {
        // A missing endpoint delegate yields null here, which then goes to the content check like
        // an unmapped service.
        var serviceEndpoint = _getConfig?.Invoke(service);
        Argue.HasContent(serviceEndpoint, string.Format(ConfigErrorMessage, service));
        return serviceEndpoint;
    }

    /// <summary>
    /// Returns the service logger.
    /// </summary>
    public IServiceLogger GetServiceLogger()
    {
        return _logger;
    }

    public T Deserialize<T>(string resp)
    {
        // Uses the default System.Text.Json options: property names match case-sensitively, and a
        // JSON null returns default.
        return JsonSerializer.Deserialize<T>(resp);
    }
}
