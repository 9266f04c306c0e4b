// Stands in for the portal back-end's document endpoints: a claim's documents and letters, their files, blank forms, uploads and the product's document types.
using HashidsNet;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;
using Jaldalia.Business.Utilities.Helpers;
using Microsoft.Extensions.Options;

namespace Jaldalia.Stubs.Server;

public static class ApiDocuments
{
    /// <summary>The store with the documents seed (setting DocumentsSeed, default seed.documents.json) loaded.</summary>
    internal static Store DocumentStore(this IEndpointRouteBuilder app)
    {
        var store = app.ServiceProvider.GetRequiredService<Store>();
        store.LoadDocuments(app.ServiceProvider.GetRequiredService<IConfiguration>()["DocumentsSeed"] ?? "seed.documents.json",
            app.ServiceProvider.GetRequiredService<IWebHostEnvironment>().ContentRootPath);
        return store;
    }

    public static void MapDocumentsApi(this IEndpointRouteBuilder app)
    {
        app.DocumentStore();
        // The portal's own upload rules: the Security section, read as the portal reads it.
        var settings = app.ServiceProvider.GetRequiredService<IConfiguration>().GetSection(SecurityConfiguration.ConfigurationName)
            .Get<SecurityConfiguration>() ?? new();
        settings.AcceptedExtensions ??= "";
        var security = new SecurityHelper(Options.Create(settings));

        var claim = app.MapGroup("/Claimant/Claim").RequireAccount();

        // Requested (still owed) documents first, oldest request first; then those sent in, newest first.
        claim.MapGet("/{hash}/Documents", (HttpContext ctx, string hash, Store s, IHashids h) =>
            WithClaim(ctx, hash, s, h, c => Results.Ok(s.ClaimDocuments.Where(d => d.ClaimId == c.Id).Select(s.ToRecord)
                .OrderByDescending(r => r.Incomplete == true).ThenByDescending(r => r.DateReturned).ThenBy(r => r.DateRequested)
                .ToList())));

        // Flat items, as the portal reads them; it groups them itself by ClaimantLifeWaiverTaskId.
        claim.MapGet("/{hash}/OutgoingCorrespondence", (HttpContext ctx, string hash, Store s, IHashids h) =>
            WithClaim(ctx, hash, s, h, c => Results.Ok(s.ClaimLetters.Where(l => l.ClaimId == c.Id)
                .OrderByDescending(l => l.DateSent).ThenBy(l => l.ClaimantLifeWaiverTaskId).ThenBy(l => l.AttachmentId)
                .Select(s.ToCorrespondence).ToList())));

        claim.MapPost("/{hash}/DocumentUpload/{documentHash}", async (HttpContext ctx, string hash, string documentHash, Store s, IHashids h) =>
        {
            StoredDocument? Find(int claimId) => h.TryDecodeSingle(documentHash, out var key)
                ? s.ClaimDocuments.FirstOrDefault(d => d.ClaimId == claimId && d.DocumentKeyId == key) : null;
            if (WithClaim(ctx, hash, s, h, c => Find(c.Id) is null ? Results.NotFound() : null) is { } missing) return missing;
            var (file, refusal) = await ReadUpload(ctx.Request, security);
            if (refusal is not null) return refusal;
            return WithClaim(ctx, hash, s, h, c =>
            {
                if (Find(c.Id) is not { } document) return Results.NotFound();
                if (document.ReturnedAttachmentId is not null && !Store.IsOutstanding(document))
                    return Results.Conflict(new UploadDocumentResponse { Message = $"{document.Name} has already been received." });
                s.ReturnDocument(document, s.AddAttachment(c.Id, file!.Name, file.Type, file.Bytes));
                return Results.Ok(new UploadDocumentResponse { ClaimDocument = s.ToRecord(document), Message = $"{file.Name} was received for {document.Name}." });
            });
        });

        claim.MapPost("/{hash}/SupportingDocumentUpload/{trackingDefaultId:int}", async (HttpContext ctx, string hash, int trackingDefaultId, Store s, IHashids h) =>
        {
            ProductTrackingDefault? Find(ClaimantCarrierProduct c) =>
                s.TrackingDefaults.FirstOrDefault(t => t.InsuranceAgencyDocumentTrackingDefaultId == trackingDefaultId && t.CarrierProductId == c.CarrierProductId);
            if (WithClaim(ctx, hash, s, h, c => Find(c) is null ? Results.NotFound() : null) is { } missing) return missing;
            var (file, refusal) = await ReadUpload(ctx.Request, security);
            if (refusal is not null) return refusal;
            return WithClaim(ctx, hash, s, h, c =>
            {
                if (Find(c) is not { } type) return Results.NotFound();
                var document = new StoredDocument
                {
                    ClaimId = c.Id, DocumentKeyId = s.NextDocumentKeyId(), Name = type.Text ?? type.ShortText ?? type.Label ?? "Supporting document",
                    CreatedDateTime = Store.UnzonedNow(),
                };
                s.ClaimDocuments.Add(document);
                s.ReturnDocument(document, s.AddAttachment(c.Id, file!.Name, file.Type, file.Bytes));
                return Results.Ok(new UploadDocumentResponse { ClaimDocument = s.ToRecord(document), Message = $"{file.Name} was received as {document.Name}." });
            });
        });

        var document = app.MapGroup("/Document").RequireAccount();

        // Opening a letter's file marks the letter viewed.
        document.MapGet("/Attachment/{hash}", (HttpContext ctx, string hash, Store s, IHashids h) =>
        {
            var me = ctx.Account().LoginAccountId;
            lock (s.Gate)
            {
                if (!h.TryDecodeSingle(hash, out var id) || s.FindAttachmentOf(me, id) is not { } a)
                    return Results.Text("The document was not found.", statusCode: StatusCodes.Status404NotFound);
                foreach (var letter in s.ClaimLetters.Where(l => l.AttachmentId == id)) letter.ViewDate ??= Store.UnzonedNow();
                return Results.File(a.Content!, a.ContentType, a.FileName);
            }
        });

        // A blank form the account's claims ask for, or one of their products offers.
        document.MapGet("/Form/{hash}", (HttpContext ctx, string hash, Store s, IHashids h) =>
        {
            var me = ctx.Account().LoginAccountId;
            lock (s.Gate)
            {
                var mine = s.Claims.Where(c => c.LoginAccountId == me).ToList();
                if (!h.TryDecodeSingle(hash, out var id)
                    || !(s.ClaimDocuments.Any(d => d.CustomCarrierDocumentId == id && mine.Any(c => c.Id == d.ClaimId))
                         || s.TrackingDefaults.Any(t => t.CustomCarrierDocumentId == id && mine.Any(c => c.CarrierProductId == t.CarrierProductId)))
                    || s.BlankForms.FirstOrDefault(f => f.CustomCarrierDocumentId == id) is not { } form)
                    return Results.Text("The form was not found.", statusCode: StatusCodes.Status404NotFound);
                var pdf = ServicesPdf.Text(form.Title, [$"{s.Agency.InsuranceAgency} - form {form.CustomCarrierDocumentId}",
                    "Fill in this form, sign it and upload it from your claim page."]);
                return Results.File(pdf, "application/pdf", form.FileName);
            }
        });

        // The document types a claimant may send for the product, in display order.
        app.MapGet("/Carrier/Product/{id:int}/DefaultTracking", (int id, Store s) =>
        {
            lock (s.Gate)
                return Results.Ok(s.TrackingDefaults.Where(t => t.CarrierProductId == id).OrderBy(t => t.DisplayOrder)
                    .Cast<InsuranceAgencyDocumentTrackingDefault>().ToList());
        }).RequireAccount();
    }

    /// <summary>404 unless the hash decodes to a claim of the signed-in account; else the answer for the claim, under the store's lock.</summary>
    private static IResult? WithClaim(HttpContext ctx, string hash, Store s, IHashids h,
        Func<ClaimantCarrierProduct, IResult?> answer)
    {
        var me = ctx.Account().LoginAccountId;
        if (!h.TryDecodeSingle(hash, out var id)) return Results.NotFound();
        lock (s.Gate) return s.FindClaimOf(me, id) is { } c ? answer(c) : Results.NotFound();
    }

    private sealed record Upload(string Name, string Type, byte[] Bytes);

    /// <summary>
    /// The first file of the multipart body (part "files"), or a 400 with the message the portal itself shows for such a file.
    /// </summary>
    private static async Task<(Upload? File, IResult? Refusal)> ReadUpload(HttpRequest r, SecurityHelper security)
    {
        static IResult Refuse(string message) => Results.BadRequest(new UploadDocumentResponse { Message = message });
        string TooBig(string name) => $"Unable to upload {name} as it exceeds the maximum of {((long)security.MaxFileSize).FormatBytes()}";
        IFormFileCollection files;
        try
        {
            files = r.HasFormContentType ? (await r.ReadFormAsync()).Files : new FormFileCollection();
        }
        catch (Exception e) when (e is BadHttpRequestException or InvalidDataException)
        {
            return (null, Refuse(TooBig("the file")));
        }
        if ((files.GetFile("files") ?? files.FirstOrDefault()) is not { } file) return (null, Refuse("No file was sent."));
        var name = Path.GetFileName(file.FileName);
        if (files.Count(f => !security.IsAcceptableFileExtension(f.FileName)) is > 0 and var refused)
            return (null, Refuse($"{refused} Files do not have acceptable extensions."));
        if (file.Length > security.MaxFileSize) return (null, Refuse(TooBig(name)));
        if (file.Length == 0) return (null, Refuse($"{name} is empty."));
        using var bytes = new MemoryStream();
        await file.CopyToAsync(bytes);
        return (new Upload(name, Store.ContentTypeOf(name, file.ContentType), bytes.ToArray()), null);
    }
}
