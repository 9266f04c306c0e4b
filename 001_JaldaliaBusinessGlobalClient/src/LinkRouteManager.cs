/*
 * Navigates to the link router page, awaiting the shared Hashids instance to encode the route key
 * into the URL.
 */
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Models;

namespace Jaldalia.Business.Global.Client;

public class LinkRouteManager(NavigationManager navigationManager, Task<IHashids> hashIdsTask)
{
	public async Task NavigateToAsync(ILinkRoute route)
	{
		var hashids = await hashIdsTask;
		navigationManager.NavigateTo($"/LinkRouter/{route.RouteId}/{hashids.Encode(route.RouteKey)}");
	}
}
