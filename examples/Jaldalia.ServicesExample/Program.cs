// An example of the back-end service clients: renders a letter, e-mails it as a PDF, stores and fetches it, and reads a configuration value.
using Jaldalia.Business.Global;
using Jaldalia.Business.Services;
using Jaldalia.Business.Services.DeliveryServices;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;
using Jaldalia.Business.Services.TemplatingServices;
using Microsoft.Extensions.Logging;

// Each service lives in a folder below this address: delivery/, templating/, repository/, configuration/.
var services = new Uri(args.FirstOrDefault() ?? "http://localhost:5080/services/");
const int agencyId = 2, loginAccountId = 1, applicationId = 2;

using var loggers = LoggerFactory.Create(logging => logging.AddConsole());
var configuration = new ServiceConfiguration(new LoggerAdapter<ServiceConfiguration>(loggers.CreateLogger<ServiceConfiguration>()))
    .SetServiceEndpointDelegate(service => new Uri(services, $"{service.ToString().ToLowerInvariant()}/").ToString());

// A letter template filled with the claimant's fields.
var letter = await new LetterTemplateService(configuration).RenderTemplateAsync(new RenderLetterTemplateRequest
{
    LifeWaiverCoverLetterId = 1,
    LifeWaiverLetterLayoutId = 1,
    TemplateFields =
    [
        new Field("FirstName", "Alex"), new Field("LastName", "Claimant"), new Field("ClaimNumber", "CL-1001"),
        new Field("EffectiveDate", "March 1, 2025"), new Field("ReviewDate", "March 1, 2026"), new Field("ExaminerName", "Jordan Examiner"),
    ],
});
Console.WriteLine($"Letter: {letter.Successful} {letter.Message} ({letter.Data?.Length ?? 0} bytes of PDF)");
if (!letter.Successful || letter.Data is null) return 1;

// The letter e-mailed as a PDF attachment.
var email = await new EmailService(configuration).SendAsync(agencyId, loginAccountId, new EmailMessageRequest
{
    Subject = "Your life waiver claim CL-1001",
    Body = "Dear Alex, please find your letter attached.",
    To = [new EmailRecipient { DisplayName = "Alex Claimant", Address = "claimant@example.org" }],
    SenderLoginAccountId = loginAccountId,
}, [new DeliveryFile { FileName = "letter.pdf", Stream = new MemoryStream(letter.Data) }]);
Console.WriteLine($"E-mail: {email.Successful} {email.Message}");

// The same PDF stored in the repository and fetched back.
var attachments = new RepositoryService(configuration).Attachments;
var saved = await attachments.SaveFileAsync(new RepoFile { FileName = "letter.pdf", InputStream = new MemoryStream(letter.Data) });
Console.WriteLine($"Repository save: {saved.Successful} id {saved.Data ?? saved.Message}");
var fetched = await attachments.GetFileAsync(saved.Data ?? "");
using var copy = new MemoryStream();
if (fetched.Data?.InputStream is { } stream) await stream.CopyToAsync(copy);
Console.WriteLine($"Repository fetch: {fetched.Successful} {fetched.Data?.FileName} {fetched.Data?.ContentType}, "
    + $"{copy.Length} bytes, the same as stored: {copy.ToArray().SequenceEqual(letter.Data)}");

// A configuration value as the portal's application sees it.
var phone = await new ConfigurationService(configuration).GetConfigurationAsync(agencyId, loginAccountId, "SupportPhone", applicationId);
Console.WriteLine($"Configuration SupportPhone: {phone.Successful} {phone.Message}");
return email.Successful && saved.Successful && fetched.Successful && phone.Successful ? 0 : 1;

/// <summary>One template field and its value.</summary>
internal sealed class Field(string key, string value) : IFieldKeyValue
{
    public string FieldKey { get; set; } = key;
    public string FieldValue { get; set; } = value;
}
