using System.Text.Json;
using System.Text.RegularExpressions;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jaldalia.Tests.Jobs;

/// <summary>
/// A claimant registers with the passcode of their letter and signs in; and the registration form.
/// </summary>
public class RegistrationTests
{
    /// <summary>Jordan Reyes's letter code (seed.json), an account not registered yet; Alex Claimant's is HV9C3P5X.</summary>
    private const string LetterCode = "HV4R7K2M";
    private const string Email = "jordan@example.org";
    private const string Password = "Jordan#1";

    private static void Next(IRenderedComponent<Jaldalia.Application.WebAssembly.ClaimantPortal.App> app) =>
        app.WaitForAssertion(() => app.FindAll(".k-wizard-buttons button").Single(b => b.TextContent == "Next" && !b.HasAttribute("disabled")).Click());

    /// <summary>
    /// The one-time code of the newest e-mail to the address since the given time, from the outbox the
    /// in-process server writes under its content root (BackEndServices:Outbox, "outbox").
    /// </summary>
    private static string? OneTimeCode(string address, DateTime since)
    {
        var manifest = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "MvcTestingAppManifest.json")));
        var root = manifest.RootElement.GetProperty(typeof(global::Program).Assembly.FullName!).GetString()!;
        var outbox = Path.Combine(root, "outbox");
        if (!Directory.Exists(outbox)) return null;
        return Directory.GetDirectories(outbox, "email-*")
            .Select(d => JsonDocument.Parse(File.ReadAllText(Path.Combine(d, "message.json"))).RootElement)
            .Where(m => m.GetProperty("Received").GetDateTime() >= since
                        && m.GetProperty("To").EnumerateArray().Any(t => t.GetProperty("Address").GetString() == address))
            .OrderByDescending(m => m.GetProperty("Received").GetDateTime())
            .Select(m => Regex.Match(m.GetProperty("Body").GetString()!, @"passcode .* is (\d{6})").Groups[1].Value)
            .FirstOrDefault();
    }

    [Fact]
    public async Task Register_NewClaimantRegistersWithTheLetterCodeAndSignsIn()
    {
        var started = DateTime.UtcNow.AddSeconds(-1);
        using var portal = new Portal();
        var shown = portal.Notifications();
        var app = await portal.OpenAsync("/Register");
        app.WaitForAssertion(() => Assert.Contains("Register for the claimant portal", app.Markup), TimeSpan.FromSeconds(5));

        Next(app);
        app.WaitForAssertion(() => app.Find("#passcode").Change(LetterCode));
        Next(app);
        app.WaitForAssertion(() => Assert.Equal(Email, app.Find("#email").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Assert.Contains("from Harborview Mutual in digital form", app.Markup);

        app.Find("#confirm-email").Change("jordan@example.com");
        app.Find("#password").Change(Password);
        app.Find("#confirm-password").Change(Password);
        app.Find("#conset").Change(true);
        Next(app);
        app.WaitForAssertion(() => Assert.Contains("Emails must match", app.Markup));
        Assert.Empty(app.FindAll("#one-time-passcode"));

        app.Find("#confirm-email").Change(Email);
        Next(app);
        app.WaitForAssertion(() => Assert.Equal(Email, app.Find("#login").GetAttribute("value")), TimeSpan.FromSeconds(5));
        // Started, not active yet: the sign-in refuses the new password.
        Assert.Null(await Portal.RequestTokensAsync(Email, Password));

        app.Find("#one-time-passcode").Change("wrong");
        Next(app);
        app.WaitForAssertion(() => Assert.Contains("Please enter the correct code.", shown));
        Assert.NotEmpty(app.FindAll("#one-time-passcode"));

        var code = OneTimeCode(Email, started);
        Assert.Matches(@"^\d{6}$", code);
        app.Find("#one-time-passcode").Change(code);
        Next(app);
        // The page waits five seconds, then goes to sign in; only the address is checked, since the
        // sign-in page needs the browser's authentication service.
        var navigation = portal.Context.Services.GetRequiredService<NavigationManager>();
        var signIn = new TaskCompletionSource<string>();
        navigation.LocationChanged += (_, e) => signIn.TrySetResult(e.Location);
        app.WaitForAssertion(() => Assert.Contains("Thank you for completing your registration.", app.Markup), TimeSpan.FromSeconds(5));
        Assert.Contains("Your email has been validated, you are now being redirected to log in.", shown);
        Assert.EndsWith("/Authentication/Login", await signIn.Task.WaitAsync(TimeSpan.FromSeconds(10)));

        var tokens = await Portal.RequestTokensAsync(Email, Password);
        Assert.False(string.IsNullOrEmpty(tokens?.GetProperty("access_token").GetString()));

        // Registered now: the same letter code is refused.
        using var again = new Portal();
        var refused = again.Notifications();
        var page = await again.OpenAsync("/Register");
        Next(page);
        page.WaitForAssertion(() => page.Find("#passcode").Change(LetterCode));
        Next(page);
        page.WaitForAssertion(() => Assert.Contains("Unable to activate account! Please check your information and try again.", refused), TimeSpan.FromSeconds(5));
    }

    [Theory]
    [InlineData("NOSUCH99")]
    [InlineData("HV9C3P5X")]
    public async Task Register_AnUnknownOrUsedPasscodeShowsItsMessageAndStays(string passcode)
    {
        using var portal = new Portal();
        var shown = portal.Notifications();
        var app = await portal.OpenAsync("/Register");
        Next(app);
        app.WaitForAssertion(() => app.Find("#passcode").Change(passcode));
        Next(app);
        app.WaitForAssertion(() => Assert.Contains("Unable to activate account! Please check your information and try again.", shown), TimeSpan.FromSeconds(5));
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".k-wizard-buttons button"), b => !b.HasAttribute("disabled")));
        Assert.Equal(passcode, app.Find("#passcode").GetAttribute("value"));
        Assert.Empty(app.FindAll("#email"));
    }

    [Fact]
    public async Task RegisterAccount_SubmitsTheRegistrationFormAndShowsSuccess()
    {
        using var portal = new Portal();
        var app = await portal.OpenAsync("/RegisterAccount");
        app.WaitForAssertion(() => Assert.Contains("Letter code", app.Markup), TimeSpan.FromSeconds(5));

        void Fill(string label, string value)
        {
            AngleSharp.Dom.IElement Input() =>
                app.FindAll(".wrap label").First(l => l.TextContent.StartsWith(label)).ParentElement!.QuerySelector("input, textarea, select")!;
            app.WaitForAssertion(() => Input().Change(value));
            app.WaitForAssertion(() => Input().Blur());
        }

        Fill("First name", "Casey");
        Fill("Last name", "Newman");
        Fill("E-mail address", "casey@example.org");
        Fill("Letter code", "HV4R7K2M");
        app.FindAll(".wrap button").Single(b => b.TextContent == "Submit").Click();
        app.WaitForAssertion(() => Assert.NotEmpty(portal.Context.JSInterop.Invocations["verifyCaptcha"]));
        await portal.AnswerCaptchaAsync();

        var navigation = portal.Context.Services.GetRequiredService<NavigationManager>();
        app.WaitForAssertion(() => Assert.EndsWith("/SuccessRegistering", navigation.Uri), TimeSpan.FromSeconds(5));
        app.WaitForAssertion(() => Assert.Contains("Your account has been registered successfully", app.Markup));
    }
}
