/*
 * Adds a beneficiary to a claim set, first creating a claimant profile when no existing claimant
 * is linked. Show opens the window and loads the claim set's coverages. LookUpSsn searches by an
 * encoded SSN and, on a hit, links the first claimant found. HandleValidSubmit checks coverages
 * and the match, creates the claimant if needed, posts the beneficiary, then dispatches
 * GetClaimSet to refresh the store. Each endpoint depends on the application id: Employer has its
 * own paths, Examiner and Nursetech share one, and any other id throws InvalidOperationException.
 */
using Fluxor;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Store.ClaimSets;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.PostModels;
using Jaldalia.Business.Models.RequestModels.Employer;
using Jaldalia.Business.Models.ResponseModels.Employer;
using static Jaldalia.Business.Utilities.Extensions.NumberExtensions;
using System.Net.Http.Json;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public partial class CpAddBeneficiary : ComponentBase
{
    [Inject] private IFtNotification NotificationComponent { get; set; } = null!;
    /// <summary>
    /// Awaited each time an endpoint is chosen, so the application id is read from this one task.
    /// </summary>
    [Inject] private Task<ClientApplicationInformation> _clientApplicationInformationTask { get; set; } = null!;
    [Inject] private IDispatcher _dispatcher { get; set; } = null!;
    [Inject] private IHttpClientFactory _clientFactory { get; set; } = null!;

    /// <summary>
    /// Cascaded from a parent component; LookUpSsn uses it so the SSN is encoded rather than placed
    /// in the URL as typed.
    /// </summary>
    [CascadingParameter] public IHashids Hashids { get; set; } = null!;
    [Parameter] public Models.BusinessModels.ClaimSetModels.ClaimSet? ClaimSet { get; set; }

    /// <summary>
    /// Goes into the beneficiary endpoint path and into the GetClaimSet refresh dispatch.
    /// </summary>
    [Parameter] public string? HashedClaimSetId { get; set; }

    private bool _showWindow = false;

    private CreateClaimantRequest _createClaimantRequest = new CreateClaimantRequest();
    private AddBeneficiaryRequest _createBeneficiaryRequest = new AddBeneficiaryRequest();
    /// <summary>
    /// Set only by LookUpSsn, to the first claimant of a search that returned any.
    /// </summary>
    private ClaimantSsnSearchResult? _matchedClaimant;

    public void Show()
    {
        _showWindow = true;
        // Flattens the coverages of every product in the claim set; with no ClaimSet the list is
        // empty, so the submit's coverage check will fail.
        _createBeneficiaryRequest.ClaimSetProductCoverages = ClaimSet?.ClaimSetProducts.SelectMany(s => s.Coverages) ?? [];
        StateHasChanged();
    }

    private async void HandleValidSubmit()
    {
        var http = _clientFactory.CreateClient(HttpClientNames.Authorized);

        // Checked before any network call, so an empty selection never creates a claimant.
        if (!_createBeneficiaryRequest.ClaimSetProductCoverageIds.Any())
        {
            NotificationComponent?.Show($"You must select at least one coverage.", "error");
            return;
        }

        // Applies only when a lookup linked a claimant; submitting form details that differ from
        // that record stops here instead of adding it.
        if (_createBeneficiaryRequest.ClaimantId.IsValidId() && _matchedClaimant != null && SubmittedValuesDoNotMatchExistingClaimant())
        {
            NotificationComponent?.Show("Please double check your input as the details don't match what is in our system.", "info");
            return;
        }

        // No valid linked claimant, so one is created from the form data before the beneficiary
        // can be added.
        if (!_createBeneficiaryRequest.ClaimantId.IsValidId())
        {
            var endpoint = (await _clientApplicationInformationTask).ApplicationId switch
            {
                ApplicationIds.Employer => "/Employer/Claimant",
                ApplicationIds.Examiner or ApplicationIds.Nursetech => "/Examiner/Claimant",
                _ => throw new InvalidOperationException()
            };
            
            var createClaimantResponse = await http.PostToApiAsync<CreateClaimantRequest, CreateClaimantResponse>(endpoint, _createClaimantRequest);
            if (createClaimantResponse.Successful)
            {
                // Result may be null even on success, leaving the id invalid, which the next check
                // reports.
                _createBeneficiaryRequest.ClaimantId = createClaimantResponse.Result?.ClaimantId;
            }

            if (!_createBeneficiaryRequest.ClaimantId.IsValidId())
            {
                NotificationComponent?.Show("Error adding beneficiary, failed to create profile.", "error");
                return;
            }
        }

        var endpointBeneficiary = (await _clientApplicationInformationTask).ApplicationId switch
        {
            ApplicationIds.Employer => $"/Employer/ClaimSet/{HashedClaimSetId}/Beneficiary",
            ApplicationIds.Examiner or ApplicationIds.Nursetech => $"/Examiner/ClaimSet/{HashedClaimSetId}/Beneficiary",
            _ => throw new InvalidOperationException()
        };
        
        // The claimant id here is either the one linked by the SSN lookup or the one just created.
        var addBeneficiaryResponse = await http.PostToApiAsync(endpointBeneficiary, _createBeneficiaryRequest);
        if (addBeneficiaryResponse.Successful)
        {
            NotificationComponent?.Show("Beneficiary successfully added.", "success");
            // The window closes only on success, so a failed post leaves the form filled for
            // another try.
            _showWindow = false;

            // Re-fetches the claim set so the store shows the new beneficiary.
            _dispatcher.Dispatch(new GetClaimSet(HashedClaimSetId, true));
        }
        else
        {
            NotificationComponent?.Show("Error adding beneficiary to claim.", "error");
        }
    }

    private bool SubmittedValuesDoNotMatchExistingClaimant()
    {
        // Relies on the caller having checked _matchedClaimant for null. All four fields must be
        // equal; one differing field, say the last name, returns true.
        return !(_matchedClaimant!.FirstName == _createClaimantRequest.FirstName &&
                 _matchedClaimant.LastName == _createClaimantRequest.LastName &&
                 _matchedClaimant.SSN == _createClaimantRequest.Ssn &&
                 _matchedClaimant.DateOfBirth == _createClaimantRequest.DateOfBirth);
    }

    private async Task LookUpSsn(string arg)
    {
        // Cleared first so a failed or empty search leaves no id from an earlier lookup, and
        // submit then creates a new claimant.
        _createBeneficiaryRequest.ClaimantId = null;
        
        var http = _clientFactory.CreateClient(HttpClientNames.Authorized);
        var hashedSsn = Hashids.EncodeHex(arg);
        
        var endpoint = (await _clientApplicationInformationTask).ApplicationId switch
        {
            ApplicationIds.Employer => $"/Employer/Claimant/Ssn/{hashedSsn}",
            ApplicationIds.Examiner or ApplicationIds.Nursetech => $"/Examiner/Claimant/Ssn/{hashedSsn}",
            _ => throw new InvalidOperationException()
        };
        
        var searchResponse = await http.GetAsync(endpoint);
        if (searchResponse.IsSuccessStatusCode)
        {
            var claimantSearchResult = await searchResponse.Content.ReadFromJsonAsync<ClaimantSsnSearchResponse>();
            if (claimantSearchResult?.Claimants?.Any() == true)
            {
                // When several claimants share the SSN, only the first is used.
                _matchedClaimant = claimantSearchResult.Claimants.First();
                _createBeneficiaryRequest.ClaimantId = _matchedClaimant.ClaimantId;
            }
        }
    }

    /// <summary>
    /// Copies every address field into the new claimant's address, replacing whatever was entered
    /// before.
    /// </summary>
    private void AddressSelected(IAddress address)
    {
        _createClaimantRequest.Address.Address1 = address.Address1;
        _createClaimantRequest.Address.Address2 = address.Address2;
        _createClaimantRequest.Address.Address3 = address.Address3;
        _createClaimantRequest.Address.City = address.City;
        _createClaimantRequest.Address.State = address.State;
        _createClaimantRequest.Address.ZipCode = address.ZipCode;
        _createClaimantRequest.Address.Country = address.Country;
    }
}
