/*
 * Reads the login account id from the principal's "sub" claim, matching the type
 * case-insensitively; returns null when no such claim exists.
 */
using System.Security.Claims;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client;

public static class AuthenticationStateHelper
{
	public static int? GetLoginAccountId(this ClaimsPrincipal claimsPrincipal)
	{
		var claim = claimsPrincipal.Claims
			.FirstOrDefault(f => "sub".Equals(f.Type, StringComparison.OrdinalIgnoreCase));

		return claim?.Value.ToNullableInt();
	}
}
