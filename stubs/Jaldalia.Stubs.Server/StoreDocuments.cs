// Stands in for the portal back-end's document and payment databases: claim documents, files, letters, tracking defaults, blank forms and payments, seeded from seed.documents.json.
using System.Text.Json;
using System.Text.Json.Serialization;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Models.BusinessModels.Payment;
using Microsoft.AspNetCore.StaticFiles;

namespace Jaldalia.Stubs.Server;

/// <summary>A file kept as bytes; a seeded one without Content is written as a PDF of its Text.</summary>
public sealed class StoredAttachment
{
    public int AttachmentId { get; set; }
    public int ClaimId { get; set; }
    public string FileName { get; set; } = "";
    public string? ContentType { get; set; }
    public string? Text { get; set; }
    public byte[]? Content { get; set; }
}

/// <summary>A document requested on a claim or sent in for it. Returned, Incomplete and labels are worked out from it.</summary>
public sealed class StoredDocument
{
    public int ClaimId { get; set; }
    public int DocumentKeyId { get; set; }
    public string Name { get; set; } = "";
    public int? DocumentStatusId { get; set; }
    public bool IsRequired { get; set; }
    public int? DynamicFormId { get; set; }
    public int? CustomCarrierDocumentId { get; set; }
    public int? ReturnedAttachmentId { get; set; }
    public DateTime? DateRequested { get; set; }
    public DateTime? DateReturned { get; set; }
    public DateTime? CreatedDateTime { get; set; }
}

/// <summary>A letter file sent to the claimant by a task of the claim; its attachment's name and extension come from the stored file.</summary>
public sealed class StoredLetter : Correspondence
{
    public int ClaimId { get; set; }
}

/// <summary>A document type the claimant may send for a carrier product.</summary>
public sealed class ProductTrackingDefault : InsuranceAgencyDocumentTrackingDefault
{
    public int CarrierProductId { get; set; }
}

/// <summary>A blank carrier form the claimant can download and fill in by hand.</summary>
public sealed class BlankForm
{
    public int CustomCarrierDocumentId { get; set; }
    public string FileName { get; set; } = "";
    public string Title { get; set; } = "";
}

public sealed partial class Store
{
    /// <summary>Statuses under which a document is still owed (the portal lists them as requested).</summary>
    public static readonly int[] OutstandingStatuses =
        [(int)DocumentStatusIds.NotInGoodOrder, (int)DocumentStatusIds.Pending, (int)DocumentStatusIds.Rejected,
         (int)DocumentStatusIds.Requested, (int)DocumentStatusIds.None];

    private static readonly FileExtensionContentTypeProvider ContentTypes = new();

    [JsonIgnore] public List<StoredDocument> ClaimDocuments { get; private set; } = [];
    [JsonIgnore] public List<StoredAttachment> StoredAttachments { get; private set; } = [];
    [JsonIgnore] public List<StoredLetter> ClaimLetters { get; private set; } = [];
    [JsonIgnore] public List<ProductTrackingDefault> TrackingDefaults { get; private set; } = [];
    [JsonIgnore] public List<BlankForm> BlankForms { get; private set; } = [];
    [JsonIgnore] public List<RegionPayment> RegionPayments { get; private set; } = [];
    private bool _documentsLoaded;

    private sealed class DocumentsSeed
    {
        public List<StoredDocument> ClaimDocuments { get; set; } = [];
        public List<StoredAttachment> StoredAttachments { get; set; } = [];
        public List<StoredLetter> ClaimLetters { get; set; } = [];
        public List<ProductTrackingDefault> TrackingDefaults { get; set; } = [];
        public List<BlankForm> BlankForms { get; set; } = [];
        public List<RegionPayment> RegionPayments { get; set; } = [];
    }

    /// <summary>Loads the documents seed once; a relative path is looked up beside the project, then beside the program.</summary>
    public void LoadDocuments(string path, string contentRoot)
    {
        var file = (Path.IsPathRooted(path) ? [path] : new[] { Path.Combine(contentRoot, path), Path.Combine(AppContext.BaseDirectory, path) })
            .FirstOrDefault(File.Exists) ?? throw new FileNotFoundException($"Documents seed file not found: {path}");
        lock (Gate)
        {
            if (_documentsLoaded) return;
            using var stream = File.OpenRead(file);
            var seed = JsonSerializer.Deserialize<DocumentsSeed>(stream, SeedOptions) ?? new();
            foreach (var a in seed.StoredAttachments)
            {
                a.Content ??= ServicesPdf.Text(a.Text ?? a.FileName, []);
                a.ContentType ??= ContentTypeOf(a.FileName, null);
            }
            (ClaimDocuments, StoredAttachments, ClaimLetters, TrackingDefaults, BlankForms, RegionPayments) =
                (seed.ClaimDocuments, seed.StoredAttachments, seed.ClaimLetters, seed.TrackingDefaults, seed.BlankForms, seed.RegionPayments);
            _documentsLoaded = true;
        }
    }

    public static string ContentTypeOf(string fileName, string? sent) =>
        ContentTypes.TryGetContentType(fileName, out var type) ? type
        : string.IsNullOrWhiteSpace(sent) ? "application/octet-stream" : sent;

    /// <summary>The claim, when it belongs to the account.</summary>
    public ClaimantCarrierProduct? FindClaimOf(int loginAccountId, int claimId) =>
        Claims.FirstOrDefault(c => c.Id == claimId && c.LoginAccountId == loginAccountId);

    /// <summary>The attachment, when it belongs to one of the account's claims.</summary>
    public StoredAttachment? FindAttachmentOf(int loginAccountId, int attachmentId) =>
        StoredAttachments.FirstOrDefault(a => a.AttachmentId == attachmentId && FindClaimOf(loginAccountId, a.ClaimId) is not null);

    public StoredAttachment AddAttachment(int claimId, string fileName, string contentType, byte[] content)
    {
        var a = new StoredAttachment
        {
            AttachmentId = StoredAttachments.Count == 0 ? 1 : StoredAttachments.Max(x => x.AttachmentId) + 1,
            ClaimId = claimId, FileName = fileName, ContentType = contentType, Content = content,
        };
        StoredAttachments.Add(a);
        return a;
    }

    /// <summary>The server's clock without a zone, like the seeded dates, so the portal shows the same day.</summary>
    public static DateTime UnzonedNow() => DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

    public int NextDocumentKeyId() => ClaimDocuments.Count == 0 ? 1 : ClaimDocuments.Max(d => d.DocumentKeyId) + 1;

    /// <summary>Files the attachment as the document's return: returned today, awaiting review.</summary>
    public void ReturnDocument(StoredDocument document, StoredAttachment attachment)
    {
        document.ReturnedAttachmentId = attachment.AttachmentId;
        document.DateReturned = UnzonedNow().Date;
        document.DocumentStatusId = (int)DocumentStatusIds.PendingReview;
    }

    /// <summary>The document as the portal reads it, with its state and file details worked out from the store.</summary>
    public DocumentRecord ToRecord(StoredDocument d)
    {
        var file = StoredAttachments.FirstOrDefault(a => a.AttachmentId == d.ReturnedAttachmentId);
        return new DocumentRecord
        {
            DocumentKeyId = d.DocumentKeyId,
            Name = d.Name,
            RelatingTo = Claims.FirstOrDefault(c => c.Id == d.ClaimId)?.ProductName,
            DocumentStatusId = d.DocumentStatusId,
            DocumentStatusLabel = StatusLabel(d.DocumentStatusId),
            IsRequired = d.IsRequired,
            Incomplete = IsOutstanding(d),
            DynamicFormId = d.DynamicFormId,
            CustomCarrierDocumentId = d.CustomCarrierDocumentId,
            ReturnedAttachmentId = file?.AttachmentId,
            AttachmentName = file?.FileName,
            DocumentExtension = Extension(file?.FileName),
            Returned = file is not null,
            DateReturned = file is null ? null : d.DateReturned,
            DateRequested = d.DateRequested,
            CreatedDateTime = d.CreatedDateTime ?? d.DateRequested ?? d.DateReturned,
        };
    }

    /// <summary>A document without a status, or under one of the outstanding statuses, is still owed.</summary>
    public static bool IsOutstanding(StoredDocument d) => d.DocumentStatusId is not { } s || OutstandingStatuses.Contains(s);

    /// <summary>Whether a required document of the claim is still owed: the claim list's "Required Document(s) Pending".</summary>
    public bool HasPendingDocuments(int claimId) => ClaimDocuments.Any(d => d.ClaimId == claimId && d.IsRequired && IsOutstanding(d));

    public Correspondence ToCorrespondence(StoredLetter l)
    {
        var file = StoredAttachments.FirstOrDefault(a => a.AttachmentId == l.AttachmentId);
        l.AttachmentName = file?.FileName;
        l.DocumentExtension = Extension(file?.FileName);
        return l;
    }

    /// <summary>"Not In Good Order" for NotInGoodOrder, and so on: the status name in words.</summary>
    public static string? StatusLabel(int? statusId) =>
        statusId is { } id && Enum.IsDefined((DocumentStatusIds)id)
            ? System.Text.RegularExpressions.Regex.Replace(((DocumentStatusIds)id).ToString(), "(?<=[a-z])(?=[A-Z])", " ")
            : null;

    private static string Extension(string? fileName) => Path.GetExtension(fileName ?? "").TrimStart('.').ToLowerInvariant();
}
