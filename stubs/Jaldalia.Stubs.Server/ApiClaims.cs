// Stands in for the Claimant claim endpoints of the Zeus API: the signed-in claimant's claims and their deceased.
using HashidsNet;

namespace Jaldalia.Stubs.Server;

public static class ApiClaims
{
    public static void MapClaimsApi(this IEndpointRouteBuilder app)
    {
        var g = app.MapGroup("/Claimant/Claim").RequireAccount();

        // Every claim of the account, disabled ones included (the client drops rows whose Enabled is not true), each
        // with its pending-documents flag worked out from the claim's documents.
        g.MapGet("/MyClaims", (HttpContext ctx, Store s) =>
        {
            var me = ctx.Account().LoginAccountId;
            lock (s.Gate)
            {
                var mine = s.Claims.Where(c => c.LoginAccountId == me).OrderBy(c => c.Closed).ThenByDescending(c => c.DateProductAdded).ToList();
                mine.ForEach(c => c.HasPendingDocuments = s.HasPendingDocuments(c.Id));
                return Results.Ok(mine);
            }
        });

        g.MapGet("/{hash}/GetDeceased", (HttpContext ctx, string hash, Store s, IHashids h) =>
        {
            var me = ctx.Account().LoginAccountId;
            if (!h.TryDecodeSingle(hash, out var id)) return Results.NotFound();
            lock (s.Gate)
                return s.Claims.FirstOrDefault(c => c.Id == id && c.LoginAccountId == me)?.Deceased is { } person
                    ? Results.Ok(person)
                    : Results.NotFound();
        });
    }
}
