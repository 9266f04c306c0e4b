/*
 * Loads the custom fields of the cascaded claimant carrier product once on initialization, using
 * the authorized named HTTP client. It exposes only the General tab fields that have a value,
 * ordered by sort number.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using System.Net.Http.Json;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.ResponseModels;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Claims;

public partial class ClaimCard : ComponentBase
{
    [Inject] private IHttpClientFactory _clientFactory { get; set; }
    [CascadingParameter] public int ClaimantCarrierProductId { get; set; }
    Popup fieldsPop;
    private List<ClaimantCustomField> fields { get; set; }
    /// <summary>
    /// This stays null until a load succeeds. The tab match ignores case, and fields with null or
    /// empty values are dropped.
    /// </summary>
    private IEnumerable<ClaimantCustomField> tabValueFields => fields?
        .Where(w => "General".Equals(w.TabName, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(w.Value))
        .OrderBy(o => o.SortNumber);

    protected override async Task OnInitializedAsync()
    {
        HttpClient httpClient = _clientFactory.CreateClient(HttpClientNames.Authorized);
        HttpResponseMessage response = await httpClient.GetAsync($"/Claimant/Claim/{ClaimantCarrierProductId}/GetFields");
        // On a non-success status, fields is left null, so tabValueFields is null too.
        if (response.IsSuccessStatusCode)
        {
            fields = await response.Content.ReadFromJsonAsync<List<ClaimantCustomField>>();
        }

        await base.OnInitializedAsync();
    }
}
