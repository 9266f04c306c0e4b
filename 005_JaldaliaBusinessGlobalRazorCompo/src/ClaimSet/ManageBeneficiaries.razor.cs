/*
 * Shows the beneficiaries (claimants) of one claim set, each with the coverages enabled for it,
 * and lets the user add, edit or remove them through an API reached over an authorized HTTP
 * client. On initialization, and whenever the child editor reports a change, ReloadData fetches
 * the claimants first and then the coverages, and a loader is rendered in place of everything else
 * while it runs. The Edit and Add buttons pass a beneficiary, or null for Add, to the captured
 * editor component. The Remove buttons store a pending beneficiary and open a modal, whose confirm
 * button sends the delete request. The OnChange parameter is raised with whether any beneficiaries
 * remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public partial class ManageBeneficiaries : ComponentBase
{
    /// <summary>
    /// Added as a bare attribute to every element so the scoped CSS selectors match; the same value
    /// is also written literally inside the raw markup strings below, so changing it means changing
    /// those too.
    /// </summary>
    private const string ScopeAttribute = "b-d9fsf09kab";

    [Inject] private IFtNotification NotificationComponent { get; set; }
    /// <summary>
    /// Awaited by each endpoint builder to read the application id, which is the only thing that
    /// selects a URL.
    /// </summary>
    [Inject] private Task<ClientApplicationInformation> ClientApplicationInformationTask { get; set; }
    [Inject] private IHttpClientFactory ClientFactory { get; set; }
    
    /// <summary>
    /// Encodes numeric ids for the URLs; if no value cascades in, the encode yields null and the
    /// URL segment is interpolated as empty.
    /// </summary>
    [CascadingParameter] public IHashids HashIds { get; set; }
    /// <summary>
    /// Receives true when at least one beneficiary is loaded or remains, otherwise false; raised
    /// after a successful load and after a successful removal.
    /// </summary>
    [Parameter] public EventCallback<bool> OnChange { get; set; }
    [Parameter, EditorRequired] public Models.BusinessModels.ClaimSetModels.ClaimSet ClaimSet { get; set; }

    /// <summary>
    /// Captured during rendering, so it is null until the first full render; ShowAddEditBeneficiary
    /// therefore calls it with a null-conditional.
    /// </summary>
    private CpEmployerAddEditBeneficiary _employerAddBeneficiaryComponent;
    private CpWindow _removeBeneWindow;
    
    /// <summary>
    /// While true, only the Loader is rendered, so the list, the window and the editor are all out
    /// of the tree.
    /// </summary>
    private bool _loading;
    private List<ClaimSetClaimantEdit> _beneficiaries = new();
    /// <summary>
    /// Used both to list each beneficiary's enabled coverages and as the choice list handed to the
    /// editor.
    /// </summary>
    private List<IClaimSetProductCoverage> _coverages = new();

    /// <summary>
    /// Bound to the window's Visible parameter; the window can also set it back to false through
    /// VisibleChanged.
    /// </summary>
    private bool _showDeleteWindow { get; set; }
    /// <summary>
    /// Assigned inside GetClaimantsEndpoint before its first await, so it is set before the first
    /// full render that passes it to the editor.
    /// </summary>
    private string _hashedClaimSetId;
    /// <summary>
    /// Beneficiary awaiting confirmation in the modal; it is not cleared after removal or when the
    /// window closes.
    /// </summary>
    private ClaimSetClaimantEdit _pendingDeleteBene;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Early return: no other content or sequence numbers are emitted while loading.
        if (_loading)
        {
            builder.OpenComponent<Loader>(0);
            builder.CloseComponent();
            return;
        }

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "beneficiaries-list");
        builder.AddAttribute(3, ScopeAttribute);

        foreach (var bene in _beneficiaries)
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "beneficiary");
            builder.AddAttribute(6, ScopeAttribute);

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "info");
            builder.AddAttribute(9, ScopeAttribute);
            // The name line is picked by the type string, and only the matching nested object is
            // read; any other string renders no name.
            switch (bene.PayeeBeneficiaryType)
            {
                case "Company":
                    builder.OpenElement(10, "p");
                    builder.AddAttribute(11, "class", "name");
                    builder.AddAttribute(12, ScopeAttribute);
                    builder.AddContent(13, bene.Company.CompanyName);
                    builder.CloseElement();
                    break;
                case "Estate":
                    builder.OpenElement(14, "p");
                    builder.AddAttribute(15, "class", "name");
                    builder.AddAttribute(16, ScopeAttribute);
                    builder.AddContent(17, bene.Estate.EstateName);
                    builder.CloseElement();
                    break;
                case "Individual":
                    builder.OpenElement(18, "p");
                    builder.AddAttribute(19, "class", "name");
                    builder.AddAttribute(20, ScopeAttribute);
                    builder.AddContent(21, bene.Individual.FirstName);
                    builder.AddContent(22, " ");
                    builder.AddContent(23, bene.Individual.LastName);
                    builder.CloseElement();
                    break;
                case "Trust":
                    builder.OpenElement(24, "p");
                    builder.AddAttribute(25, "class", "name");
                    builder.AddAttribute(26, ScopeAttribute);
                    builder.AddContent(27, bene.Trust.TrustName);
                    builder.CloseElement();
                    break;
            }
            builder.AddMarkupContent(28, "<span class=\"dash\" b-d9fsf09kab>&mdash;</span>");

            // All returns true for an empty collection, so a beneficiary with no coverage entries
            // also shows "No Coverages Enabled".
            if (bene.ClaimSetProductClaimantCoverages.All(a => !a.Enabled))
            {
                builder.AddMarkupContent(29, "<p class=\"coverage\" b-d9fsf09kab>No Coverages Enabled</p>");
            }

            // Filters over _coverages, so the output follows its order and each coverage appears
            // once. Example: coverages with ids 1, 2, 3 and entries {2 enabled, 3 disabled} render
            // only coverage 2.
            var enabledCoverages = _coverages.Where(w =>
                bene.ClaimSetProductClaimantCoverages.Any(a => a.ClaimSetProductCoverageId == w.Id && a.Enabled));
            foreach (var coverage in enabledCoverages)
            {
                builder.OpenElement(30, "p");
                builder.AddAttribute(31, "class", "coverage");
                builder.AddAttribute(32, ScopeAttribute);
                builder.AddContent(33, coverage.ProductType);
                builder.AddContent(34, " - ");
                builder.AddContent(35, coverage.CoverageName);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.AddMarkupContent(36, "\r\n                ");
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "actions");
            builder.AddAttribute(39, ScopeAttribute);

            builder.OpenComponent<FtButton>(40);
            builder.AddComponentParameter(41, "ClassName", "edit micro");
            builder.AddComponentParameter(42, "Label", "Edit");
            // The lambda captures the foreach variable, which is fresh on each iteration, so each
            // row's button targets its own beneficiary.
            builder.AddComponentParameter(43, "OnClick", EventCallback.Factory.Create(this, () => ShowAddEditBeneficiary(bene)));
            builder.CloseComponent();

            builder.AddMarkupContent(44, "\r\n                    ");
            builder.OpenComponent<FtButton>(45);
            builder.AddComponentParameter(46, "ClassName", "remove micro");
            builder.AddComponentParameter(47, "Label", "Remove");
            builder.AddComponentParameter(48, "OnClick", EventCallback.Factory.Create(this, () => ShowRemoveBeneficiary(bene)));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        // A single confirmation window sits after the loop and is shared by all rows; its content
        // depends on _pendingDeleteBene.
        builder.OpenComponent<CpWindow>(49);
        builder.AddComponentParameter(50, "WindowTitle", "Remove Beneficiary");
        builder.AddComponentParameter(51, "IsModal", true);
        builder.AddComponentParameter(52, "Visible", _showDeleteWindow);
        builder.AddComponentParameter(53, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _showDeleteWindow = value));
        builder.AddAttribute(54, "ChildContent", (RenderFragment)(windowBuilder =>
        {
            // Leaves the window empty until a Remove button has chosen a beneficiary.
            if (_pendingDeleteBene == null)
            {
                return;
            }

            windowBuilder.OpenElement(55, "div");
            windowBuilder.AddAttribute(56, "class", "remove-wrap");
            windowBuilder.AddAttribute(57, ScopeAttribute);
            windowBuilder.AddMarkupContent(58, "<p class=\"confirm\" b-d9fsf09kab>Please press \"Remove Beneficiary\" below to confirm you wish to remove</p>");
            switch (_pendingDeleteBene.PayeeBeneficiaryType)
            {
                case "Company":
                    windowBuilder.OpenElement(59, "p");
                    windowBuilder.AddAttribute(60, "class", "name");
                    windowBuilder.AddAttribute(61, ScopeAttribute);
                    windowBuilder.AddContent(62, _pendingDeleteBene.Company.CompanyName);
                    windowBuilder.CloseElement();
                    break;
                case "Estate":
                    windowBuilder.OpenElement(63, "p");
                    windowBuilder.AddAttribute(64, "class", "name");
                    windowBuilder.AddAttribute(65, ScopeAttribute);
                    windowBuilder.AddContent(66, _pendingDeleteBene.Estate.EstateName);
                    windowBuilder.CloseElement();
                    break;
                case "Individual":
                    windowBuilder.OpenElement(67, "p");
                    windowBuilder.AddAttribute(68, "class", "name");
                    windowBuilder.AddAttribute(69, ScopeAttribute);
                    windowBuilder.AddContent(70, _pendingDeleteBene.Individual.FirstName);
                    windowBuilder.AddContent(71, " ");
                    windowBuilder.AddContent(72, _pendingDeleteBene.Individual.LastName);
                    windowBuilder.CloseElement();
                    break;
                case "Trust":
                    windowBuilder.OpenElement(73, "p");
                    windowBuilder.AddAttribute(74, "class", "name");
                    windowBuilder.AddAttribute(75, ScopeAttribute);
                    windowBuilder.AddContent(76, _pendingDeleteBene.Trust.TrustName);
                    windowBuilder.CloseElement();
                    break;
            }

            windowBuilder.OpenComponent<FtButton>(77);
            windowBuilder.AddComponentParameter(78, "Label", "Remove Beneficiary");
            // The closure reads _pendingDeleteBene when clicked, not when rendered, so it removes
            // whichever beneficiary is pending at that moment.
            windowBuilder.AddComponentParameter(79, "OnClick", EventCallback.Factory.Create(this, () => RemoveBeneficiary(_pendingDeleteBene)));
            windowBuilder.CloseComponent();
            windowBuilder.CloseElement();
        }));
        builder.AddComponentReferenceCapture(80, value => _removeBeneWindow = (CpWindow)value);
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(81, "\r\n    ");
        builder.OpenElement(82, "div");
        builder.AddAttribute(83, ScopeAttribute);

        builder.OpenComponent<FtButton>(84);
        // Passing null asks the editor for a new beneficiary rather than an existing one.
        builder.AddComponentParameter(85, "OnClick", EventCallback.Factory.Create(this, () => ShowAddEditBeneficiary(null)));
        builder.AddComponentParameter(86, "Label", "Add Beneficiary");
        builder.AddComponentParameter(87, "ClassName", "micro");
        builder.CloseComponent();

        builder.AddMarkupContent(88, "\r\n        ");
        builder.OpenComponent<CpEmployerAddEditBeneficiary>(89);
        builder.AddComponentParameter(90, "HashedClaimSetId", _hashedClaimSetId);
        builder.AddComponentParameter(91, "Coverages", _coverages);
        // Any save in the editor triggers a full reload of both claimants and coverages.
        builder.AddComponentParameter(92, "OnChange", EventCallback.Factory.Create(this, ReloadData));
        builder.AddComponentReferenceCapture(93, value => _employerAddBeneficiaryComponent = (CpEmployerAddEditBeneficiary)value);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Builds the claimants URL and, as a side effect, caches the hashed claim set id for the
    /// editor. Only the Employer application is mapped, giving
    /// "/Employer/ClaimSet/{hash}/Claimants"; any other id throws InvalidOperationException, which
    /// propagates out of ReloadData.
    /// </summary>
    private async Task<string> GetClaimantsEndpoint()
    {
        _hashedClaimSetId = HashIds?.Encode(ClaimSet.Id);
        var info = await ClientApplicationInformationTask;
        return info.ApplicationId switch
        {
            ApplicationIds.Employer => $"/Employer/ClaimSet/{_hashedClaimSetId}/Claimants",
            _ => throw new InvalidOperationException()
        };
    }

    /// <summary>
    /// Same Employer-only mapping as above, but it encodes the id inline rather than reading the
    /// cached field.
    /// </summary>
    private async Task<string> GetCoveragesEndpoint()
    {
        var info = await ClientApplicationInformationTask;
        return info.ApplicationId switch
        {
            ApplicationIds.Employer => $"Employer/ClaimSet/{HashIds?.Encode(ClaimSet.Id)}/Coverages",
            _ => throw new InvalidOperationException()
        };
    }

    /// <summary>
    /// The delete targets the claimant's carrier product id, not the claim set id, encoded into
    /// "/Employer/Claim/{hash}".
    /// </summary>
    private async Task<string> DeleteClaimantEndpoint(int claimantCarrierProductId)
    {
        var hashedClaimantCarrierProductId = HashIds?.Encode(claimantCarrierProductId);
        var info = await ClientApplicationInformationTask;
        return info.ApplicationId switch
        {
            ApplicationIds.Employer => $"/Employer/Claim/{hashedClaimantCarrierProductId}",
            _ => throw new InvalidOperationException()
        };
    }
    
    /// <summary>
    /// The editor handles both add and edit from the beneficiary it is given; a re-render is then
    /// requested so its state appears.
    /// </summary>
    private void ShowAddEditBeneficiary(ClaimSetClaimantEdit beneficiary)
    {
        _employerAddBeneficiaryComponent?.AddEdit(beneficiary);
        StateHasChanged();
    }

    /// <summary>
    /// On success, the beneficiary is removed from the local list by reference, without reloading,
    /// and the window is hidden. OnChange then reports whether any are left, so removing the last
    /// one sends false. On failure, the API message is shown and the window stays open.
    /// </summary>
    private async Task RemoveBeneficiary(ClaimSetClaimantEdit bene)
    {
        var http = ClientFactory.CreateClient(HttpClientNames.Authorized);
        var result = await http.DeleteToApiAsync(await DeleteClaimantEndpoint(bene.ClaimantCarrierProductId) ?? "");

        if (result.Successful)
        {
            _beneficiaries.Remove(bene);
            NotificationComponent?.Show(result.Message, "success");
            _showDeleteWindow = false;
            await OnChange.InvokeAsync(_beneficiaries?.Any() == true);
        }
        else
        {
            NotificationComponent?.Show(result.Message, "error");
        }
    }

    /// <summary>
    /// No explicit StateHasChanged is needed because it runs from an EventCallback created for this
    /// component, which re-renders the component after the handler.
    /// </summary>
    private void ShowRemoveBeneficiary(ClaimSetClaimantEdit bene)
    {
        _showDeleteWindow = true;
        _pendingDeleteBene = bene;
    }

    /// <summary>
    /// The first render happens during ReloadData's StateHasChanged call, so the loader appears
    /// before the requests complete.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await ReloadData();
        await base.OnInitializedAsync();
    }

    /// <summary>
    /// The two requests run one after the other on the same client, and the coverages request runs
    /// even if the claimants request failed. In that case the earlier beneficiary list is kept.
    /// </summary>
    private async Task ReloadData()
    {
        _loading = true;
        // Forces the loader to render before the first await; without this the loading state would
        // not be shown during a reload triggered by the editor.
        StateHasChanged();
        var http = ClientFactory.CreateClient(HttpClientNames.Authorized);
        var response = await http.GetFromApiAsync<List<ClaimSetClaimantEdit>>(await GetClaimantsEndpoint() ?? "");
        if (response.Successful)
        {
            _beneficiaries = response.Result;
            // Null-conditional with == true turns a null or empty result into false.
            await OnChange.InvokeAsync(_beneficiaries?.Any() == true);
        }
        else
        {
            NotificationComponent?.Show("No Beneficiaries Found.", "error");
        }

        var coverageResponse = await http.GetFromApiAsync<List<ClaimSetProductCoverage>>(await GetCoveragesEndpoint() ?? "");
        if (coverageResponse.Successful)
        {
            // Copies the results into a list typed by the interface, the element type that
            // _coverages and the editor's Coverages parameter use.
            _coverages = new List<IClaimSetProductCoverage>(coverageResponse.Result);
        }
        else
        {
            NotificationComponent?.Show("No Beneficiaries Found.", "error");
        }
        // Cleared only after both requests finish, then a re-render shows the list.
        _loading = false;
        StateHasChanged();
    }
}
