// Stands in for the Configuration service: connection strings and configuration values answered from the server's BackEndServices:Configuration settings.
using static Jaldalia.Stubs.Server.BackEndServices;

namespace Jaldalia.Stubs.Server;

public static class ApiConfiguration
{
    public static void MapConfigurationApi(this IEndpointRouteBuilder app, string prefix)
    {
        var g = app.MapGroup(prefix);
        g.MapGet("/ConnectionString", (HttpRequest req, string? key, int? applicationId, IConfiguration cfg) =>
            Answer(req, cfg.GetSection("BackEndServices:Configuration:ConnectionStrings"), "connection string", key, applicationId));
        g.MapGet("/Configuration", (HttpRequest req, string? key, int? applicationId, IConfiguration cfg) =>
            Answer(req, cfg.GetSection("BackEndServices:Configuration:Values"), "configuration value", key, applicationId));
    }

    /// <summary>
    /// The setting {applicationId}:{key} of the section when the application has its own, else {key};
    /// a key may name a nested setting with ':' (Smtp:Host).
    /// </summary>
    private static IResult Answer(HttpRequest req, IConfigurationSection section, string what, string? key, int? applicationId)
    {
        if (Caller(req) is null) return Text(400, NoCaller);
        if (string.IsNullOrWhiteSpace(key)) return Text(400, "key is required.");
        if (applicationId is null) return Text(400, "applicationId is required.");
        var value = section[$"{applicationId}:{key.Trim()}"] ?? section[key.Trim()];
        return value is null
            ? Text(404, $"No {what} '{key}' for application {applicationId}.")
            : Text(200, value);
    }
}
