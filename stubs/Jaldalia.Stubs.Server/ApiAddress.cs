// Stands in for the address lookup of the Zeus API: searching the store's address list, one address by its id, and the countries and states.
namespace Jaldalia.Stubs.Server;

public static class ApiAddress
{
    /// <summary>At most this many addresses answer a search.</summary>
    public const int MaxResults = 10;

    public static void MapAddressApi(this IEndpointRouteBuilder app)
    {
        // The country and state lists of the address inputs.
        app.MapGet("/Geography/Countries", (Store s) => { lock (s.Gate) return Results.Ok(s.Countries.ToList()); });
        app.MapGet("/Geography/StateProvinces", (Store s) => { lock (s.Gate) return Results.Ok(s.StateProvinces.ToList()); });

        // The portal's two address components swap the search and detail routes, so both serve both.
        foreach (var prefix in new[] { "/Address", "/DynamicForm/Address" })
        {
            app.MapGet(prefix, (string? qryAddress, Store s) => Results.Ok(Search(s, qryAddress)));
            app.MapGet(prefix + "/{id}", (string id, Store s) =>
            {
                lock (s.Gate)
                    return s.Addresses.FirstOrDefault(a => string.Equals(a.Id, id, StringComparison.OrdinalIgnoreCase)) is { } a
                        ? Results.Ok(a)
                        : Results.NotFound();
            });
        }
    }

    /// <summary>The addresses whose preview holds every word of the query, in any case; none for a query under 3 characters.</summary>
    public static List<StoredAddress> Search(Store s, string? query)
    {
        var words = (query ?? "").Split([' ', ',', '\t'], StringSplitOptions.RemoveEmptyEntries);
        if (string.Concat(words).Length < 3) return [];
        lock (s.Gate)
            return s.Addresses
                .Where(a => words.All(w => a.AddressPreview.Contains(w, StringComparison.OrdinalIgnoreCase)))
                .OrderBy(a => a.AddressPreview, StringComparer.OrdinalIgnoreCase)
                .Take(MaxResults)
                .ToList();
    }
}
