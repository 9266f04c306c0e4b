/*
 * Fetches the template summaries for the carrier product once, when the component initializes.
 * When a template is chosen, its id goes back to the parent through the TemplateIdChanged
 * callback, which pairs with TemplateId for two-way binding.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Models.BusinessModels;

namespace Jaldalia.Business.Global.RazorComponents.ManualLetters;

public partial class ManualLetterTemplateSelect
{
    private HttpClient _http;
    [Parameter]
    public int TemplateId { get; set; }
    [Parameter]
    public int CarrierProductId { get; set; }
    [Parameter]
    public EventCallback<int> TemplateIdChanged { get; set; }

    private async Task SetTemplateId(object item)
    {
        // Any selection that is not a boxed int is dropped silently, so the parent is not notified
        // of it.
        if (item is not int id) return;
        await TemplateIdChanged.InvokeAsync(id);
    }

    protected override async Task OnInitializedAsync()
    {
        _http = _clientFactory.CreateClient(HttpClientNames.Authorized);
        var response = await _http.GetFromApiAsync<List<ManualLetterTemplateSummary>>($"Examiner/ManualLetter/Templates/{CarrierProductId}");
        // If the call fails or returns no result, _templates keeps its earlier value rather than
        // being set to null.
        if (response.Successful && response.Result != null)
        {
            _templates = response.Result;
        }
        await base.OnInitializedAsync();
    }
}
