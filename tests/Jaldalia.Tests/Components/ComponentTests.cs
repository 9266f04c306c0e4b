using Bunit;
using Jaldalia.Business.Global.RazorComponents.Claims;
using Jaldalia.Business.Global.RazorComponents.Documents;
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
        await portal.Context.Services.GetRequiredService<Fluxor.IStore>().InitializeAsync();
        var list = portal.Context.Render<ClaimList>();

        list.WaitForAssertion(() => Assert.Equal(3, list.FindAll(".claim-list-card").Count));
        var closed = list.FindAll(".claim-card").Single(c => c.TextContent.Contains("Closed"));
        Assert.Single(closed.QuerySelectorAll(".claim-list-card"));
        Assert.Contains("103", closed.TextContent);
        Assert.DoesNotContain("104", list.Markup);
    }

    [Fact]
    public async Task Upload_RefusesExtensionAndSizeTheSettingsDoNotAllow()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var shown = portal.Notifications();

        var picker = portal.Context.Render<FtUploadDocument>();
        picker.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("text", "tool.exe"));
        Assert.Contains("1 Files do not have acceptable extensions.", shown);

        var button = portal.Context.Render<UploadButton>(p => p.Add(b => b.Endpoint, "Claimant/Claim/x/DocumentUpload/y"));
        button.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary(new byte[10485761], "big.pdf", contentType: "application/pdf"));
        button.WaitForAssertion(() => Assert.Contains(shown, text => text.StartsWith("Unable to upload big.pdf as it exceeds the maximum")), TimeSpan.FromSeconds(10));
    }
}
