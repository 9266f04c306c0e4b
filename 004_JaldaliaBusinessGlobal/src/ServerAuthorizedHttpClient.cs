using System.Net.Http.Json;
using Microsoft.Extensions.Configuration;
using Serilog.Sinks.Http;
using Jaldalia.Business.Global.Exceptions;

namespace Jaldalia.Business.Global;

/// <summary>
/// An <see cref="IHttpClient"/> that is configured to work with
/// our logging infrastructure. All calls to the Logging Server
/// API require a token for authorization. Instead of including the token
/// in the HttpClient's default request headers, we can instead use a custom http client that negotiates a token
/// before making the actual http call.
/// </summary>
public class ServerAuthorizedHttpClient : HttpClient, IHttpClient
{
    private readonly string _tokenEndpoint;
    private readonly string _clientId;
    private readonly string _clientSecret;
    private readonly string _clientScopes;
    private readonly string _clientGrantType;

    private IdentityTokenResponse _token;

    /// <summary>
    /// All five Identity settings are read once here. A missing key throws ConfigurationException,
    /// so a misconfigured host fails at construction rather than on the first send.
    /// </summary>
    public ServerAuthorizedHttpClient(IConfiguration configuration)
    {
        _clientId = configuration.GetSection("Identity:ClientId").Value ??
                    throw new ConfigurationException(
                        "Identity:ClientId is required in the config to send logs to our Logging Service.");
        _clientSecret = configuration.GetSection("Identity:ClientSecret").Value ??
                        throw new ConfigurationException(
                            "Identity:ClientSecret is required in the config to send logs to our Logging Service.");
        _clientScopes = configuration.GetSection("Identity:Scope").Value ??
                        throw new ConfigurationException(
                            "Identity:Scope is required in the config to send logs to our Logging Service.");
        _clientGrantType = configuration.GetSection("Identity:GrantType").Value ??
                           throw new ConfigurationException(
                               "Identity:GrantType is required in the config to send logs to our Logging Service.");
        _tokenEndpoint = configuration.GetSection("Identity:TokenEndpoint").Value ??
                         throw new ConfigurationException(
                             "Identity:TokenEndpoint is required in the config to send logs to our Logging Service.");
    }

    private async Task GetTokenAsync(CancellationToken cancellationToken = default)
    {
        if (_token is not null && _token.IsActive)
        {
            return;
        }

        // A separate client posts to the token endpoint. Calling this instance would route the
        // request through the overridden SendAsync and re-enter token fetching.
        using var client = new HttpClient();
        // The client credentials go as multipart form fields, one per configured Identity value.
        var content = new MultipartFormDataContent
        {
            { new StringContent(_clientId), "\"client_id\"" },
            { new StringContent(_clientSecret), "\"client_secret\"" },
            { new StringContent(_clientScopes), "\"scopes\"" },
            { new StringContent(_clientGrantType), "\"grant_type\"" }
        };

        var response = await client.PostAsync(_tokenEndpoint, content, cancellationToken);
        // A non-success status aborts the send, and any previously cached token stays in place.
        if (!response.IsSuccessStatusCode)
        {
            throw new ApplicationException("Unable to get token from the Identity Server.");
        }

        _token = await response.Content.ReadFromJsonAsync<IdentityTokenResponse>(cancellationToken);
    }

    public override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        // The token is checked before every send and fetched only when the cached one is missing
        // or inactive.
        await GetTokenAsync(cancellationToken);

        request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
            _token.TokenType ?? "Bearer",
            _token.AccessToken);
        // The content type is set to JSON on the request and, when present, on its content.
        // TryAddWithoutValidation avoids the exception a normal Add raises for content headers.
        request.Headers.TryAddWithoutValidation("content-type", "application/json");
        request.Content?.Headers.TryAddWithoutValidation("content-type", "application/json");
        return await base.SendAsync(request, cancellationToken);
    }

    /// <summary>
    /// Left empty because all settings are read in the constructor.
    /// </summary>
    public void Configure(IConfiguration configuration)
    {
    }

    /// <summary>
    /// Sends an async POST request to the specified Uri as an asynchronous operation.
    /// </summary>
    /// <param name="requestUri">The Uri the request is sent to.</param>
    /// <param name="contentStream">The System.IO.Stream that holds the content data of the request.</param>
    /// <returns>A Task{HttpResponseMessage} that represents the asynchronous operation.</returns>
    public Task<HttpResponseMessage> PostAsync(string requestUri, Stream contentStream,
        CancellationToken cancellationToken)
    {
        // The stream is wrapped as StreamContent and then passes through the overridden SendAsync,
        // so it carries the token.
        return PostAsync(requestUri, new StreamContent(contentStream), cancellationToken);
    }

    /// <summary>
    /// Sends an async POST request to the specified Uri as an asynchronous operation.
    /// </summary>
    /// <param name="requestUri">The Uri the request is sent to.</param>
    /// <param name="contentStream">The System.IO.Stream that holds the content data of the request.</param>
    /// <returns>A Task{HttpResponseMessage} that represents the asynchronous operation.</returns>
    public Task<HttpResponseMessage> PostAsync(string requestUri, Stream contentStream)
    {
        return PostAsync(requestUri, new StreamContent(contentStream));
    }
}
