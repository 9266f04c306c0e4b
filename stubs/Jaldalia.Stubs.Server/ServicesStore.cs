// Stands in for the data of the four back-end services: the templates and carrier documents (seeded from seed.services.json), the repository's files, the SMS opt-outs and the delivery outbox.
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Jaldalia.Stubs.Server;

/// <summary>A text with replacement tags such as {{FirstName}}: a cover letter, a letter layout's header and footer.</summary>
public sealed class LetterText
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public string? Title { get; set; }
    public string? Header { get; set; }
    public string? Body { get; set; }
    public string? Footer { get; set; }
}

/// <summary>Which agency, carrier product, lookup and legal entity an e-mail template serves; a null matches any.</summary>
public sealed class CarrierMatch
{
    public int? InsuranceAgencyId { get; set; }
    public int? CarrierProductId { get; set; }
    public string? Lookup { get; set; }
    public int? LegalEntityId { get; set; }
}

public sealed class EmailTemplate
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public string Html { get; set; } = "";
    public List<CarrierMatch> Carriers { get; set; } = [];
}

/// <summary>The parts of a manual letter: a template's defaults, or a saved letter's own text (with its template).</summary>
public sealed class ManualLetterText
{
    public int Id { get; set; }
    public int? TemplateId { get; set; }
    public string Name { get; set; } = "";
    public string? SenderAddress { get; set; }
    public string? InsideAddress { get; set; }
    public string? Reference { get; set; }
    public string? Salutation { get; set; }
    public string? BodyTop { get; set; }
    public string? Miscellaneous { get; set; }
    public string? BodyBottom { get; set; }
    public string? Closing { get; set; }
}

public sealed class FormLetterSection
{
    public int Id { get; set; }
    public string Label { get; set; } = "";
    public int SortOrder { get; set; }
    public bool Required { get; set; }
    public string Body { get; set; } = "";
}

/// <summary>A form letter: a body and sections with tags; Choices lists the values a tag may take.</summary>
public sealed class FormLetter
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public string Body { get; set; } = "";
    public Dictionary<string, List<string>> Choices { get; set; } = new(StringComparer.OrdinalIgnoreCase);
    public List<FormLetterSection> Sections { get; set; } = [];
}

/// <summary>One choice of a field (a box to tick), where its mark goes.</summary>
public sealed class DocumentCriteria
{
    public int CriteriaId { get; set; }
    public string Label { get; set; } = "";
    public double X { get; set; }
    public double Y { get; set; }
}

/// <summary>A field of a carrier document: where its value is written (points from the page's top left).</summary>
public sealed class DocumentField
{
    public int FieldId { get; set; }
    public string Label { get; set; } = "";
    public int Page { get; set; } = 1;
    public double X { get; set; }
    public double Y { get; set; }
    public List<DocumentCriteria> Criteria { get; set; } = [];
}

public sealed class CarrierDocument
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public List<DocumentField> Fields { get; set; } = [];
}

/// <summary>A claimant's filled-in copy of a carrier document: field id to value.</summary>
public sealed class DocumentKey
{
    public int Id { get; set; }
    public int CustomCarrierDocumentId { get; set; }
    public Dictionary<int, string> Values { get; set; } = [];
}

/// <summary>The top-level keys of seed.services.json.</summary>
public sealed class ServicesSeed
{
    public List<LetterText> CoverLetters { get; set; } = [];
    public List<LetterText> LetterLayouts { get; set; } = [];
    public List<EmailTemplate> EmailTemplates { get; set; } = [];
    public List<ManualLetterText> ManualLetterTemplates { get; set; } = [];
    public List<ManualLetterText> ManualLetters { get; set; } = [];
    public List<FormLetter> FormLetters { get; set; } = [];
    public List<CarrierDocument> CarrierDocuments { get; set; } = [];
    public List<DocumentKey> DocumentKeys { get; set; } = [];
}

/// <summary>A file the repository keeps; an archived one is no longer served.</summary>
public sealed class RepositoryEntry
{
    public string Id { get; set; } = "";
    public string Type { get; set; } = "";
    public string FileName { get; set; } = "";
    public string ContentType { get; set; } = "";
    public byte[] Content { get; set; } = [];
    public long? AttachmentId { get; set; }
    public string? AttachmentName { get; set; }
    public DateTime Saved { get; set; }
    public bool Archived { get; set; }
}

/// <summary>
/// What the back-end services keep. The seed is read once; the repository and the opt-outs live in
/// memory; delivered messages are folders in the outbox. Change the in-memory parts only under <see cref="Gate"/>.
/// </summary>
public sealed class ServicesStore
{
    public object Gate { get; } = new();
    public ServicesSeed Seed { get; }
    /// <summary>The folder each delivery request is written to, one folder per message.</summary>
    public string Outbox { get; }
    public List<RepositoryEntry> Files { get; } = [];
    public HashSet<string> SmsOptOuts { get; } = [];

    private static readonly JsonSerializerOptions Indented = new() { WriteIndented = true };

    public ServicesStore(ServicesSeed seed, string outbox)
    {
        Seed = seed;
        Outbox = outbox;
    }

    /// <summary>Reads the seed and settles the outbox folder from the BackEndServices settings; relative paths are under the content root.</summary>
    public static ServicesStore Load(IConfiguration configuration, string contentRoot)
    {
        var settings = configuration.GetSection("BackEndServices");
        var path = settings["Seed"] ?? "seed.services.json";
        var candidates = Path.IsPathRooted(path)
            ? new[] { path }
            : new[] { Path.Combine(contentRoot, path), Path.Combine(AppContext.BaseDirectory, path) };
        var file = candidates.FirstOrDefault(File.Exists)
            ?? throw new FileNotFoundException($"Services seed file not found: {string.Join(", ", candidates)}");
        using var stream = File.OpenRead(file);
        var seed = JsonSerializer.Deserialize<ServicesSeed>(stream, Store.SeedOptions)
            ?? throw new InvalidDataException($"Services seed file {file} is empty.");
        return new ServicesStore(seed, Path.GetFullPath(Path.Combine(contentRoot, settings["Outbox"] ?? "outbox")));
    }

    /// <summary>
    /// Writes one message to its own outbox folder: message.json (the fields given, plus Id, Kind,
    /// Received and the attachment names) and each attachment as a file. Returns the message id.
    /// </summary>
    public string Queue(string kind, Dictionary<string, object?> message, IEnumerable<(string Name, byte[] Content)> files)
    {
        var id = $"{kind.ToLowerInvariant()}-{DateTime.UtcNow:yyyyMMdd-HHmmss}-{Guid.NewGuid().ToString("N")[..8]}";
        var folder = Directory.CreateDirectory(Path.Combine(Outbox, id)).FullName;
        var names = new List<string>();
        foreach (var (name, content) in files)
        {
            // Only the name's last segment is kept, and a repeated name gets its position in front.
            var safe = Path.GetFileName(name.Replace('\\', '/'));
            if (string.IsNullOrWhiteSpace(safe) || safe == "message.json") safe = "attachment";
            if (names.Contains(safe, StringComparer.OrdinalIgnoreCase)) safe = $"{names.Count + 1}-{safe}";
            File.WriteAllBytes(Path.Combine(folder, safe), content);
            names.Add(safe);
        }
        var record = new Dictionary<string, object?> { ["Id"] = id, ["Kind"] = kind, ["Received"] = DateTime.UtcNow };
        foreach (var (key, value) in message) record[key] = value;
        record["Attachments"] = names;
        File.WriteAllText(Path.Combine(folder, "message.json"), JsonSerializer.Serialize(record, Indented));
        return id;
    }

    /// <summary>The message.json of an outbox message, or null when there is no such message.</summary>
    public JsonElement? ReadQueued(string id)
    {
        if (!Regex.IsMatch(id, "^[a-z]+-[0-9]{8}-[0-9]{6}-[0-9a-f]{8}$")) return null;
        var file = Path.Combine(Outbox, id, "message.json");
        if (!File.Exists(file)) return null;
        using var json = JsonDocument.Parse(File.ReadAllText(file));
        return json.RootElement.Clone();
    }
}
