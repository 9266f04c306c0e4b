using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jaldalia.Tests.Jobs;

/// <summary>
/// The portal's start: the visitor's view, and sign-in through the stand-in's sign-in service.
/// </summary>
public class StartTests
{
    [Fact]
    public async Task Visitor_SeesAgencyAndVisitorMenu()
    {
        using var portal = new Portal();
        var app = await portal.OpenAsync("/Index");

        app.WaitForAssertion(() => Assert.Contains("Harborview Mutual", app.Find(".banner").TextContent));
        Assert.Contains("Sign in", app.Find(".sidebar").TextContent);
        Assert.DoesNotContain("Sign out", app.Find(".sidebar").TextContent);
    }

    [Fact]
    public async Task Claimant_SignsInAndIsWelcomedOnClaims()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var app = await portal.OpenAsync("/Claims");

        app.WaitForAssertion(() => Assert.Contains("Welcome Alex Claimant", app.Markup));
        Assert.Contains("Sign out", app.Find(".sidebar").TextContent);
    }

    [Fact]
    public async Task MenuToggler_OpensTheMenu_AndStaysOnThePage()
    {
        using var portal = new Portal();
        var app = await portal.OpenAsync("/FAQ");
        app.WaitForAssertion(() => Assert.Contains("How do I register for the claimant portal?", app.Markup));

        app.Find(".navbar-toggler").Click();

        Assert.Equal("close", app.Find(".navbar-toggler").TextContent);
        Assert.EndsWith("/FAQ", portal.Context.Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().Uri);
    }

    [Fact]
    public async Task SignIn_RefusesWrongPassword()
    {
        Assert.Null(await Portal.RequestTokensAsync(Portal.Claimant, "wrong"));
    }
}
