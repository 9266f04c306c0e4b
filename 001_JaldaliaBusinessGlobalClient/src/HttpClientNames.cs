/*
 * Names that select the authorized, plain and Athena unauthorized named HTTP clients.
 */
namespace Jaldalia.Business.Global.Client;

public static class HttpClientNames
{
	public static readonly string Authorized = "AuthorizedAPI";
	public static readonly string AthenaUnauthorized = "AthenaWebAPI";
	public static readonly string Unauthorized = "WebAPI";
}
