/*
 * Attaches the user's access token for the "Athena" scope to outgoing HTTP requests whose address
 * starts with one of a fixed list of base URLs. Requests to any other address are sent without a
 * token.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace Jaldalia.Business.Global.Client;

public class AthenaAuthorizationMessageHandler : AuthorizationMessageHandler
{
	// Creates our custom authentication handler for the API calls.
	public AthenaAuthorizationMessageHandler(IAccessTokenProvider provider, NavigationManager navigationManager)
		: base(provider, navigationManager)
	{
		// A new host must be added to this list before its requests carry a token. The local host
		// is listed for both http and https because the prefix match includes the scheme.
		ConfigureHandler(
			authorizedUrls: [
				"http://athena.localhost/",
				"https://athena.localhost/",
				"https://athenadev.portal.example/",
				"https://dev-athena.portal.example/",
				"https://athenaqa.portal.example/",
				"https://athenademo.portal.example/",
				"https://tenant-athenadev.portal.example/",
				"https://tenant-athenaqa.portal.example/",
				"https://tenant-athenademo.portal.example/",
				"https://athena.portal.example/",
				"https://tenant-athena.portal.example/"
			],
			scopes: ["Athena"]
		);
	}
}
