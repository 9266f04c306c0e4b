// Tests of the back-end service clients (002) set up through 004's ServiceConfiguration, against the stand-in server on a loopback port.
using System.Text;
using System.Text.Json;
using Jaldalia.Business.Global;
using Jaldalia.Business.Global.Exceptions;
using Jaldalia.Business.Services;
using Jaldalia.Business.Services.DeliveryServices;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;
using Jaldalia.Business.Services.TemplatingServices;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Jaldalia.Tests.Services;

/// <summary>
/// The stand-in server on Kestrel, since ServiceConfiguration builds a new ServiceHttpClient for
/// every call; its outbox is a temporary folder and two configuration values are the test's own.
/// </summary>
public sealed class BackEndServicesServer : IDisposable
{
    /// <summary>
    /// Each fixture gets a unique folder under the temp path, passed to the server as its outbox
    /// and deleted on Dispose.
    /// </summary>
    public string Outbox { get; } = Path.Combine(Path.GetTempPath(), $"jaldalia-outbox-{Guid.NewGuid():N}");

    public IJaldaliaServiceConfiguration Configuration { get; }

    /// <summary>The connections the server has accepted.</summary>
    public int Connections => _connections;
    /// <summary>
    /// The Kestrel connection middleware updates this with Interlocked because it may run on any
    /// thread.
    /// </summary>
    private int _connections;

    /// <summary>
    /// The root is kept for Dispose; WebApplicationFactory also disposes the factories derived from
    /// it, such as _factory.
    /// </summary>
    private readonly WebApplicationFactory<global::Program> _root = new();
    private readonly WebApplicationFactory<global::Program> _factory;

    public BackEndServicesServer()
    {
        // Port 0 lets the system choose a free loopback port. TestGreeting gets a general value
        // and one under 7, which the configuration test reads back.
        _factory = _root.WithWebHostBuilder(builder => builder
            .UseSetting("Urls", "http://127.0.0.1:0")
            .UseSetting("BackEndServices:Outbox", Outbox)
            .UseSetting("BackEndServices:Configuration:Values:TestGreeting", "hello")
            .UseSetting("BackEndServices:Configuration:Values:7:TestGreeting", "hello, application 7")
            .ConfigureKestrel(kestrel => kestrel.ConfigureEndpointDefaults(endpoint => endpoint.Use(next => connection =>
            {
                // Each accepted connection is counted before it is passed on, so the sharing test
                // can see whether a call opened a new one.
                Interlocked.Increment(ref _connections);
                return next(connection);
            }))));
        // Kestrel must be chosen before StartServer so the server listens on a real socket that
        // clients building their own HttpClient can reach.
        _factory.UseKestrel();
        _factory.StartServer();
        // Reads back the address Kestrel actually bound, including the port it chose.
        var address = new Uri(_factory.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First());
        Configuration = new ServiceConfiguration(new LoggerAdapter<ServiceConfiguration>(NullLogger<ServiceConfiguration>.Instance))
            .SetServiceEndpointDelegate(service => new Uri(address, $"services/{service.ToString().ToLowerInvariant()}/").ToString());
    }

    public void Dispose()
    {
        _root.Dispose();
        // The delete is recursive because each sent email leaves a subfolder holding its files.
        if (Directory.Exists(Outbox)) Directory.Delete(Outbox, true);
    }
}

/// <summary>
/// IClassFixture shares one server across all tests in the class, so the outbox and the connection
/// counter are not empty when a test starts.
/// </summary>
public class BackEndServicesTests(BackEndServicesServer server) : IClassFixture<BackEndServicesServer>
{
    private sealed class Field(string key, string value) : IFieldKeyValue
    {
        public string FieldKey { get; set; } = key;
        public string FieldValue { get; set; } = value;
    }

    /// <summary>
    /// The letter's merge fields; the templating test looks for the greeting and the examiner name
    /// built from them.
    /// </summary>
    private static readonly IFieldKeyValue[] LetterFields =
    [
        new Field("FirstName", "Alex"), new Field("LastName", "Claimant"), new Field("ClaimNumber", "CL-1001"),
        new Field("EffectiveDate", "March 1, 2025"), new Field("ReviewDate", "March 1, 2026"), new Field("ExaminerName", "Jordan Examiner"),
    ];

    /// <summary>
    /// Shared by the templating and email tests, it asserts success, shows the service message on
    /// failure, and returns the PDF bytes.
    /// </summary>
    private async Task<byte[]> RenderLetterAsync()
    {
        var letter = await new LetterTemplateService(server.Configuration).RenderTemplateAsync(
            new RenderLetterTemplateRequest { LifeWaiverCoverLetterId = 1, LifeWaiverLetterLayoutId = 1, TemplateFields = LetterFields });
        Assert.True(letter.Successful, letter.Message);
        return letter.Data!;
    }

    [Fact]
    public async Task Templating_RendersTheLetterWithTheFieldsSent()
    {
        var pdf = await RenderLetterAsync();

        // A PDF begins with the %PDF- header, so the first five bytes are compared as ASCII.
        Assert.StartsWith("%PDF-", Encoding.ASCII.GetString(pdf, 0, 5));
        // Latin1 maps each byte to one char, so no byte is lost while the text is searched.
        var text = Encoding.Latin1.GetString(pdf);
        Assert.Contains("Dear Alex Claimant,", text);
        Assert.Contains("Jordan Examiner", text);
    }

    [Fact]
    public async Task Templating_FormLetterFieldsDeserializeIntoTheInterfaces()
    {
        var fields = await new FormLetterTemplateService(server.Configuration).GetTemplateFieldsAsync(1);

        // The fields are exposed as interfaces, so this passes only if the JSON was deserialized
        // into types behind them.
        Assert.Contains(fields.Data!.RootFields, f => f.Tag == "Decision" && f.Values.Contains("approved"));
        // Equal compares the labels as sequences, so their order matters.
        Assert.Equal(["Benefit", "Appeal rights", "Contact"], fields.Data.Sections.Select(s => s.Label));
        Assert.Equal(["BenefitAmount", "PaymentDate"], fields.Data.Sections[0].Fields.Select(f => f.Tag));
    }

    [Fact]
    public async Task Templating_RendersAFormLetterPreviewWithoutMisc()
    {
        // Misc is sent as null to show that a preview still renders without it.
        var preview = await new FormLetterTemplateService(server.Configuration).RenderTemplateAsync(
            new RenderFormLetterTemplateRequest { FormLetterId = 1, IsPreview = true, Misc = null });

        Assert.True(preview.Successful, preview.Message);
        // For a preview, Message carries the file name, built here from form letter id 1.
        Assert.Equal("Preview-FormLetter-1.pdf", preview.Message);
        Assert.StartsWith("%PDF-", Encoding.ASCII.GetString(preview.Data!, 0, 5));
    }

    [Fact]
    public async Task Configuration_ClientsMadePerCallShareTheirConnections()
    {
        // A baseline is taken because earlier tests on the shared server have already opened
        // connections.
        var before = server.Connections;
        for (var call = 0; call < 3; call++)
            Assert.True((await new FormLetterTemplateService(server.Configuration).GetTemplateFieldsAsync(1)).Successful);

        // Three calls, each through its own client, may open at most one new connection between
        // them: 0 or 1 passes, 3 fails.
        Assert.True(server.Connections - before <= 1, $"{server.Connections - before} connections for three calls.");
    }

    [Fact]
    public void Configuration_AMissingEndpointSettingRaisesConfigurationException()
    {
        // This configuration holds only the Templating endpoint, so every other service name
        // resolves to null.
        var settings = new ConfigurationManager();
        settings["Services:Templating"] = "http://127.0.0.1/services/templating/";
        // The null-forgiving operator lets an unset endpoint reach the service constructors as
        // null.
        var configuration = new ServiceConfiguration(new LoggerAdapter<ServiceConfiguration>(NullLogger<ServiceConfiguration>.Instance))
            .SetServiceEndpointDelegate(service => settings[$"Services:{service}"]!);

        // A Templating client builds fine, which shows the exception comes from the missing
        // Delivery setting only.
        _ = new FormLetterTemplateService(configuration);
        // SmsService needs the Delivery endpoint and throws from its constructor, naming the
        // service in the message.
        var error = Assert.Throws<ConfigurationException>(() => new SmsService(configuration));
        Assert.Equal("Configuration not set for Delivery!", error.Message);
    }

    [Fact]
    public async Task Delivery_EmailWithItsPdfReachesTheOutbox()
    {
        var pdf = await RenderLetterAsync();

        // The first argument, 2, reappears as InsuranceAgencyId in the stored message.
        var sent = await new EmailService(server.Configuration).SendAsync(2, 1, new EmailMessageRequest
        {
            Subject = "Your letter",
            Body = "Attached.",
            To = [new EmailRecipient { DisplayName = "Alex Claimant", Address = "claimant@example.org" }],
        }, [new DeliveryFile { FileName = "letter.pdf", Stream = new MemoryStream(pdf) }]);

        Assert.True(sent.Successful, sent.Message);
        // The reply's Message contains the name of the folder the server created; Single picks it
        // out from folders left by other sends.
        var folder = Directory.GetDirectories(server.Outbox).Single(d => sent.Message!.Contains(Path.GetFileName(d)));
        // Each send stores the request as message.json beside its attachments, which keep their
        // own file names.
        using var message = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "message.json")));
        Assert.Equal("claimant@example.org", message.RootElement.GetProperty("To")[0].GetProperty("Address").GetString());
        Assert.Equal("Your letter", message.RootElement.GetProperty("Subject").GetString());
        Assert.Equal(2, message.RootElement.GetProperty("InsuranceAgencyId").GetInt32());
        // Byte-for-byte equality shows the attachment arrived unaltered.
        Assert.Equal(pdf, File.ReadAllBytes(Path.Combine(folder, "letter.pdf")));
    }

    [Fact]
    public async Task Repository_FetchesWhatItStoredUntilArchived()
    {
        var content = Encoding.UTF8.GetBytes("Attending physician statement");
        var attachments = new RepositoryService(server.Configuration).Attachments;

        // SaveFileAsync returns in Data the key that GetFileAsync and ArchiveFileAsync take.
        var saved = await attachments.SaveFileAsync(new RepoFile { FileName = "statement.txt", InputStream = new MemoryStream(content) });
        var fetched = await attachments.GetFileAsync(saved.Data!);

        Assert.True(fetched.Successful, fetched.Message);
        Assert.Equal("statement.txt", fetched.Data!.FileName);
        using var copy = new MemoryStream();
        // The fetched file comes back as a stream, which is copied out to compare its bytes.
        await fetched.Data.InputStream!.CopyToAsync(copy);
        Assert.Equal(content, copy.ToArray());

        Assert.True((await attachments.ArchiveFileAsync(saved.Data!)).Successful);
        // After archiving, the same key no longer fetches the file.
        Assert.False((await attachments.GetFileAsync(saved.Data!)).Successful);
    }

    [Fact]
    public async Task Configuration_AnswersTheValueOfTheApplication()
    {
        var configuration = new ConfigurationService(server.Configuration);

        // The value set under 7 wins for application 7, while application 1 falls back to the
        // general TestGreeting.
        Assert.Equal("hello, application 7", (await configuration.GetConfigurationAsync(2, 1, "TestGreeting", 7)).Message);
        Assert.Equal("hello", (await configuration.GetConfigurationAsync(2, 1, "TestGreeting", 1)).Message);
        // An unknown connection name gives an unsuccessful result rather than an exception.
        Assert.False((await configuration.GetConnectionStringAsync(2, 1, "NoSuchConnection", 1)).Successful);
    }
}
