/*
 * Drives the whole portal App through bUnit via Portal.OpenAsync, moving through the dynamic forms
 * page by page as a visitor or a signed-in claimant. Fill finds each field by the start of its
 * label text. The submit flows wait for the page's verifyCaptcha JS call and then answer it with
 * AnswerCaptchaAsync before the form is sent. The last test files a claim under one account and
 * opens the claim list under a second account.
 */
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jaldalia.Tests.Jobs;

/// <summary>
/// Reporting and filing claims through the dynamic forms, and following them.
/// </summary>
public class ClaimJobsTests
{
    /// <summary>
    /// The field is the first input, textarea or select beside the first .wrap label starting with
    /// the given text. The label text therefore has to be unique enough on the current form page.
    /// </summary>
    private static void Fill(IRenderedComponent<Jaldalia.Application.WebAssembly.ClaimantPortal.App> app, string label, string value, bool blur = true)
    {
        // The element is looked up again on every call, so a re-render between the change and the
        // blur does not leave a stale element behind.
        AngleSharp.Dom.IElement Input() =>
            app.FindAll(".wrap label").First(l => l.TextContent.StartsWith(label)).ParentElement!.QuerySelector("input, textarea, select")!;
        app.WaitForAssertion(() => Input().Change(value));
        // Blur is what completes a text field's edit; selects are filled with blur false.
        if (blur)
        {
            app.WaitForAssertion(() => Input().Blur());
        }
    }

    [Fact]
    public async Task ReportForm_ShowsRequiresAndHidesByTheAnswer()
    {
        using var portal = new Portal();
        var app = await portal.OpenAsync("/ReportAClaim");
        app.WaitForAssertion(() => Assert.Contains("Was the death accidental?", app.Markup), TimeSpan.FromSeconds(5));
        Assert.DoesNotContain("Describe the accident", app.Markup);

        // Answering Yes reveals the follow-up question that was absent at first.
        app.FindAll(".wrap input[type=radio]").Single(r => r.GetAttribute("value") == "Yes").Change("Yes");
        app.WaitForAssertion(() => Assert.Contains("Describe the accident", app.Markup));
        app.FindAll(".wrap button").Single(b => b.TextContent == "Next").Click();
        // Next with the revealed field still empty produces its required message, so a field is
        // validated while it is shown.
        app.WaitForAssertion(() => Assert.Contains("Describe the accident is required.", app.Markup));

        app.FindAll(".wrap input[type=radio]").Single(r => r.GetAttribute("value") == "No").Change("No");
        // Answering No removes the follow-up question again, along with its message.
        app.WaitForAssertion(() => Assert.DoesNotContain("Describe the accident", app.Markup));
    }

    [Fact]
    public async Task Visitor_ReportsAClaimAndSeesSuccess()
    {
        using var portal = new Portal();
        var app = await portal.OpenAsync("/ReportAClaim");
        app.WaitForAssertion(() => Assert.Contains("Was the death accidental?", app.Markup), TimeSpan.FromSeconds(5));

        Fill(app, "First name", "Morgan");
        Fill(app, "Last name", "Claimant");
        Fill(app, "Date of death", "2026-11-01");
        app.FindAll(".wrap input[type=radio]").Single(r => r.GetAttribute("value") == "No").Change("No");
        app.FindAll(".wrap button").Single(b => b.TextContent == "Next").Click();
        // The E-mail address label appearing marks the second page; First name and Last name now
        // resolve to that page's fields.
        app.WaitForAssertion(() => Assert.Contains("E-mail address", app.Markup));

        Fill(app, "First name", "Jamie");
        Fill(app, "Last name", "Reporter");
        Fill(app, "E-mail address", "jamie@example.org");
        Fill(app, "Phone number", "(614) 555-0199");
        app.Find(".wrap input[placeholder=Address]").Input("1500 Main");
        // Typing part of an address lists suggestions asynchronously. The matching one is clicked
        // inside the wait, which gives the lookup up to five seconds.
        app.WaitForAssertion(() => app.FindAll(".wrap li").Single(li => li.TextContent.Contains("1500 Main Street")).Click(), TimeSpan.FromSeconds(5));
        app.FindAll(".wrap button").Single(b => b.TextContent == "Next").Click();
        app.WaitForAssertion(() => Assert.Contains("Which of these can you send us?", app.Markup));

        app.FindAll(".wrap button").Single(b => b.TextContent == "Submit").Click();
        // Submit first calls verifyCaptcha through JS interop. Only after that call is the captcha
        // answered, letting the submission finish and navigate to /Success.
        app.WaitForAssertion(() => Assert.NotEmpty(portal.Context.JSInterop.Invocations["verifyCaptcha"]));
        await portal.AnswerCaptchaAsync();
        app.WaitForAssertion(() => Assert.EndsWith("/Success", portal.Context.Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().Uri), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task Claimant_FilesAClaimThatOnlyTheySee()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var app = await portal.OpenAsync("/FileClaim");
        app.WaitForAssertion(() => Assert.Contains("Date of event", app.Markup), TimeSpan.FromSeconds(5));

        // Takes the first option with a non-empty value, whichever product the server lists first.
        var product = app.Find(".wrap select option:not([value=''])").GetAttribute("value")!;
        // A select commits on change, so no blur is sent.
        Fill(app, "Product", product, blur: false);
        Fill(app, "Date of event", "2026-12-01");
        Fill(app, "Description", "Unable to work after back surgery.");
        app.FindAll(".wrap button").Single(b => b.TextContent == "Submit").Click();
        // A short pause lets the submit reach its captcha call before AnswerCaptchaAsync answers
        // it.
        await Task.Delay(200);
        await portal.AnswerCaptchaAsync();

        app.WaitForAssertion(() => Assert.Equal(4, app.FindAll(".claim-list-card").Count), TimeSpan.FromSeconds(5));
        // Single requires exactly one claim number containing CS-26-, which is the claim just
        // filed.
        var filed = app.FindAll(".claim-id").Select(e => e.TextContent).Single(t => t.Contains("CS-26-"));

        using var other = new Portal();
        // A fresh Portal signed in as a different account opens its own claim list. The filed
        // number must not appear there.
        await other.SignInAsync("other@example.org", "Other#1");
        var list = await other.OpenAsync("/Claims");
        list.WaitForAssertion(() => Assert.NotEmpty(list.FindAll(".claim-list-card")));
        Assert.DoesNotContain(filed, list.Markup);
    }
}
