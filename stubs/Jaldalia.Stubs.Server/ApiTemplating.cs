// Stands in for the Templating service: letter, e-mail, manual-letter and form-letter templates from seed.services.json filled with the fields sent, document stamping and conversion to PDF.
using System.Net;
using static Jaldalia.Stubs.Server.BackEndServices;

namespace Jaldalia.Stubs.Server;

/// <summary>
/// Each render looks up its template by id in the seed data, fills it through Fill, which gathers
/// the names of fields that were not sent, and refuses with 400 over those names unless IsPreview
/// is set; otherwise it answers an envelope holding a file name and a PDF built by ServicesPdf.
/// Manual letters take each of their eight parts from the request, then from the saved letter, then
/// from its template, which ManualLetter and Part read by property name. Stamping checks each field
/// and choice against the seed carrier document, then draws on the repository's stored PDF only
/// when ServicesPdf.Pages can read it. A stamping InvalidDataException becomes a 422.
/// </summary>
public static class ApiTemplating
{
    public static void MapTemplatingApi(this IEndpointRouteBuilder app, string prefix)
    {
        var g = app.MapGroup(prefix);

        // Letters: a cover letter inside a layout's header and footer.
        g.MapPost("/Letter/RenderTemplate", async (HttpRequest req, ServicesStore s) =>
        {
            if (await FormAsync(req) is not { } form) return Envelope(415, "A multipart form is expected.");
            if (s.Seed.CoverLetters.Find(c => c.Id == form.IntField("LifeWaiverCoverLetterId")) is not { } cover)
                return Envelope(404, $"No cover letter '{form.Field("LifeWaiverCoverLetterId")}'.");
            var layoutId = form.IntField("LifeWaiverLetterLayoutId");
            var layout = s.Seed.LetterLayouts.Find(l => l.Id == layoutId);
            if (layoutId is not null && layout is null) return Envelope(404, $"No letter layout {layoutId}.");

            var preview = form.BoolField("IsPreview");
            var fields = form.TemplateFields();
            var missing = new List<string>();
            var title = Fill(cover.Title ?? cover.Name, fields, missing);
            string[] paragraphs = [Fill(layout?.Header, fields, missing), Fill(cover.Body, fields, missing), Fill(layout?.Footer, fields, missing)];
            if (missing.Count > 0 && !preview) return Envelope(400, MissingFields(missing));
            return Envelope(200, $"{(preview ? "Preview-" : "")}CoverLetter-{cover.Id}{(layout is null ? "" : $"-Layout-{layout.Id}")}.pdf",
                ServicesPdf.Text(title, paragraphs.Where(p => p.Length > 0), preview));
        });

        g.MapGet("/Letter/GetTemplateFields", (int? lifeWaiverCoverLetterId, int? lifeWaiverLetterLayoutId, ServicesStore s) =>
        {
            if (s.Seed.CoverLetters.Find(c => c.Id == lifeWaiverCoverLetterId) is not { } cover)
                return Text(404, $"No cover letter {lifeWaiverCoverLetterId}.");
            var layout = s.Seed.LetterLayouts.Find(l => l.Id == lifeWaiverLetterLayoutId);
            if (lifeWaiverLetterLayoutId is > 0 && layout is null) return Text(404, $"No letter layout {lifeWaiverLetterLayoutId}.");
            return Results.Ok(Tags(layout?.Header, cover.Title, cover.Body, layout?.Footer));
        });

        // E-mails: the rendered HTML is the body; the values are HTML-encoded.
        g.MapPost("/Email/RenderTemplate", async (HttpRequest req, ServicesStore s) =>
        {
            if (await FormAsync(req) is not { } form) return Text(415, "A multipart form is expected.");
            if (s.Seed.EmailTemplates.Find(t => t.Id == form.IntField("TemplateId")) is not { } template)
                return Text(404, $"No e-mail template '{form.Field("TemplateId")}'.");
            var missing = new List<string>();
            var html = Fill(template.Html, form.TemplateFields(), missing, WebUtility.HtmlEncode);
            return missing.Count > 0 ? Text(400, MissingFields(missing)) : Results.Content(html, "text/html; charset=utf-8");
        });

        g.MapGet("/Email/GetTemplateFields", (int? templateId, ServicesStore s) =>
            s.Seed.EmailTemplates.Find(t => t.Id == templateId) is { } template
                ? Results.Ok(Tags(template.Html))
                : Text(404, $"No e-mail template {templateId}."));

        // The template whose carrier entry matches the most of the values given; an entry's null matches any value.
        g.MapGet("/Email/GetTemplateByCarrier", (HttpRequest req, ServicesStore s) =>
        {
            int? Int(string name) => int.TryParse(req.Query[name].ToString(), out var v) ? v : null;
            int? agency = Int("InsuranceAgencyId"), product = Int("CarrierProductId"), entity = Int("LegalEntityId");
            var lookup = req.Query["Lookup"].ToString().Trim();
            var best = s.Seed.EmailTemplates
                .SelectMany(t => t.Carriers.Select(c => (Template: t, Carrier: c)))
                .Where(x => (x.Carrier.InsuranceAgencyId is null || x.Carrier.InsuranceAgencyId == agency)
                            && (x.Carrier.CarrierProductId is null || x.Carrier.CarrierProductId == product)
                            && (x.Carrier.LegalEntityId is null || x.Carrier.LegalEntityId == entity)
                            && (x.Carrier.Lookup is null || x.Carrier.Lookup.Equals(lookup, StringComparison.OrdinalIgnoreCase)))
                .OrderByDescending(x => new object?[] { x.Carrier.InsuranceAgencyId, x.Carrier.CarrierProductId, x.Carrier.LegalEntityId, x.Carrier.Lookup }.Count(v => v is not null))
                .Select(x => x.Template)
                .FirstOrDefault();
            return best is null
                ? Text(404, $"No e-mail template for agency {agency?.ToString() ?? "none"}, carrier product {product?.ToString() ?? "none"}, lookup '{lookup}', legal entity {entity?.ToString() ?? "none"}.")
                : Text(200, best.Id.ToString());
        });

        // Manual letters: the request's parts, else the saved letter's, else its template's.
        g.MapPost("/ManualLetter/ConvertToPdf", async (HttpRequest req) =>
        {
            if (await FormAsync(req) is not { } form) return Envelope(415, "A multipart form is expected.");
            var (title, text) = ServicesPdf.HtmlToText(form.Field("HtmlContent") ?? "");
            if (text.Length == 0) return Envelope(400, "HtmlContent has no text.");
            return Envelope(200, $"{(title.Length == 0 ? "Letter" : title)}.pdf", ServicesPdf.Text(title.Length == 0 ? "Letter" : title, [text]));
        });

        g.MapPost("/ManualLetter/RenderTemplate", async (HttpRequest req, ServicesStore s) =>
        {
            if (Caller(req) is null) return Envelope(400, NoCaller);
            if (await FormAsync(req) is not { } form) return Envelope(415, "A multipart form is expected.");
            if (ManualLetter(s, form.IntField("LifeWaiverLetterId"), form.IntField("LifeWaiverLetterTemplateId"), out var letter) is { } error)
                return Envelope(404, error);
            var parts = new[] { "SenderAddress", "InsideAddress", "Reference", "Salutation", "BodyTop", "Miscellaneous", "BodyBottom", "Closing" }
                .Select(p => form.Field(p == "Miscellaneous" ? "MiscellaneousOverride" : p) is { Length: > 0 } sent ? sent : Part(letter, p));
            var preview = form.BoolField("IsPreview");
            var fields = form.TemplateFields();
            var missing = new List<string>();
            var paragraphs = parts.Select(p => Fill(p, fields, missing)).Where(p => p.Length > 0).ToList();
            if (missing.Count > 0 && !preview) return Envelope(400, MissingFields(missing));
            return Envelope(200, $"{(preview ? "Preview-" : "")}ManualLetter-{letter.Id}.pdf", ServicesPdf.Text(letter.Name, paragraphs, preview));
        });

        g.MapGet("/ManualLetter/GetTemplateFields", (HttpRequest req, int? lifeWaiverLetterId, int? lifeWaiverLetterTemplateId, string? miscellaneousOverride, ServicesStore s) =>
        {
            if (Caller(req) is null) return Text(400, NoCaller);
            if (lifeWaiverLetterId is null && lifeWaiverLetterTemplateId is null)
                return miscellaneousOverride is null ? Text(400, "A letter, a template or a miscellaneous text is required.") : Results.Ok(Tags(miscellaneousOverride));
            if (ManualLetter(s, lifeWaiverLetterId, lifeWaiverLetterTemplateId, out var letter) is { } error) return Text(404, error);
            return Results.Ok(Tags(letter.SenderAddress, letter.InsideAddress, letter.Reference, letter.Salutation, letter.BodyTop,
                string.IsNullOrEmpty(miscellaneousOverride) ? letter.Miscellaneous : miscellaneousOverride, letter.BodyBottom, letter.Closing));
        });

        // Form letters: a body, then its sections in order; a section that is not required goes in only when one of its fields is given.
        g.MapGet("/FormLetter/GetTemplateFields", (int? formLetterId, ServicesStore s) =>
        {
            if (s.Seed.FormLetters.Find(f => f.Id == formLetterId) is not { } letter) return Text(404, $"No form letter {formLetterId}.");
            object Tag(string tag) => new
            {
                Tag = tag,
                Values = letter.Choices.TryGetValue(tag, out var values) ? values : [],
                Children = new Dictionary<string, object[]>(),
            };
            return Results.Ok(new
            {
                RootFields = Tags(letter.Body).Select(Tag),
                Sections = letter.Sections.OrderBy(x => x.SortOrder).Select(x => new { x.Id, x.Label, x.SortOrder, x.Required, Fields = Tags(x.Body).Select(Tag) }),
            });
        });

        g.MapPost("/FormLetter/RenderTemplate", async (HttpRequest req, ServicesStore s) =>
        {
            if (await FormAsync(req) is not { } form) return Envelope(415, "A multipart form is expected.");
            if (s.Seed.FormLetters.Find(f => f.Id == form.IntField("FormLetterId")) is not { } letter)
                return Envelope(404, $"No form letter '{form.Field("FormLetterId")}'.");
            var layoutId = form.IntField("LifeWaiverLetterLayoutId");
            var layout = s.Seed.LetterLayouts.Find(l => l.Id == layoutId);
            if (layoutId is not null && layout is null) return Envelope(404, $"No letter layout {layoutId}.");

            var preview = form.BoolField("IsPreview");
            var fields = form.TemplateFields();
            foreach (var (tag, values) in letter.Choices)
                if (fields.TryGetValue(tag, out var value) && !values.Contains(value, StringComparer.OrdinalIgnoreCase))
                    return Envelope(400, $"{tag} must be one of: {string.Join(", ", values)}.");
            var missing = new List<string>();
            var paragraphs = new List<string> { Fill(layout?.Header, fields, missing), Fill(letter.Body, fields, missing) };
            paragraphs.AddRange(letter.Sections.OrderBy(x => x.SortOrder)
                .Where(x => x.Required || Tags(x.Body) is var tags && (tags.Count == 0 || tags.Any(fields.ContainsKey)))
                .Select(x => Fill(x.Body, fields, missing)));
            paragraphs.Add(Fill(layout?.Footer, fields, missing));
            if (missing.Count > 0 && !preview) return Envelope(400, MissingFields(missing));
            var misc = string.IsNullOrWhiteSpace(form.Field("Misc")) ? "" : "-" + string.Concat(form.Field("Misc")!.Where(char.IsLetterOrDigit));
            return Envelope(200, preview ? $"Preview-FormLetter-{letter.Id}{misc}.pdf" : $"FormLetter-{letter.Id}.pdf",
                ServicesPdf.Text(letter.Name, paragraphs.Where(p => p.Length > 0), preview));
        });

        // Stamping: the carrier document (the repository's CustomCarrierDocuments file of that id, else a blank form of its fields) with values written on it.
        g.MapPost("/Document/Stamp", async (HttpRequest req, ServicesStore s) =>
        {
            if (await FormAsync(req) is not { } form) return Envelope(415, "A multipart form is expected.");
            var keyId = form.IntField("documentKeyId") ?? 0;
            var key = s.Seed.DocumentKeys.Find(k => k.Id == keyId);
            if (keyId != 0 && key is null) return Envelope(404, $"No document key {keyId}.");
            var documentId = form.IntField("customCarrierDocumentId");
            if (key is not null && key.CustomCarrierDocumentId != documentId)
                return Envelope(400, $"Document key {keyId} belongs to carrier document {key.CustomCarrierDocumentId}, not {documentId}.");
            var values = (key?.Values ?? []).Select(v => (FieldId: v.Key, CriteriaId: (int?)null, v.Value));
            return Stamp(s, documentId, values, form.BoolField("drawGrid"));
        });

        g.MapPost("/Document/StampCustomCarrierDocument", async (HttpRequest req, ServicesStore s) =>
        {
            if (await FormAsync(req) is not { } form) return Envelope(415, "A multipart form is expected.");
            var values = new List<(int FieldId, int? CriteriaId, string Value)>();
            for (var i = 0; form.Field($"stampingData[{i}].FieldId") is { } fieldId; i++)
            {
                if (!int.TryParse(fieldId, out var id)) return Envelope(400, $"stampingData[{i}].FieldId is not a number.");
                values.Add((id, form.IntField($"stampingData[{i}].CriteriaId"), form.Field($"stampingData[{i}].Value") ?? ""));
            }
            return Stamp(s, form.IntField("customCarrierDocumentId"), values, false);
        });

        // Conversion: a PDF comes back checked, an image on a page, text and HTML as text pages.
        g.MapPost("/Convert/ToPdf", async (HttpRequest req) =>
        {
            if (await FormAsync(req) is not { } form) return Envelope(415, "A multipart form is expected.");
            var files = await form.FilesAsync("files");
            if (files.Count != 1) return Envelope(400, $"One file is converted at a time; {files.Count} were sent.");
            var (name, _, content) = files[0];
            var stem = Path.GetFileNameWithoutExtension(name);
            var extension = Path.GetExtension(name).ToLowerInvariant();
            var text = () => System.Text.Encoding.UTF8.GetString(content);
            var pdf = extension switch
            {
                ".pdf" => ServicesPdf.Pages(content) is null ? null : content,
                ".png" or ".jpg" or ".jpeg" or ".bmp" or ".gif" or ".tif" or ".tiff" => ServicesPdf.Image(stem, content),
                ".txt" or ".csv" or ".log" or ".json" or ".xml" or ".md" => ServicesPdf.Text(stem, [text()]),
                ".htm" or ".html" => ServicesPdf.HtmlToText(text()) is var (title, body) ? ServicesPdf.Text(title.Length == 0 ? stem : title, [body]) : null,
                _ => null,
            };
            return pdf is null
                ? Envelope(415, $"'{name}' cannot be converted to PDF.")
                : Envelope(200, $"{stem}.pdf", pdf);
        });
    }

    /// <summary>A saved letter (with its template's parts where it has none), or a template alone; the error when either id is unknown.</summary>
    private static string? ManualLetter(ServicesStore s, int? letterId, int? templateId, out ManualLetterText letter)
    {
        letter = new ManualLetterText();
        var saved = letterId is > 0 ? s.Seed.ManualLetters.Find(l => l.Id == letterId) : null;
        if (letterId is > 0 && saved is null) return $"No manual letter {letterId}.";
        templateId = templateId is > 0 ? templateId : saved?.TemplateId;
        var template = templateId is > 0 ? s.Seed.ManualLetterTemplates.Find(t => t.Id == templateId) : null;
        if (templateId is > 0 && template is null) return $"No manual letter template {templateId}.";
        if (saved is null && template is null) return "A letter or a template is required.";
        letter = new ManualLetterText
        {
            Id = saved?.Id ?? template!.Id,
            Name = saved?.Name is { Length: > 0 } n ? n : template!.Name,
        };
        foreach (var p in new[] { "SenderAddress", "InsideAddress", "Reference", "Salutation", "BodyTop", "Miscellaneous", "BodyBottom", "Closing" })
            typeof(ManualLetterText).GetProperty(p)!.SetValue(letter, Part(saved, p) ?? Part(template, p));
        return null;
    }

    private static string? Part(ManualLetterText? letter, string part) =>
        letter is null ? null : typeof(ManualLetterText).GetProperty(part)!.GetValue(letter) as string is { Length: > 0 } text ? text : null;

    private static IResult Stamp(ServicesStore s, int? documentId, IEnumerable<(int FieldId, int? CriteriaId, string Value)> values, bool drawGrid)
    {
        if (s.Seed.CarrierDocuments.Find(d => d.Id == documentId) is not { } document) return Envelope(404, $"No carrier document {documentId}.");
        var stamps = new List<(DocumentField, DocumentCriteria?, string)>();
        foreach (var (fieldId, criteriaId, value) in values)
        {
            if (document.Fields.Find(f => f.FieldId == fieldId) is not { } field) return Envelope(400, $"Carrier document {document.Id} has no field {fieldId}.");
            // A field with choices is ticked by its criteria id, or by a value naming one of its choices.
            var criteria = field.Criteria.Find(c => c.CriteriaId == criteriaId)
                ?? (criteriaId is null ? field.Criteria.Find(c => c.Label.Equals(value.Trim(), StringComparison.OrdinalIgnoreCase)) : null);
            if (field.Criteria.Count > 0 && criteria is null) return Envelope(400, $"Field {fieldId} has no choice '{criteriaId?.ToString() ?? value}'.");
            stamps.Add((field, criteria, value));
        }
        var stored = ApiRepository.Find(s, "CustomCarrierDocuments", document.Id.ToString());
        var basePdf = stored is not null && ServicesPdf.Pages(stored.Content) is not null ? stored.Content : null;
        try
        {
            return Envelope(200, $"{document.Name}.pdf", ServicesPdf.Stamp(document, basePdf, stamps, drawGrid));
        }
        catch (InvalidDataException e)
        {
            return Envelope(422, e.Message);
        }
    }
}
