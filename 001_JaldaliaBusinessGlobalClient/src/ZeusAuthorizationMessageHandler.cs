/*
 * Attaches access tokens to requests sent to the configured "Api" base URL, asking only for the
 * default scopes whose names contain "Zeus". An exception thrown directly by the base send is
 * logged and answered with a 406 Not Acceptable response instead of being rethrown.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Net;

namespace Jaldalia.Business.Global.Client;

public class ZeusAuthorizationMessageHandler : AuthorizationMessageHandler
{
	private readonly ILogger<ZeusAuthorizationMessageHandler> _logger;

	public ZeusAuthorizationMessageHandler(
		ILogger<ZeusAuthorizationMessageHandler> logger,
		IAccessTokenProvider provider,
		IConfiguration configuration,
		NavigationManager navigationManager)
		: base(provider, navigationManager)
	{
		_logger = logger;

		var baseUrl = configuration["Api"];
		// Reads Local:DefaultScopes as a string array and keeps entries containing "Zeus",
		// compared case-sensitively. The null-forgiving operator assumes the section exists.
		var scopes = configuration.GetSection("Local:DefaultScopes").Get<string[]>()!.Where(w => w.Contains("Zeus"));

		ConfigureHandler(authorizedUrls: [baseUrl], scopes: scopes);
	}

	protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
	{
		try
		{
			return base.SendAsync(request, cancellationToken);
		}
		catch (AccessTokenNotAvailableException ex)
		{
			_logger.LogError(ex, "Unable to retrieve token to send request {Endpoint}.", request.RequestUri?.ToString());
		}
		catch (Exception ex)
		{
			_logger.LogError(ex, "Unable to send request to {Endpoint}. Message: {Message} InnerException:{Exception} ", request.RequestUri?.ToString(), ex.Message, ex.InnerException);
		}
		// Reached only after one of the catches, so the caller receives a status-406 response
		// instead of an exception.
		return Task.FromResult(new HttpResponseMessage(HttpStatusCode.NotAcceptable));
	}
}
