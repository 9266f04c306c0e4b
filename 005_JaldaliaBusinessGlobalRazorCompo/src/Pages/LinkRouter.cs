/*
 * Turns a short link into an application URL and navigates to it. The RouteKey hash is decoded
 * into numbers, and each number is re-encoded on its own. The resulting per-id hashes are placed
 * into a path chosen by RouteId. This runs whenever parameters are set.
 */
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents.Pages;

[Route("/LinkRouter/{RouteId}/{RouteKey}")]
public class LinkRouter : ComponentBase
{
    [Inject] private Task<ClientApplicationInformation> _applicationInformationTask { get; set; }
    [Inject] private NavigationManager _navigationManager { get; set; }
    [Inject] private Task<IHashids> _hashIdsTask { get; set; }

    [Parameter]
    public string? RouteId { get; set; }
    [Parameter]
    public string? RouteKey { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        // The application information is awaited before navigating, but its result is not used
        // here.
        await _applicationInformationTask;
        IHashids hashIds = await _hashIdsTask;

        var hashedIds = Array.Empty<string>();

        if (RouteKey.HasContent())
        {
            // A key that decodes to two numbers, such as [12, 34], yields two separate hashes, one
            // per id. The "3" route needs exactly that pair.
            hashedIds = hashIds.Decode(RouteKey)
                .Select(s => hashIds.Encode(s))
                .ToArray();
        }

        // A key with too few ids for "1" or "3", like any unknown RouteId, goes to the unsupported
        // browser page.
        string url = RouteId switch
        {
            "0" => "/",
            "1" when hashedIds.Length >= 1 => $"/ClaimSet/{hashedIds[0]}",
            "3" when hashedIds.Length >= 2 => $"/ClaimSet/{hashedIds[0]}/Claim/{hashedIds[1]}",
            _ => "/BrowserNotSupported.html"
        };

        _navigationManager.NavigateTo(url);

        await base.OnParametersSetAsync();
    }
}
