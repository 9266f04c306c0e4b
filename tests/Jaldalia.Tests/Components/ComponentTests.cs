/*
 * Renders two shared components inside Portal's bUnit context after sign-in, using the portal's
 * registrations and the claims and settings its server answers with. The claim list reads its
 * claims through the Fluxor store, so that test initializes the store before rendering. The upload
 * test reads the texts the component shows through portal.Notifications(), checking each refusal
 * that happens before any file is sent.
 */
using Bunit;
using Jaldalia.Business.Global.RazorComponents.Claims;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jaldalia.Tests.Components;

/// <summary>
/// The component rules the claimant's jobs rest on, rendered with the program's registrations
/// against the stand-in server.
/// </summary>
public class ComponentTests
{
    [Fact]
    public async Task ClaimList_SplitsOpenFromClosedAndLeavesOutDisabled()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        // The store is initialized before rendering so the list's claim load goes through the
        // registered effects and reducers.
        await portal.Context.Services.GetRequiredService<Fluxor.IStore>().InitializeAsync();
        var list = portal.Context.Render<ClaimList>();

        // The claims arrive asynchronously, so the test waits for an open claim's number before
        // querying the cards.
        list.WaitForAssertion(() => Assert.Contains("CS-25-0101-L", list.Markup));
        // Exactly one card mentions Closed, and its nested list card holds the closed claim.
        // Because that claim's number appears only once in the whole list, closed claims are not
        // also listed with the open ones.
        var closed = list.FindAll(".claim-card").Single(c => c.TextContent.Contains("Closed"));
        Assert.Equal("Claim Number: CS-23-0103-L", closed.QuerySelector(".claim-list-card .claim-id")!.TextContent);
        Assert.Single(closed.QuerySelectorAll(".claim-list-card"));
        Assert.Single(list.FindAll(".claim-id"), e => e.TextContent.Contains("CS-23-0103-L"));
        // Any claim number starting with CS-24-0104 is absent, because the check matches on that
        // prefix.
        Assert.DoesNotContain("CS-24-0104", list.Markup);
    }

    [Fact]
    public async Task Upload_RefusesExtensionAndSizeTheSettingsDoNotAllow()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var shown = portal.Notifications();
        var upload = portal.Context.Render<Jaldalia.Business.Global.RazorComponents.CpFileDragAndDrop<Jaldalia.Business.Models.ResponseModels.UploadDocumentResponse>>(
            p => p.Add(c => c.Endpoint, "Claimant/Claim/x/SupportingDocumentUpload/1"));

        // The .exe is refused on its extension alone, and the refusal counts the rejected files.
        upload.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("text", "tool.exe"));
        upload.WaitForAssertion(() => Assert.Contains("1 Files do not have acceptable extensions.", shown));

        // 10485761 bytes is one byte over 10 × 1048576 = 10485760. The pdf therefore passes the
        // extension check but has to fail the size check once Upload is pressed.
        upload.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary(new byte[10485761], "big.pdf", contentType: "application/pdf"));
        // The click is retried inside the wait because the Upload button only appears after the
        // file has been taken in.
        upload.WaitForAssertion(() => upload.FindAll("button").Single(b => b.TextContent.Trim() == "Upload").Click());
        upload.WaitForAssertion(() => Assert.Contains(shown, text => text.StartsWith("Unable to upload big.pdf as it exceeds the maximum")));
    }
}
