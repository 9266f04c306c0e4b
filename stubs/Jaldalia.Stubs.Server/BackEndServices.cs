// Stands in for the hosts of the four back-end services (Delivery, Templating, Repository, Configuration): their registration, their addresses and what their endpoints share.
using System.Text.RegularExpressions;

namespace Jaldalia.Stubs.Server;

public static class BackEndServices
{
    /// <summary>The services' base addresses are this prefix plus delivery/, templating/, repository/ and configuration/.</summary>
    public const string Prefix = "/services";

    public static IServiceCollection AddBackEndServices(this IServiceCollection services) =>
        services.AddSingleton(sp => ServicesStore.Load(
            sp.GetRequiredService<IConfiguration>(), sp.GetRequiredService<IWebHostEnvironment>().ContentRootPath));

    public static void MapBackEndServices(this IEndpointRouteBuilder app)
    {
        app.MapDeliveryApi($"{Prefix}/delivery");
        app.MapTemplatingApi($"{Prefix}/templating");
        app.MapRepositoryApi($"{Prefix}/repository");
        app.MapConfigurationApi($"{Prefix}/configuration");
        // Any other address under the prefix is an unknown endpoint, not a page of the portal.
        app.MapFallback($"{Prefix}/{{**rest}}", (HttpRequest req) =>
            Text(StatusCodes.Status404NotFound, $"No service endpoint {req.Method} {req.Path}."));
    }

    /// <summary>A plain-text answer: the services' callers keep the body as the response's Message.</summary>
    public static IResult Text(int status, string message) =>
        Results.Text(message, "text/plain; charset=utf-8", statusCode: status);

    /// <summary>The ServiceResponse&lt;byte[]&gt; envelope the templating callers read (Data as base64).</summary>
    public static IResult Envelope(int status, string message, byte[]? data = null) =>
        Results.Json(new { Successful = status < 300, Message = message, Data = data }, statusCode: status);

    /// <summary>The InsuranceAgencyId and LoginAccountId headers that identify the caller; null when either is missing or not a number.</summary>
    public static (int Agency, int Login)? Caller(HttpRequest req) =>
        int.TryParse(req.Headers["InsuranceAgencyId"].ToString(), out var agency)
        && int.TryParse(req.Headers["LoginAccountId"].ToString(), out var login)
            ? (agency, login)
            : null;

    public const string NoCaller = "The InsuranceAgencyId and LoginAccountId headers are required.";

    /// <summary>The request's multipart form, or null when the body is not a form.</summary>
    public static async Task<IFormCollection?> FormAsync(HttpRequest req) =>
        req.HasFormContentType ? await req.ReadFormAsync() : null;

    public static string? Field(this IFormCollection form, string name) =>
        form.TryGetValue(name, out var v) ? v.ToString() : null;

    public static int? IntField(this IFormCollection form, string name) =>
        int.TryParse(form.Field(name), out var v) ? v : null;

    public static bool BoolField(this IFormCollection form, string name) =>
        bool.TryParse(form.Field(name), out var v) && v;

    /// <summary>Every file of the form under the given part name, read whole.</summary>
    public static async Task<List<(string Name, string? ContentType, byte[] Content)>> FilesAsync(this IFormCollection form, string name)
    {
        var files = new List<(string, string?, byte[])>();
        foreach (var file in form.Files.GetFiles(name))
        {
            using var buffer = new MemoryStream();
            await file.CopyToAsync(buffer);
            files.Add((file.FileName, string.IsNullOrEmpty(file.ContentType) ? null : file.ContentType, buffer.ToArray()));
        }
        return files;
    }

    /// <summary>
    /// The TemplateFields[i].FieldKey / .FieldValue pairs, by key without case; a key may be sent
    /// bare (FirstName) or as its tag ({{FirstName}}).
    /// </summary>
    public static Dictionary<string, string> TemplateFields(this IFormCollection form)
    {
        var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (var i = 0; form.Field($"TemplateFields[{i}].FieldKey") is { } key; i++)
            fields[key.Trim().TrimStart('{').TrimEnd('}').Trim()] = form.Field($"TemplateFields[{i}].FieldValue") ?? "";
        return fields;
    }

    private static readonly Regex Tag = new(@"\{\{\s*([A-Za-z0-9_.\-\[\]]+)\s*\}\}");

    /// <summary>The tags of the texts, each once, in the order they first appear.</summary>
    public static List<string> Tags(params string?[] texts) =>
        texts.Where(t => t is not null).SelectMany(t => Tag.Matches(t!).Select(m => m.Groups[1].Value))
            .Distinct(StringComparer.OrdinalIgnoreCase).ToList();

    /// <summary>
    /// Replaces each tag with its field's value (through <paramref name="encode"/>, when given). A tag
    /// with no field is added to <paramref name="missing"/> and shown as [Tag], which only a preview keeps.
    /// </summary>
    public static string Fill(string? text, IReadOnlyDictionary<string, string> fields, ICollection<string> missing, Func<string, string>? encode = null) =>
        text is null ? "" : Tag.Replace(text, m =>
        {
            if (fields.TryGetValue(m.Groups[1].Value, out var value)) return encode is null ? value : encode(value);
            if (!missing.Contains(m.Groups[1].Value)) missing.Add(m.Groups[1].Value);
            return $"[{m.Groups[1].Value}]";
        });

    public static string MissingFields(IEnumerable<string> missing) => $"Missing template fields: {string.Join(", ", missing)}.";
}
