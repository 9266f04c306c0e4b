/*
 * Gathers carrier reference data for a signed-in user: products, task types, task options, note
 * types and caseworkers, fetched one after another from the carrier service. InitializeAsync
 * raises OnChange before fetching so a view can show the loading state, and again afterwards. The
 * product-name lookup reads from the loaded product list.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.CaseworkerModels;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class CarrierInformationViewModel : IViewModel
{
    private readonly AuthenticationStateProvider _authenticationStateProvider;
    private readonly CarrierService _service;

    public CarrierInformationViewModel(CarrierService service, AuthenticationStateProvider authenticationStateProvider)
    {
        _service = service;
        _authenticationStateProvider = authenticationStateProvider;
    }

    public async Task InitializeAsync()
    {
        // Once every list has loaded, further calls do nothing. An unauthenticated run or a null
        // result leaves IsLoaded false, so the next call fetches again.
        if (IsLoaded)
        {
            return;
        }

        IsLoading = true;

        OnChange?.Invoke();

        var authState = await _authenticationStateProvider.GetAuthenticationStateAsync();

        // A missing identity counts as unauthenticated; then no list is fetched and each keeps its
        // previous value.
        if (authState.User.Identity?.IsAuthenticated ?? false)
        {
            CarrierProducts = await _service.GetProducts();
            Tasks = await _service.GetTaskTypes();
            TaskOptions = await _service.GetTaskTypeOptions();
            NoteTypes = await _service.GetNoteTypes();
            Caseworkers = await _service.GetCaseworkers();
        }

        IsLoading = false;
        // Loaded means all five lists came back non-null; one null result keeps IsLoaded false.
        IsLoaded = CarrierProducts != null && Tasks != null && TaskOptions != null && NoteTypes != null && Caseworkers != null;

        OnChange?.Invoke();
    }

    public IEnumerable<InsuranceAgencyCarrierProduct> CarrierProducts { get; private set; }

    public IEnumerable<InsuranceAgencyLifeWaiverTask> Tasks { get; private set; }

    public IEnumerable<LifeWaiverTaskOption> TaskOptions { get; private set; }

    public IEnumerable<ClaimantNoteType> NoteTypes { get; private set; }

    public IEnumerable<Caseworker> Caseworkers { get; private set; }

    public Action OnChange { get; set; }

    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }

    public string GetCarrierProductName(int? carrierProductId)
    {
        // Returns null when no product matches the id, including a null id, and while
        // CarrierProducts itself is null.
        return CarrierProducts?.FirstOrDefault(f => f.CarrierProductId == carrierProductId)?.CarrierProductName;
    }
}
