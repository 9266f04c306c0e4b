/*
 * Builds the signed-in user's principal and expands a role property that holds a JSON array into
 * one role claim per entry, so role checks see each role separately. The user is returned
 * unchanged when unauthenticated, when the account has no role property, when that property is not
 * an array, or when no existing role claim can be removed.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication.Internal;
using System.Text.Json;

namespace Jaldalia.Business.Global.Client;

public class RolesClaimsPrincipalFactory(
	IAccessTokenProviderAccessor accessor)
	: AccountClaimsPrincipalFactory<RemoteUserAccount>(accessor)
{
	public override async ValueTask<ClaimsPrincipal> CreateUserAsync(
		RemoteUserAccount account,
		RemoteAuthenticationUserOptions options)
	{
		var user = await base.CreateUserAsync(account, options);

		var userIdentity = (ClaimsIdentity)user.Identity;

		if (!userIdentity.IsAuthenticated)
		{
			return user;
		}

		var claims = account.AdditionalProperties;

		if (!claims.TryGetValue(userIdentity.RoleClaimType, out var claim))
		{
			return user;
		}

		if (claim is not JsonElement roles || roles.ValueKind != JsonValueKind.Array)
		{
			return user;
		}

		// Drops the combined role claim first. For example, ["Admin","Agent"] then becomes two
		// role claims, "Admin" and "Agent".
		var removed = userIdentity.TryRemoveClaim(userIdentity.Claims.FirstOrDefault(c => c.Type == userIdentity.RoleClaimType));

		if (!removed)
		{
			return user;
		}

		foreach (var item in roles.EnumerateArray())
		{
			userIdentity.AddClaim(new Claim(userIdentity.RoleClaimType, item.GetString()));
		}

		return user;
	}
}
