using Bunit;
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
    public async Task SignIn_RefusesWrongPassword()
    {
        Assert.Null(await Portal.RequestTokensAsync(Portal.Claimant, "wrong"));
    }
}
