/*
 * Tests the profile window as a signed-in user would use it, then checks the result on the server
 * through the authorized client. OpenProfileAsync counts GetProfile and SetProfile actions through
 * IActionSubscriber and waits until every requested load has been answered. Later answers replace
 * the forms' profile, so edits must wait. UntilSavedAsync polls the server's copy until a
 * condition holds. Most tests then open a second Portal to see what a reopened window shows. The
 * password test drives the sign-in service's own form through Portal.Browser and uses a finally
 * block to put the old password back.
 */
using System.Net.Http.Json;
using Bunit;
using Bunit.TestDoubles;
using Fluxor;
using Jaldalia.Business.Global.Client.Store.Profiles;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Models.BusinessModels.Account;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jaldalia.Tests.Jobs;

/// <summary>
/// The profile window of the signed-in menu: the profile, the preferences and the messages.
/// </summary>
public class ProfileTests
{
    /// <summary>
    /// Signs in, opens the profile window from the menu and the given tab, and waits until every profile load
    /// the window asked for has answered: each answer gives the forms a new profile, so edits wait for the last.
    /// </summary>
    private static async Task<(Portal Portal, IRenderedComponent<Jaldalia.Application.WebAssembly.ClaimantPortal.App> App)> OpenProfileAsync(
        string login = Portal.Claimant, string password = Portal.ClaimantPassword, string tab = "Profile")
    {
        // The portal is returned undisposed; each caller owns it and disposes it with using.
        var portal = new Portal();
        await portal.SignInAsync(login, password);
        var app = await portal.OpenAsync("/Claims");
        var (asked, answered) = (0, 0);
        var actions = portal.Context.Services.GetRequiredService<IActionSubscriber>();
        // The portal is the subscriber object. The counters use Interlocked because the actions
        // may be dispatched off the test's thread.
        actions.SubscribeToAction<GetProfile>(portal, _ => Interlocked.Increment(ref asked));
        actions.SubscribeToAction<SetProfile>(portal, _ => Interlocked.Increment(ref answered));
        async Task SettleAsync()
        {
            // Waits until at least one load has been asked for and every asked load has been
            // answered, giving up after 50 rounds of 100 ms.
            for (var wait = 0; asked == 0 || answered < asked; wait++)
            {
                Assert.True(wait < 50, $"{answered} of {asked} profile loads answered.");
                await Task.Delay(100);
            }
            // An empty InvokeAsync runs on the renderer's dispatcher, so a render queued by the
            // last answer completes before the test continues.
            await app.InvokeAsync(() => { });
        }

        app.WaitForAssertion(() => Assert.Contains("Welcome", app.Markup), TimeSpan.FromSeconds(5));
        app.Find(".nav-item.profile").Click();
        await SettleAsync();
        // Opening another tab can ask for a fresh load, so the wait is repeated.
        if (tab != "Profile")
        {
            app.FindAll(".profile-tabstrip-item").Single(t => t.TextContent == tab).Click();
            await SettleAsync();
        }
        return (portal, app);
    }

    /// <summary>The profile as the server keeps it, read through the program's authorized client.</summary>
    private static Task<Profile?> ServerProfileAsync(Portal portal) => portal.Context.Services.GetRequiredService<IHttpClientFactory>()
        .CreateClient(HttpClientNames.Authorized).GetFromJsonAsync<Profile>("/Account/Profile");

    /// <summary>Waits until the server's copy of the profile satisfies the condition.</summary>
    private static async Task UntilSavedAsync(Portal portal, Func<Profile, bool> saved)
    {
        // Polls the server's copy, failing after 50 rounds of 100 ms.
        for (var wait = 0; !saved((await ServerProfileAsync(portal))!); wait++)
        {
            Assert.True(wait < 50, "The profile was not saved.");
            await Task.Delay(100);
        }
    }

    [Fact]
    public async Task Profile_SavesPhoneAndSearchedAddress_AndReopensWithThem()
    {
        var (portal, app) = await OpenProfileAsync();
        using (portal)
        {
            // The phone is typed formatted, but the server keeps only the digits: "(555) 201-7777"
            // is saved as "5552017777".
            app.Find("#phone").Change("(555) 201-7777");
            // The search icon opens the address search field.
            app.Find(".autocomplete-search-wrap .search-icon.clickable").Click();
            app.Find(".autocomplete-search-wrap input[placeholder=Address]").Input("410 Pine");
            app.WaitForAssertion(() => app.FindAll(".autocomplete-search-wrap li").Single(li => li.TextContent.Contains("410 Pine Street")).Click(), TimeSpan.FromSeconds(5));
            app.WaitForAssertion(() => Assert.Contains("410 Pine Street", app.Find(".autocomplete-search-wrap input").GetAttribute("value")));
            // Submitting the form that contains #email saves the whole profile.
            app.Find("#email").Closest("form")!.Submit();
            await UntilSavedAsync(portal, p => p.PhoneNumber == "5552017777" && p.Address1 == "410 Pine Street");
        }

        var (again, reopened) = await OpenProfileAsync();
        using (again)
        {
            reopened.WaitForAssertion(() => Assert.Equal("(555) 201-7777", reopened.Find("#phone").GetAttribute("value")));
            // The reopened address line also carries the city, state and ZIP that came with the
            // chosen suggestion.
            Assert.StartsWith("410 Pine Street Burlington, VT 05401", reopened.Find(".autocomplete-search-wrap input").GetAttribute("value"));
        }
    }

    [Fact]
    public async Task Preferences_TurnedOffStayOff()
    {
        // The name encodes channel 2 and type 3, the same preference that the save check below
        // looks up.
        const string claimStatusByEmail = "input[name=nt_2_3]";
        var (portal, app) = await OpenProfileAsync(tab: "Preferences");
        using (portal)
        {
            app.WaitForAssertion(() => Assert.True(app.Find(claimStatusByEmail).HasAttribute("checked")), TimeSpan.FromSeconds(5));
            app.Find(claimStatusByEmail).Change(false);
            app.Find(".notification-wrap").Closest("form")!.Submit();
            await UntilSavedAsync(portal, p => !p.NotificationPreferences.Single(n => n.NotificationChannelId == 2 && n.NotificationTypeId == 3).Enabled);
        }

        var (again, reopened) = await OpenProfileAsync(tab: "Preferences");
        using (again)
        {
            reopened.WaitForAssertion(() => Assert.False(reopened.Find(claimStatusByEmail).HasAttribute("checked")), TimeSpan.FromSeconds(5));
            // The neighbouring nt_2_1 preference stays on, so only the changed box was turned off.
            Assert.True(reopened.Find("input[name=nt_2_1]").HasAttribute("checked"));
        }
    }

    [Fact]
    public async Task Message_ReadThenArchived_DropsTheUnreadCount()
    {
        const string subject = "Welcome to the claimant portal";
        var (portal, app) = await OpenProfileAsync("other@example.org", "Other#1", "Notification History");
        using var _ = portal;
        // Reads the unread badge. SingleOrDefault gives 0 when no badge is rendered.
        int Unread() => app.FindAll(".icon-button-wrap .count").Select(c => int.Parse(c.TextContent)).SingleOrDefault();
        var before = Unread();
        Assert.True(before > 0);

        app.Find(".icon-button-wrap .icon-button").Click();
        // Pressing the message's .new marker marks it read, which lowers the badge by one.
        app.FindAll(".chat .message-wrap").Single(m => m.TextContent.Contains(subject)).QuerySelector(".new")!.Click();
        app.WaitForAssertion(() => Assert.Equal(before - 1, Unread()), TimeSpan.FromSeconds(5));

        // Once read, the message moves to the read list, where it can be archived.
        app.WaitForAssertion(() => app.FindAll(".read-message-wrap").Single(m => m.TextContent.Contains(subject)).QuerySelector(".archive")!.Click());
        app.WaitForAssertion(() => Assert.DoesNotContain(subject, app.Find(".read-messages").TextContent), TimeSpan.FromSeconds(5));
        // Asks the server for unarchived messages to confirm the archive was saved.
        var kept = await portal.Context.Services.GetRequiredService<IHttpClientFactory>().CreateClient(HttpClientNames.Authorized)
            .GetFromJsonAsync<List<AccountMessage>>("/Account/Messages?archived=false");
        Assert.DoesNotContain(kept!, m => m.Subject == subject);
    }

    [Fact]
    public async Task Profile_InvalidEmail_ShowsTheModelsMessageAndIsNotSaved()
    {
        var (portal, app) = await OpenProfileAsync("other@example.org", "Other#1");
        using var _ = portal;
        var saved = (await ServerProfileAsync(portal))!.EmailAddress;

        app.Find("#email").Change("not-an-e-mail");
        app.Find("#email").Closest("form")!.Submit();
        // The exact message, spelling included, is the one the model's validation gives.
        app.WaitForAssertion(() => Assert.Equal("Not a valid Email Addess", app.Find("#email + .validation-message").TextContent));
        // After a short pause the server still has the old address, so the invalid form sent no
        // save.
        await Task.Delay(200);
        Assert.Equal(saved, (await ServerProfileAsync(portal))!.EmailAddress);
    }

    [Fact]
    public async Task ChangePassword_LoadsTheSignInServicesForm_AndTheNewPasswordSignsIn()
    {
        var (portal, app) = await OpenProfileAsync("other@example.org", "Other#1");
        using var _ = portal;
        app.Find(".pw").Click();
        // The first history entry is the password link's navigation. ForceLoad means a full page
        // load to the sign-in service instead of routing inside the app.
        var opened = portal.Context.Services.GetRequiredService<BunitNavigationManager>().History.First();
        Assert.True(opened.Options.ForceLoad, "The router would take the sign-in service's page.");

        async Task<string> ChangeAsync(string current, string next)
        {
            // Portal.Browser loads that page as the signed-in browser session, then posts the
            // change form with the current and new passwords.
            var form = await portal.Browser.GetStringAsync(new Uri(opened.Uri).PathAndQuery);
            Assert.Contains("Signed in as other@example.org.", form);
            var changed = await portal.Browser.PostAsync("identity/Account/ChangePassword", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["currentPassword"] = current, ["newPassword"] = next, ["confirmPassword"] = next, ["returnUrl"] = "/",
            }));
            return await changed.Content.ReadAsStringAsync();
        }

        Assert.Contains("Your password has been changed.", await ChangeAsync("Other#1", "Other#2"));
        // The finally block restores the original password so later sign-ins with it keep working.
        try
        {
            // After the change, the old password no longer gets tokens and the new one does.
            Assert.Null(await Portal.RequestTokensAsync("other@example.org", "Other#1"));
            Assert.NotNull(await Portal.RequestTokensAsync("other@example.org", "Other#2"));
        }
        finally
        {
            await ChangeAsync("Other#2", "Other#1");
        }
    }
}
