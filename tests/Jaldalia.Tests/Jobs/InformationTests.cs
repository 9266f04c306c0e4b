/*
 * Drives the portal's information pages through bUnit, each test with its own Portal disposed at
 * the end, opening a route and waiting for the markup before checking it. The tests cover the
 * FAQ's collapsed answers, the text of the success pages, the menu's phone popup, privacy link and
 * back button, and the SSN check on the docs page.
 */
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jaldalia.Tests.Jobs;

/// <summary>
/// The FAQ, the information pages and the menu's help.
/// </summary>
public class InformationTests
{
    [Fact]
    public async Task Faq_ShowsQuestionsAndOpensAnAnswer()
    {
        using var portal = new Portal();
        var app = await portal.OpenAsync("/FAQ");

        app.WaitForAssertion(() => Assert.Contains("How do I register for the claimant portal?", app.Markup));
        // This runs after the question has appeared, so the answer is known to be missing before
        // the click and not merely late.
        Assert.DoesNotContain("enter the code printed on the letter", app.Markup);
        // First picks the panel whose header contains the question, and it throws if no header
        // matches.
        app.FindAll(".k-panelbar-item-text").First(e => e.TextContent.Contains("How do I register")).Click();
        app.WaitForAssertion(() => Assert.Contains("enter the code printed on the letter", app.Markup));
    }

    [Theory]
    [InlineData("/Success")]
    [InlineData("/LifeSuccess")]
    [InlineData("/SuccessRegistering")]
    public async Task SuccessPages_ShowTheirText(string page)
    {
        using var portal = new Portal();
        var app = await portal.OpenAsync(page);

        // The word is matched without regard to case in the inner HTML of the page's .wrap
        // element.
        app.WaitForAssertion(() => Assert.Contains("success", app.Find(".wrap").InnerHtml, StringComparison.OrdinalIgnoreCase));
    }

    [Fact]
    public async Task Menu_PhonePopupCallsTheHelpDesk()
    {
        using var portal = new Portal();
        var app = await portal.OpenAsync("/Index");

        // The click sits inside WaitForAssertion, so it is retried until the menu shows exactly
        // one icon button whose trimmed text is phone; Single throws while there are none or
        // several.
        app.WaitForAssertion(() => app.FindAll(".menu .icon-button").Single(e => e.TextContent.Trim() == "phone").Click());
        app.WaitForAssertion(() => Assert.Equal("tel:8005550142", app.Find(".pop-phone a").GetAttribute("href")));
        Assert.Equal("(800) 555-0142", app.Find(".pop-phone a").TextContent);
    }

    [Fact]
    public async Task Menu_LinksThePrivacyStatementAndGoesBackFromAClaim()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        // The claim route takes an encoded id, so the test awaits the registered Hashids encoder
        // and encodes claim 101 with it.
        var claim = (await portal.Context.Services.GetRequiredService<Task<HashidsNet.IHashids>>()).Encode(101);
        var app = await portal.OpenAsync($"/Claims/{claim}");

        app.WaitForAssertion(() => Assert.Equal("/Claimant/Portal/PrivacyStatement", app.Find(".privacy-policy").GetAttribute("href")));
        app.WaitForAssertion(() => app.Find(".menu .back .icon-button").Click());
        // The back button moves the NavigationManager, so its Uri shows where the click led.
        Assert.EndsWith("/Claims", portal.Context.Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().Uri);
    }

    [Fact]
    public async Task Docs_ShowsTheStyleGuide()
    {
        using var portal = new Portal();
        var app = await portal.OpenAsync("/docs");

        app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll(".wrap input")));
        Assert.Contains("SSN", app.Find(".wrap").TextContent);

        // The first SSN must leave an invalid-input marker under .ssn and the second must leave
        // none, both on the same rendered page.
        foreach (var (ssn, valid) in new[] { ("000-12-3456", false), ("234-56-7890", true) })
        {
            app.Find("#ssn").Change(ssn);
            // Change and then Blur raise both events on the field before the check.
            app.Find("#ssn").Blur();
            app.WaitForAssertion(() => Assert.Equal(valid, app.FindAll(".ssn .invalid-input").Count == 0));
        }
    }
}
