namespace Jaldalia.Business.Models;

/// <summary>
///     LinkIds and LinkKeys must match on the frontend
///     route and referenced database field or view
/// </summary>
public interface ILinkRoute
{
    /// <summary>
    /// Must be one of the LinkRouteIds values.
    /// </summary>
    string RouteId { get; }
    int[] RouteKey { get; }
}

/// <summary>
///     LinkIds and LinkKeys must match on the frontend
///     route and referenced database field or view
/// </summary>
public static class LinkRouteIds
{
    /// <summary>
    /// The values are strings the frontend routes match, so they must not be renumbered.
    /// </summary>
    public const string Home = "0";
    public const string ClaimSet = "1";
    public const string ClaimSetProduct = "2";
    public const string ClaimantCarrierProduct = "3";
}
