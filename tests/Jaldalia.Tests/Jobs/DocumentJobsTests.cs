/*
 * Opens claim pages of the portal App as a signed-in claimant and checks the requested and
 * submitted document panels. It also covers downloads through the downloadFromByteArray JS call,
 * supporting-document uploads, filling a requested form, and the payments page. Claim pages are
 * addressed by the hashid of the claim id. UploadSupportingDocument is shared by two tests and
 * returns the chosen type's name so each test can find it in the Submitted panel. The refresh test
 * compares the refreshed page with a second, freshly signed-in Portal that opens the same page.
 */
using Bunit;
using HashidsNet;
using Jaldalia.Application.WebAssembly.ClaimantPortal;
using Jaldalia.Business.Global.Client;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jaldalia.Tests.Jobs;

/// <summary>
/// A claim's documents and letters, their downloads and uploads, and the claims' payments.
/// </summary>
public class DocumentJobsTests
{
    /// <summary>
    /// The id is encoded with the same Task&lt;IHashids&gt; service the app uses, so the path
    /// matches what the app decodes.
    /// </summary>
    private static async Task<string> ClaimPageAsync(Portal portal, int claimId) =>
        $"/Claims/{(await portal.Context.Services.GetRequiredService<Task<IHashids>>()).Encode(claimId)}";

    [Fact]
    public async Task Claim_SplitsRequestedFromSubmittedAndDownloads()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var app = await portal.OpenAsync(await ClaimPageAsync(portal, 101));

        app.WaitForAssertion(() => Assert.Contains("Claim acknowledgement", app.Markup), TimeSpan.FromSeconds(5));
        // Requested and Submitted Documents are separate collapse panels. Proof of Identity must
        // be found only in the submitted one, and the certificate in the requested one.
        var requested = app.FindAll(".collapse").Single(c => c.TextContent.Contains("Requested Documents"));
        var submitted = app.FindAll(".collapse").Single(c => c.TextContent.Contains("Submitted Documents"));
        Assert.Contains("Certified Death Certificate", requested.TextContent);
        Assert.DoesNotContain("Proof of Identity", requested.TextContent);
        Assert.Contains("Proof of Identity", submitted.TextContent);

        // Pressing the first download icon in the requested panel must produce exactly one
        // downloadFromByteArray call.
        requested.QuerySelectorAll(".material-icons-round").First(i => i.TextContent == "download").Click();
        app.WaitForAssertion(() => Assert.Single(portal.Context.JSInterop.Invocations["downloadFromByteArray"]));
    }

    [Fact]
    public async Task Claimant_UploadsASupportingDocument()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var app = await portal.OpenAsync(await ClaimPageAsync(portal, 102));
        var type = UploadSupportingDocument(app);

        app.WaitForAssertion(() => Assert.Contains(type, app.FindAll(".collapse").Single(c => c.TextContent.Contains("Submitted Documents")).TextContent),
            TimeSpan.FromSeconds(5));
    }

    /// <summary>Sends a file as the claim's first supporting document type through the page's upload window; the type's name.</summary>
    private static string UploadSupportingDocument(IRenderedComponent<App> app)
    {
        app.WaitForAssertion(() => app.FindAll("button").Single(b => b.TextContent.Contains("Upload Supporting Document")).Click(), TimeSpan.FromSeconds(5));
        app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll("select.document-type-select option")));
        // Skips options whose value is empty or "0", taking the first real document type.
        var type = app.FindAll("select.document-type-select option").First(o => o.GetAttribute("value") is { Length: > 0 } v && v != "0");
        app.Find("select.document-type-select").Change(type.GetAttribute("value"));
        // The last InputFile on the page is used, since the page can render more than one.
        app.WaitForAssertion(() => app.FindComponents<InputFile>().Last().UploadFiles(InputFileContent.CreateFromText("%PDF-1.4 statement", "statement.pdf", contentType: "application/pdf")));
        app.WaitForAssertion(() => app.FindAll(".document-upload-wrap button").Single(b => b.TextContent.Trim() == "Upload").Click());
        return type.TextContent.Trim();
    }

    [Fact]
    public async Task DocumentCards_AfterARefresh_ShowTheirOwnStatusAndDate_AsAReloadDoes()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var page = await ClaimPageAsync(portal, 101);
        var app = await portal.OpenAsync(page);
        // Collapses each card's text into single-space-separated words: Split with null separators
        // splits on any whitespace. That way only the words and their order are compared, not the
        // markup's layout.
        static string[] Cards(IRenderedComponent<App> app) => app.FindAll(".collapse .document-card-wrap")
            .Select(c => string.Join(" ", c.TextContent.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))).ToArray();
        app.WaitForAssertion(() => Assert.NotEmpty(Cards(app)), TimeSpan.FromSeconds(5));

        // A requested document is sent from another tab, then the page's own upload refreshes its list: the cards shift.
        var hashids = await portal.Context.Services.GetRequiredService<Task<IHashids>>();
        // This upload goes through the authorized client directly, so the open page is not told
        // about it.
        using var file = new MultipartFormDataContent { { new ByteArrayContent("%PDF-1.4 designation"u8.ToArray()), "files", "designation.pdf" } };
        var sent = await portal.Context.Services.GetRequiredService<IHttpClientFactory>().CreateClient(HttpClientNames.Authorized)
            .PostAsync($"Claimant/Claim/{hashids.Encode(101)}/DocumentUpload/{hashids.Encode(1003)}", file);
        Assert.True(sent.IsSuccessStatusCode);
        // The page's own upload then makes it refresh its document lists, which now include both
        // new documents.
        var type = UploadSupportingDocument(app);
        app.WaitForAssertion(() => Assert.Contains(type, app.FindAll(".collapse").Single(c => c.TextContent.Contains("Submitted Documents")).TextContent),
            TimeSpan.FromSeconds(5));

        // A new Portal that signs in and opens the same page amounts to a full reload. Its cards
        // must equal the refreshed page's cards, in the same order.
        using var reloaded = new Portal();
        await reloaded.SignInAsync();
        var again = await reloaded.OpenAsync(page);
        again.WaitForAssertion(() => Assert.Equal(Cards(again).Length, Cards(app).Length), TimeSpan.FromSeconds(5));
        Assert.Equal(Cards(again), Cards(app));
    }

    [Fact]
    public async Task Claimant_FillsARequestedFormAndOpensItsPdf()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var app = await portal.OpenAsync(await ClaimPageAsync(portal, 101));
        // Card finds the Beneficiary Statement card within the panel whose text contains the given
        // section name.
        AngleSharp.Dom.IElement Card(string section) => app.FindAll(".collapse").Single(c => c.TextContent.Contains(section))
            .QuerySelectorAll(".document-card-wrap").Single(c => c.TextContent.Contains("Beneficiary Statement"));

        app.WaitForAssertion(() => Card("Requested Documents").QuerySelector(".fill-out-form")!.Click(), TimeSpan.FromSeconds(5));
        app.WaitForAssertion(() => app.FindAll(".dynamic-form-wrap input[type=radio]").Single(r => r.GetAttribute("value") == "Spouse").Change("Spouse"));
        app.WaitForAssertion(() => app.Find(".dynamic-form-wrap textarea").Change("My husband's policy; I am the named beneficiary."));
        app.WaitForAssertion(() => app.Find(".dynamic-form-wrap textarea").Blur());
        app.WaitForAssertion(() => app.FindAll(".dynamic-form-wrap button").Single(b => b.TextContent == "Submit").Click());
        app.WaitForAssertion(() => Assert.NotEmpty(portal.Context.JSInterop.Invocations["verifyCaptcha"]));
        await portal.AnswerCaptchaAsync();

        // After the captcha is answered, the statement appears under Submitted Documents as
        // Pending Review.
        app.WaitForAssertion(() => Assert.Contains("Pending Review", Card("Submitted Documents").TextContent), TimeSpan.FromSeconds(5));
        Card("Submitted Documents").QuerySelectorAll(".material-icons-round").Single(i => i.TextContent == "picture_as_pdf").Click();
        app.WaitForAssertion(() => Assert.StartsWith("data:application/pdf;base64,", app.Find(".k-pdf-viewer iframe").GetAttribute("src")));
        var src = app.Find(".k-pdf-viewer iframe").GetAttribute("src")!;
        // The iframe source is a data URL followed by a '#' fragment. The base64 between the
        // prefix and the first '#' is decoded.
        var pdf = Convert.FromBase64String(src["data:application/pdf;base64,".Length..src.IndexOf('#')]);
        Assert.StartsWith("%PDF-", System.Text.Encoding.ASCII.GetString(pdf, 0, 5));
        Assert.Contains("/Subtype/Image", System.Text.Encoding.Latin1.GetString(pdf)); // the captured page
        // The downloaded file's name is shown on the page alongside the viewer.
        Assert.Contains("beneficiary-statement.pdf", app.Markup);
    }

    [Fact]
    public async Task Payments_ShowEachClaimsPaymentsOrNone()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var app = await portal.OpenAsync("/PaymentDetails");

        // Claim selects payment panels by their h3 text. Single() then requires exactly one panel
        // per claim.
        IEnumerable<AngleSharp.Dom.IElement> Claim(string label) => app.FindAll(".payment-beneficiary").Where(p => p.QuerySelector("h3")!.TextContent == label);
        app.WaitForAssertion(() =>
        {
            // Both checks run inside one wait because the payments load asynchronously.
            Assert.Equal(3, Claim("CS-25-0102-D").Single().QuerySelectorAll("tbody tr").Length);
            Assert.Contains("No payments have been made on this claim.", Claim("CS-23-0103-L").Single().TextContent);
        }, TimeSpan.FromSeconds(5));
        // The amount is shown formatted as currency, with a thousands separator and two decimals.
        Assert.Contains("$2,450.00", Claim("CS-25-0102-D").Single().TextContent);
    }
}
