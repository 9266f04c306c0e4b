// Stands in for the DynamicForm endpoints of the Zeus API the portal calls at run time: load a form, check a field, look up a field's values, submit.
using System.Globalization;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Document;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Jaldalia.Business.Models.ComponentModels;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Stubs.Server;

public static class ApiDynamicForms
{
    private const string PngDataUrl = "data:image/png;base64,";

    public static void MapDynamicFormApi(this IEndpointRouteBuilder app)
    {
        // Ids come raw; an empty value is no value. A claim id needs its owner signed in, and fills the fields that name
        // claim properties; a document key brings back the account's last submission of the form for that key.
        app.MapGet("/DynamicForm", (HttpContext ctx, string? dynamicFormId, string? claimantCarrierProductId, string? documentKeyId, Store s) =>
        {
            if (!TryId(dynamicFormId, out var formId) || !TryId(claimantCarrierProductId, out var claimId) || !TryId(documentKeyId, out var keyId) || formId is null)
                return Results.BadRequest();
            var account = ctx.CurrentAccount();
            if (claimId is not null && account is null) return Unauthorized(ctx);
            lock (s.Gate)
            {
                if (s.Forms.FirstOrDefault(f => f.Id == formId) is not { } form) return Results.NotFound();
                ClaimantCarrierProduct? claim = null;
                if (claimId is not null && (claim = s.Claims.FirstOrDefault(c => c.Id == claimId && c.LoginAccountId == account!.LoginAccountId)) is null)
                    return Results.NotFound();
                var earlier = keyId is null || account is null ? null : s.DynamicDocuments.LastOrDefault(d =>
                    d.DynamicFormId == form.Id && d.DocumentKeyId == keyId && d.LoginAccountId == account.LoginAccountId);
                var composed = DynamicForms.Compose(form, s, claim, earlier);
                composed.DocumentKeyId = keyId;
                composed.CarrierProductName = s.CarrierProducts.FirstOrDefault(p => p.CarrierProductId == composed.CarrierProductId)?.CarrierProductName;
                composed.InsuranceAgencyName = s.Agency.InsuranceAgency;
                return Results.Ok(composed);
            }
        });

        // The field as the portal holds it (its value, its state after state modifiers, its rules); 200 whatever the outcome.
        app.MapPost("/DynamicForm/ValidateField", (DynamicFormField field) =>
        {
            try { return Results.Ok(DynamicForms.Validate(field)); }
            catch (ArgumentException e) { return Results.BadRequest(new ApiResponse { Successful = false, Message = e.Message }); }
        });

        // The field's options, filtered by q (label or value, any case); all of them for an empty q.
        app.MapGet("/DynamicForm/{dynamicFormId:int}/Field/{fieldId:int}", (int dynamicFormId, int fieldId, string? q, Store s) =>
        {
            lock (s.Gate)
            {
                if (s.Forms.FirstOrDefault(f => f.Id == dynamicFormId) is not { } form
                    || DynamicForms.Compose(form, s).AllFields.FirstOrDefault(f => f.DynamicFormFieldId == fieldId) is not { } field)
                    return Results.NotFound();
                var term = q?.Trim() ?? "";
                return Results.Ok(DynamicForms.Options(field)
                    .Select(v => new FieldLabelValue { Label = v.Label ?? v.Value ?? "", Value = v.Value ?? "" })
                    .Where(v => v.Label.Contains(term, StringComparison.OrdinalIgnoreCase) || v.Value.Contains(term, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(v => v.Label)
                    .ToList());
            }
        });

        // Checks the values against the stored form (state modifiers worked out from the values themselves), keeps the
        // document with its pages, files a claim for a claim-filing form, and returns the claim document it was requested
        // as (DocumentKeyId, with the form's DynamicFormId on one of the account's claims), the pages as its PDF. Rule
        // breaks answer 200 with Successful false and the reasons, which the portal shows; the portal shows only a generic
        // text for other statuses.
        app.MapPost("/DynamicForm/SubmitDynamicForm", (HttpContext ctx, DynamicDocument doc, Store s) =>
        {
            var account = ctx.CurrentAccount();
            if (doc.PngFile?.FirstOrDefault(p => !IsPng(p)) is not null)
                return Results.BadRequest(new ApiResponse { Successful = false, Message = "Each captured page must be a PNG data URL." });
            lock (s.Gate)
            {
                if (s.Forms.FirstOrDefault(f => f.Id == doc.DynamicFormId) is not { } form) return Results.NotFound();
                if (form.RequiresAccount && account is null) return Unauthorized(ctx);
                if (account is null && string.IsNullOrWhiteSpace(doc.Captcha))
                    return Results.Ok(new ApiResponse { Successful = false, Message = "Please confirm that you are not a robot." });
                var requested = account is null || doc.DocumentKeyId is not { } key ? null : s.ClaimDocuments.FirstOrDefault(d =>
                    d.DocumentKeyId == key && d.DynamicFormId == form.Id && s.FindClaimOf(account.LoginAccountId, d.ClaimId) is not null);
                if (requested is { ReturnedAttachmentId: not null } && !Store.IsOutstanding(requested))
                    return Results.Ok(new ApiResponse { Successful = false, Message = $"{requested.Name} has already been received." });

                var filled = DynamicForms.Compose(form, s);
                var fields = filled.AllFields.ToList();
                foreach (var value in doc.DocumentValues)
                {
                    if (fields.FirstOrDefault(f => f.DynamicFormFieldId == value.DynamicFormFieldId) is not { } field)
                        return Results.BadRequest(new ApiResponse { Successful = false, Message = $"Field {value.DynamicFormFieldId} is not on form {form.Id}." });
                    DynamicForms.Answer(field, value);
                }
                DynamicForms.ApplyStateModifiers(filled);
                // With more than one section, each reason names its section (both the deceased and the reporter have a last name).
                string? Reason(DynamicFormField f) => DynamicForms.Check(f) is not { } error ? null
                    : filled.Sections.Count < 2 ? error : $"{filled.Sections.First(x => x.DynamicFormSectionId == f.DynamicFormSectionId).Label}: {error}";
                var errors = fields.Where(f => f.Visible).Select(Reason).OfType<string>().Distinct().ToList();
                if (errors.Count > 0) return Results.Ok(new ApiResponse { Successful = false, Message = string.Join(" ", errors) });

                var stored = new SubmittedDocument
                {
                    Id = s.NextDocumentId(),
                    DynamicFormId = form.Id,
                    DocumentTypeId = filled.DocumentTypeId,
                    KofaxFormClassificationId = filled.KofaxFormClassificationId,
                    DocumentKeyId = doc.DocumentKeyId,
                    DocumentStatusId = doc.DocumentStatusId,
                    IsActive = true,
                    CreatedDate = doc.CreatedDate == default ? DateTime.Now : doc.CreatedDate,
                    DocumentValues = doc.DocumentValues,
                    PngFile = doc.PngFile ?? [],
                    LoginAccountId = account?.LoginAccountId,
                    ReceivedDate = DateTime.Now,
                };
                stored.ReferenceNumber = $"DF-{stored.ReceivedDate:yyyy}-{stored.Id:D5}";
                var message = $"Thank you. We received your {filled.Name} under reference {stored.ReferenceNumber}.";
                if (form.FilesClaim)
                {
                    if (FileClaim(s, account!, fields) is not { } claim)
                        return Results.Ok(new ApiResponse { Successful = false, Message = "Choose the product the claim is for." });
                    stored.ClaimantCarrierProductId = claim.Id;
                    message = $"Your {claim.ProductTypeName} claim was filed under claim number {claim.ClaimSetProductReferenceNumber}.";
                }
                if (requested is not null)
                {
                    var pages = stored.PngFile.Select(p => Convert.FromBase64String(p[PngDataUrl.Length..])).ToArray();
                    var pdf = ServicesPdf.Image(filled.Name, pages) ?? ServicesPdf.Text(filled.Name, [$"Received under reference {stored.ReferenceNumber}."]);
                    s.ReturnDocument(requested, s.AddAttachment(requested.ClaimId, $"{requested.Name.ToLowerInvariant().Replace(' ', '-')}.pdf", "application/pdf", pdf));
                    message = $"Thank you. We received your {requested.Name} under reference {stored.ReferenceNumber}.";
                }
                s.DynamicDocuments.Add(stored);
                return Results.Ok(new ApiResponse<SubmittedDocument> { Successful = true, Message = message, Result = stored });
            }
        });
    }

    /// <summary>
    /// A new open claim of the account (null without a known product) from a checked claim-filing form, read by the fields' DocumentFieldName: the
    /// carrier product (CarrierProductId) gives the product names, numbers and first coverage; the date of event
    /// (DateOfEvent) and description (Description) go on the claim's claimant record as DateOfDisability and CustomField1.
    /// </summary>
    private static ClaimantCarrierProduct? FileClaim(Store s, LoginAccount account, List<DynamicFormField> fields)
    {
        string? Value(string name) => fields.FirstOrDefault(f => f.DocumentFieldName == name)?.Value?.Trim();
        if (!int.TryParse(Value(DynamicForms.CarrierProductField), CultureInfo.InvariantCulture, out var productId)
            || s.CarrierProducts.FirstOrDefault(p => p.CarrierProductId == productId) is not { } product)
            return null;
        var now = DateTime.Now;
        var id = s.NextClaimId();
        var claimNumber = $"{product.ClaimNumberPrefix}-{now:yyyy}-{id:D5}";
        var setNumber = $"CS-{now:yy}-{id:D4}-{product.ClaimNumberPrefix[..1]}";
        var claimantId = s.Claims.FirstOrDefault(c => c.LoginAccountId == account.LoginAccountId)?.ClaimantId
                         ?? s.Claims.Select(c => c.ClaimantId ?? 0).DefaultIfEmpty(1000).Max() + 1;
        var p = account.Profile;
        var claim = new ClaimantCarrierProduct
        {
            Id = id,
            LoginAccountId = account.LoginAccountId,
            ClaimantId = claimantId,
            Closed = false,
            Enabled = true,
            DateProductAdded = now,
            ClaimantProductStatusId = 1,
            ClaimantProductClaimStatusId = 1,
            ProductClaimStatusChangedDate = now,
            InitialNotification = true,
            CarrierProductId = product.CarrierProductId,
            ProductClaimNumber = claimNumber,
            ProductTypeName = product.ProductTypeName,
            ProductName = product.CarrierProductName,
            ClaimantName = account.FullName,
            // The claim list reads "<product type> Claim for <DeceasedName>"; a claim the claimant files is for themselves.
            DeceasedName = account.FullName,
            StatusId = 1,
            ClaimantCarrierProductStatus = "Open",
            ClaimantCarrierProductStatusId = 1,
            ClaimSetProductReferenceNumber = setNumber,
            Coverages =
            [
                new ClaimCoverage
                {
                    ClaimantCarrierProductId = id, ProductClaimNumber = claimNumber, CoverageName = product.CoverageName,
                    DisplayText = $"{product.CoverageName} ({setNumber}1)", ClaimantCoverageTypeId = product.ClaimantCoverageTypeId,
                    StatusId = 1, Status = "Pending", StatusDisplayName = "Pending Review", ReferenceNumber = $"{setNumber}1", Enabled = true,
                },
            ],
            Claimant = new Claimant
            {
                ClaimantId = claimantId, LoginAccountId = account.LoginAccountId, InsuranceAgencyId = s.Agency.InsuranceAgencyID ?? 0,
                CarrierProductId = product.CarrierProductId, Login = account.Login, FirstName = p.FirstName ?? "", LastName = p.LastName ?? "",
                Address1 = p.Address1, Address2 = p.Address2, Address3 = p.Address3, City = p.City, State = p.State, ZipCode = p.ZipCode,
                Country = p.Country, ClaimID = claimNumber, ClaimDateReceived = now, CreatedDate = now,
                CreatedByLoginAccountId = account.LoginAccountId,
                DateOfDisability = DynamicForms.ParseDate(Value("DateOfEvent")), CustomField1 = Value("Description"),
            },
        };
        s.Claims.Add(claim);
        return claim;
    }

    private static bool TryId(string? raw, out int? id)
    {
        id = null;
        if (string.IsNullOrWhiteSpace(raw) || raw == "null") return true;
        if (!int.TryParse(raw, NumberStyles.None, CultureInfo.InvariantCulture, out var n) || n <= 0) return false;
        id = n;
        return true;
    }

    private static bool IsPng(string? dataUrl)
    {
        if (dataUrl is null || !dataUrl.StartsWith(PngDataUrl, StringComparison.OrdinalIgnoreCase)) return false;
        var base64 = dataUrl[PngDataUrl.Length..];
        var bytes = new byte[base64.Length * 3 / 4 + 3];
        return Convert.TryFromBase64String(base64, bytes, out var n) && n >= 8
               && bytes.AsSpan(0, 8).SequenceEqual(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
    }

    private static IResult Unauthorized(HttpContext ctx)
    {
        ctx.Response.Headers.WWWAuthenticate = "Bearer";
        return Results.Unauthorized();
    }
}
