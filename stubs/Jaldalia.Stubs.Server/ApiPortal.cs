// Stands in for the anonymous parts of the Zeus API the portal reads before and without sign-in: agency, FAQ, snippets, form lookups.
using System.Net;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.ComponentModels.Claimant;

namespace Jaldalia.Stubs.Server;

public static class ApiPortal
{
    /// <summary>The HtmlSnippet lookup whose Html is the agency's privacy statement.</summary>
    public const string PrivacyLookup = "CP_PRIVACY";

    public static void MapPortalApi(this IEndpointRouteBuilder app)
    {
        app.MapGet("/Claimant/Portal/InsuranceAgencyDetails", (Store s) => { lock (s.Gate) return Results.Ok(s.Agency); });

        app.MapGet("/Claimant/Portal/GetFaqs", (Store s) =>
        {
            lock (s.Gate) return Results.Ok(s.Faqs.ToList());
        });

        app.MapGet("/Carrier/HtmlSnippet", (string? lookup, Store s) =>
        {
            lock (s.Gate)
                return s.HtmlSnippets.FirstOrDefault(h => string.Equals(h.LookUp, lookup, StringComparison.OrdinalIgnoreCase)) is { } h
                    ? Results.Ok(h)
                    : Results.NotFound();
        });

        // InsuranceAgencyDetails.PrivacyPolicyStatement links here; the page is the CP_PRIVACY snippet.
        app.MapGet("/Claimant/Portal/PrivacyStatement", (Store s) =>
        {
            string agency, html;
            lock (s.Gate)
            {
                agency = s.Agency.InsuranceAgency;
                html = s.HtmlSnippets.FirstOrDefault(h => h.LookUp == PrivacyLookup)?.Html ?? "<p>No privacy statement has been published.</p>";
            }
            var title = WebUtility.HtmlEncode($"Privacy statement - {agency}");
            return Results.Content($"<!DOCTYPE html><html lang=\"en\"><head><meta charset=\"utf-8\"><title>{title}</title></head>"
                + $"<body style=\"font-family:system-ui,sans-serif;max-width:45rem;margin:2rem auto\">{html}</body></html>", "text/html");
        });

        app.MapGet("/CustomCarrierDocument", (Store s) =>
        {
            lock (s.Gate) return Results.Ok(s.CustomCarrierDocuments.ToList());
        });

        // Both lookups answer the form id as a bare int, 0 when no form matches.
        app.MapGet("/DynamicForm/GetFormByName", (string? formName, string? classificationLabel, Store s) =>
            FindForm(s, f => Same(f.Name, formName), classificationLabel));
        app.MapGet("/DynamicForm/GetFormByType", (string? documentTypeName, string? classificationLabel, Store s) =>
            FindForm(s, f => Same(f.DocumentTypeName, documentTypeName), classificationLabel));
    }

    private static bool Same(string? a, string? b) =>
        !string.IsNullOrWhiteSpace(b) && string.Equals(a?.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

    /// <summary>The first form that matches; a classification label, when given, must match too.</summary>
    private static IResult FindForm(Store s, Func<StoredForm, bool> match, string? classificationLabel)
    {
        var anyLabel = string.IsNullOrWhiteSpace(classificationLabel) || classificationLabel == "null";
        lock (s.Gate)
            return Results.Ok(s.Forms.FirstOrDefault(f => match(f) && (anyLabel || Same(f.ClassificationLabel, classificationLabel)))?.Id ?? 0);
    }
}
