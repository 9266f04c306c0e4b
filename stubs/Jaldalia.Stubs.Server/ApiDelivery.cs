// Stands in for the Delivery service: e-mail, SMS, fax and its status, print and Kofax intake, each request written to the outbox as a folder per message.
using System.Text.RegularExpressions;
using static Jaldalia.Stubs.Server.BackEndServices;

namespace Jaldalia.Stubs.Server;

public static class ApiDelivery
{
    private static readonly string[] Priorities = ["NonUrgent", "Normal", "Urgent"];

    public static void MapDeliveryApi(this IEndpointRouteBuilder app, string prefix)
    {
        var g = app.MapGroup(prefix);

        g.MapPost("/Email", async (HttpRequest req, ServicesStore s, IConfiguration cfg) =>
        {
            if (Caller(req) is not var (agency, login)) return Text(400, NoCaller);
            if (await FormAsync(req) is not { } form) return Text(415, "A multipart form is expected.");

            var recipients = new Dictionary<string, List<Dictionary<string, string>>>();
            foreach (var list in new[] { "To", "Cc", "Bcc" })
            {
                recipients[list] = [];
                for (var i = 0; form.Field($"{list}[{i}].Address") is { } address; i++)
                {
                    if (!IsAddress(address)) return Text(400, $"{list}[{i}] is not an e-mail address: '{address}'.");
                    recipients[list].Add(new() { ["DisplayName"] = form.Field($"{list}[{i}].DisplayName") ?? address, ["Address"] = address.Trim() });
                }
            }
            if (recipients.Values.All(r => r.Count == 0)) return Text(400, "The e-mail has no recipient.");

            // No sender means the service's own address.
            var from = string.IsNullOrWhiteSpace(form.Field("From")) ? cfg["BackEndServices:DefaultSender"] ?? "noreply@localhost" : form.Field("From")!.Trim();
            if (!IsAddress(from)) return Text(400, $"From is not an e-mail address: '{from}'.");
            var priority = Priorities.FirstOrDefault(p => p.Equals(form.Field("Priority") ?? "Normal", StringComparison.OrdinalIgnoreCase));
            if (priority is null) return Text(400, $"Unknown priority '{form.Field("Priority")}'.");

            var files = await form.FilesAsync("files");
            if (files.FirstOrDefault(f => ServicesPdf.Pages(f.Content) is null) is { Name: not null } bad)
                return Text(400, $"Attachment '{bad.Name}' is not a PDF.");

            var id = s.Queue("Email", new()
            {
                ["InsuranceAgencyId"] = agency,
                ["LoginAccountId"] = login,
                ["From"] = from,
                ["FromDisplayName"] = string.IsNullOrWhiteSpace(form.Field("FromDisplayName")) ? from : form.Field("FromDisplayName"),
                ["To"] = recipients["To"],
                ["Cc"] = recipients["Cc"],
                ["Bcc"] = recipients["Bcc"],
                ["Subject"] = form.Field("Subject") ?? "",
                ["Body"] = form.Field("Body") ?? "",
                ["IsHtml"] = form.BoolField("IsHtml"),
                ["Priority"] = priority,
                ["SenderLoginAccountId"] = form.IntField("SenderLoginAccountId"),
                ["RecipientLoginAccountId"] = form.IntField("RecipientLoginAccountId"),
            }, files.Select(f => (f.Name, f.Content)));
            var to = string.Join(", ", recipients.Values.SelectMany(r => r).Select(r => r["Address"]));
            return Text(200, $"E-mail {id} from {from} is queued for {to} with {files.Count} attachment(s).");
        });

        g.MapPost("/Sms", async (HttpRequest req, ServicesStore s) =>
        {
            if (Caller(req) is not var (agency, login)) return Text(400, NoCaller);
            if (await FormAsync(req) is not { } form) return Text(415, "A multipart form is expected.");
            if (Phone(form.Field("From")) is not { } from) return Text(400, $"From is not a phone number: '{form.Field("From")}'.");
            if (Phone(form.Field("To")) is not { } to) return Text(400, $"To is not a phone number: '{form.Field("To")}'.");
            var message = form.Field("Message") ?? "";
            if (message.Trim().Length == 0) return Text(400, "The message is empty.");
            lock (s.Gate)
                if (s.SmsOptOuts.Contains(to)) return Text(409, $"{to} has unsubscribed; the message was not sent.");

            var segments = (message.Length + 152) / 153;
            var id = s.Queue("Sms", new()
            {
                ["InsuranceAgencyId"] = agency,
                ["LoginAccountId"] = login,
                ["From"] = from,
                ["To"] = to,
                ["Message"] = message,
                ["Segments"] = message.Length <= 160 ? 1 : segments,
            }, []);
            return Text(200, $"SMS {id} was received and is queued to be sent to the carrier for {to}.");
        });

        // The recipient asked to receive no more messages: they are kept out of later sends, and the message confirming it is queued.
        g.MapPost("/Sms/Unsubscribe", async (HttpRequest req, ServicesStore s) =>
        {
            if (Caller(req) is not var (agency, login)) return Text(400, NoCaller);
            if (await FormAsync(req) is not { } form) return Text(415, "A multipart form is expected.");
            if (Phone(form.Field("To")) is not { } to) return Text(400, $"To is not a phone number: '{form.Field("To")}'.");
            var from = Phone(form.Field("From")) ?? "";
            bool added;
            lock (s.Gate) added = s.SmsOptOuts.Add(to);
            var message = form.Field("Message") ?? "";
            var id = message.Trim().Length == 0 ? null : s.Queue("Sms", new()
            {
                ["InsuranceAgencyId"] = agency,
                ["LoginAccountId"] = login,
                ["From"] = from,
                ["To"] = to,
                ["Message"] = message,
                ["Unsubscribe"] = form.Field("Body") ?? "",
            }, []);
            return Text(200, (added ? $"{to} is unsubscribed." : $"{to} was already unsubscribed.")
                + (id is null ? "" : $" Confirmation {id} is queued to be sent to the carrier."));
        });

        g.MapPost("/Fax", async (HttpRequest req, ServicesStore s) =>
        {
            if (Caller(req) is not var (agency, login)) return Text(400, NoCaller);
            if (await FormAsync(req) is not { } form) return Text(415, "A multipart form is expected.");
            if (Phone(form.Field("RecipientFaxNumber")) is not { } number) return Text(400, $"Not a fax number: '{form.Field("RecipientFaxNumber")}'.");
            if (form.IntField("InsuranceAgencyId") is { } formAgency && formAgency != agency)
                return Text(400, $"The form's InsuranceAgencyId {formAgency} differs from the header's {agency}.");
            var files = await form.FilesAsync("files");
            if (files.Count != 1) return Text(400, $"A fax carries one PDF; {files.Count} file(s) were sent.");
            if (ServicesPdf.Pages(files[0].Content) is not { } pages) return Text(400, $"'{files[0].Name}' is not a PDF.");

            // The body is the job id alone, for Fax/Status.
            return Text(200, s.Queue("Fax", new()
            {
                ["InsuranceAgencyId"] = agency,
                ["LoginAccountId"] = login,
                ["RecipientFaxNumber"] = number,
                ["Pages"] = pages,
                ["Status"] = "Queued",
            }, files.Select(f => (f.Name, f.Content))));
        });

        // The status is the one in the job's message.json ("Queued" until something marks it otherwise).
        g.MapGet("/Fax/Status", (string? jobId, ServicesStore s) =>
        {
            if (string.IsNullOrWhiteSpace(jobId)) return Text(400, "jobId is required.");
            if (s.ReadQueued(jobId.Trim()) is not { } job || job.GetProperty("Kind").GetString() != "Fax")
                return Text(404, $"No fax job '{jobId}'.");
            return Text(200, $"{job.GetProperty("Status").GetString()}: fax {jobId.Trim()} to {job.GetProperty("RecipientFaxNumber").GetString()}, "
                + $"{job.GetProperty("Pages").GetInt32()} page(s), received {job.GetProperty("Received").GetDateTime():u}.");
        });

        g.MapPost("/Print", async (HttpRequest req, ServicesStore s) =>
        {
            if (Caller(req) is not var (agency, login)) return Text(400, NoCaller);
            if (await FormAsync(req) is not { } form) return Text(415, "A multipart form is expected.");
            var revert = !bool.TryParse(form.Field("RevertAllOnFailure"), out var r) || r;
            var files = await form.FilesAsync("files");
            if (files.Count == 0) return Text(400, "Nothing to print.");

            var checkedFiles = files.Select(f => (File: f, Pages: ServicesPdf.Pages(f.Content))).ToList();
            var failed = checkedFiles.Where(f => f.Pages is null).Select(f => $"'{f.File.Name}' is not a PDF").ToList();
            var good = checkedFiles.Where(f => f.Pages is not null).ToList();
            if (good.Count == 0 || (failed.Count > 0 && revert))
                return Text(400, $"Nothing was printed: {string.Join("; ", failed)}.");

            var id = s.Queue("Print", new()
            {
                ["InsuranceAgencyId"] = agency,
                ["LoginAccountId"] = login,
                ["RevertAllOnFailure"] = revert,
                ["Pages"] = good.Sum(f => f.Pages),
                ["Failed"] = failed,
            }, good.Select(f => (f.File.Name, f.File.Content)));
            return Text(200, $"Print job {id}: {good.Count} file(s), {good.Sum(f => f.Pages)} page(s) queued."
                + (failed.Count == 0 ? "" : $" Not printed: {string.Join("; ", failed)}."));
        });

        g.MapPost("/Kofax", async (HttpRequest req, ServicesStore s) =>
        {
            if (Caller(req) is not var (agency, login)) return Text(400, NoCaller);
            if (await FormAsync(req) is not { } form) return Text(415, "A multipart form is expected.");
            if (form.IntField("ClaimantId") is not > 0) return Text(400, "ClaimantId is required.");
            var files = await form.FilesAsync("files");
            if (files.Count != 1 || files[0].Content.Length == 0) return Text(400, $"An intake carries one file; {files.Count} were sent.");

            var id = s.Queue("Kofax", new()
            {
                ["InsuranceAgencyId"] = agency,
                ["LoginAccountId"] = login,
                ["ApplicationId"] = form.IntField("ApplicationId"),
                ["ClaimantId"] = form.IntField("ClaimantId"),
                ["ClaimantLifeWaiverTaskTrackingId"] = form.IntField("ClaimantLifeWaiverTaskTrackingId"),
                ["DocumentKeyId"] = form.IntField("DocumentKeyId"),
                ["ContentType"] = files[0].ContentType ?? "application/octet-stream",
            }, files.Select(f => (f.Name, f.Content)));
            return Text(200, $"Kofax intake {id}: '{files[0].Name}' ({files[0].Content.Length} bytes) for claimant {form.IntField("ClaimantId")}, "
                + $"document key {form.IntField("DocumentKeyId")}.");
        });
    }

    private static bool IsAddress(string address) => Regex.IsMatch(address.Trim(), @"^[^@\s<>]+@[^@\s<>]+\.[^@\s<>]+$");

    /// <summary>The number as + and digits when it has 10 to 15 digits (spaces, dashes, dots and brackets aside), else null.</summary>
    private static string? Phone(string? value)
    {
        if (value is null || !Regex.IsMatch(value.Trim(), @"^\+?[0-9 ().\-]+$")) return null;
        var digits = new string(value.Where(char.IsDigit).ToArray());
        return digits.Length is >= 10 and <= 15 ? (digits.Length == 10 ? "+1" : "+") + digits : null;
    }
}
