// Stands in for the portal back-end's region payment endpoint: the payments of the signed-in claimant's claims.
using System.Globalization;
using HashidsNet;
using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Stubs.Server;

public static class ApiPayments
{
    public static void MapPaymentsApi(this IEndpointRouteBuilder app)
    {
        app.DocumentStore();

        // The key is Hashids.EncodeHex of the claim id's decimal digits (the RegionKey); only the claim region (2) is served.
        app.MapGet("/Region/{regionId:int}/Key/{key}/Payments", (HttpContext ctx, int regionId, string key, Store s, IHashids h) =>
        {
            var me = ctx.Account().LoginAccountId;
            var regionKey = DecodeHex(h, key);
            if (regionId != BusinessRegion.ClaimantCarrierProduct.Value || regionKey.Length == 0) return Results.NotFound();
            lock (s.Gate)
                return !s.Claims.Any(c => c.LoginAccountId == me && c.Id.ToString(CultureInfo.InvariantCulture) == regionKey)
                    ? Results.NotFound()
                    : Results.Ok(s.RegionPayments.Where(p => p.RegionId == regionId && p.RegionKey == regionKey)
                        .OrderByDescending(p => p.PaymentDate).ThenByDescending(p => p.PaymentId).ToList());
        }).RequireAccount();
    }

    private static string DecodeHex(IHashids h, string key)
    {
        try { return h.DecodeHex(key); }
        catch (Exception) { return ""; }
    }
}
