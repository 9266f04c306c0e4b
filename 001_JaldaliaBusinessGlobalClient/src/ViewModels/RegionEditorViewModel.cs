/*
 * Loads region fields and field groups from FieldService in the background at construction, then
 * keeps both lists in step with each create, update and delete sent through that service. Each
 * operation ends by raising OnChange so a bound view re-renders, and changes in FieldsViewModel
 * are forwarded the same way. Group creation runs in two steps: ShowAddRegionFieldGroupWindow
 * prepares an edit object and opens the window, and CreateRegionFieldGroupAsync closes the window
 * and clears that object.
 */
using Ardalis.SmartEnum;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models.BusinessModels.Heartbeat;
using Jaldalia.Business.Models.BusinessModels.Region;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class RegionEditorViewModel : IViewModel
{
    private readonly ConfigurationDataViewModel _configurationDataViewModel;
    private readonly FieldService _service;
    private readonly FieldsViewModel _fieldsViewModel;
    private readonly ILogger<RegionEditorViewModel> _logger;
    private readonly IFtNotification _notification;

    public RegionEditorViewModel(
        ConfigurationDataViewModel configurationDataViewModel,
        FieldService service,
        FieldsViewModel fieldsViewModel,
        ILogger<RegionEditorViewModel> logger,
        IFtNotification notification
    )
    {
        _configurationDataViewModel = configurationDataViewModel;
        _service = service;
        _fieldsViewModel = fieldsViewModel;
        _logger = logger;
        _notification = notification;
        IsLoaded = false;
        IsLoading = false;
        // Keys are each BusinessRegion's integer Value; the display text is its Name passed
        // through SeparatePascalCase.
        BusinessRegionDropDownItems = SmartEnum<BusinessRegion, int>.List.ToDictionary(k => k.Value, v => v.Name.SeparatePascalCase());
        // This is not awaited, so the constructor returns before any data arrives and both lists
        // stay null until LoadRegionDataAsync assigns them.
        Task.Run(LoadRegionDataAsync);
        // FieldDropDownItems is read from FieldsViewModel, so that view model's changes must
        // re-render this view too.
        fieldsViewModel.OnChange += StateHasChanged;
    }

    private async Task LoadRegionDataAsync()
    {
        try
        {
            // The two calls run one after the other, so if the second one throws, the fields that
            // already loaded are kept.
            RegionFields = await _service.GetRegionFieldsAsync();
            RegionFieldGroups = await _service.GetRegionFieldGroupsAsync();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to load region data.");
            _notification.Show("There was an error loading the region data.", "error");
            // ??= replaces only a list that is still null, leaving an empty list that later Add
            // and Remove calls can work on.
            RegionFields ??= new List<RegionFieldEdit>();
            RegionFieldGroups ??= new List<RegionFieldGroup>();
        }

        StateHasChanged();
    }

    public List<RegionFieldGroup> RegionFieldGroups { get; set; }
    public List<RegionFieldEdit> RegionFields { get; set; }

    private void StateHasChanged() => OnChange?.Invoke();


    public async Task CreateRegionFieldAsync(RegionFieldEdit field)
    {
        // The editor changes the working copy, and this copies it back into ValueOptions before
        // sending. Reading TempValueOptions clones ValueOptions first if no copy exists yet.
        if (field.TempValueOptions != null)
        {
            field.ValueOptions.Clear();
            field.ValueOptions.AddRange(field.TempValueOptions);
        }

        // A null result leaves the list unchanged and shows no notification.
        var newRegionField = await _service.CreateRegionFieldAsync(field);
        if (newRegionField != null)
        {
            RegionFields.Add(newRegionField);
        }

        StateHasChanged();
    }

    public async Task UpdateRegionFieldAsync(RegionFieldEdit field)
    {
        if (field.TempValueOptions != null)
        {
            field.ValueOptions.Clear();
            field.ValueOptions.AddRange(field.TempValueOptions);
        }

        var success = await _service.UpdateRegionFieldAsync(field);

        if (success)
        {
            // The comparer matches on Id, so the stored entry with this field's Id is swapped for
            // the submitted object.
            RegionFields.ReplaceFirstWith(field, (oldItem, newItem) => oldItem.Id == newItem.Id);
        }

        StateHasChanged();
    }

    public async Task DeleteRegionFieldAsync(RegionFieldEdit field)
    {
        if (await _service.DeleteRegionFieldAsync(field.Id.Value))
        {
            RegionFields.Remove(field);
        }
        else
        {
            // This is the only failure in this class that shows a notification.
            _notification.Show("There was an error deleting the region field.", "error");
        }

        StateHasChanged();
    }

    public async Task CreateRegionFieldGroupAsync(RegionFieldGroup option)
    {
        var newGroup = await _service.CreateRegionFieldGroupAsync(option);
        if (newGroup != null)
        {
            RegionFieldGroups.Add(newGroup);
        }

        // The window closes and the edit object is cleared whether or not a group came back.
        CreateGroupWindowVisible = false;
        RegionFieldGroupEdit = null;
        StateHasChanged();
    }

    public async Task UpdateRegionFieldGroupAsync(RegionFieldGroup option)
    {
        // The service result is ignored and no list entry is replaced.
        await _service.UpdateRegionFieldGroupAsync(option);
        StateHasChanged();
    }

    public async Task DeleteRegionFieldGroupAsync(RegionFieldGroup option)
    {
        if (await _service.DeleteRegionFieldGroupAsync(option.Id))
        {
            RegionFieldGroups.Remove(option);
        }

        StateHasChanged();
    }

    #region ConfigurationDataViewModel

    public Dictionary<int, string>? InsuranceAgencyDropDownItems => _configurationDataViewModel.InsuranceAgencyDropDownItems;

    public Dictionary<int, string>? CarrierProductDropDownItems => _configurationDataViewModel.CarrierProductDropDownItems;

    public Dictionary<int, string>? ApplicationDropDownItems => _configurationDataViewModel.ApplicationDropDownItems;

    #endregion

    #region FieldsViewModel

    public Dictionary<int, string> FieldDropDownItems => _fieldsViewModel.FieldDropDownItems;

    #endregion

    public Dictionary<int, string> BusinessRegionDropDownItems { get; }
    public Action OnChange { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }
    public RegionFieldGroup RegionFieldGroupEdit { get; internal set; }
    public bool CreateGroupWindowVisible { get; set; }

    public void ShowAddRegionFieldGroupWindow(int insuranceAgencyId)
    {
        // For example, ShowAddRegionFieldGroupWindow(7) opens the window with a new group whose
        // InsuranceAgencyId is 7.
        RegionFieldGroupEdit = new RegionFieldGroup { InsuranceAgencyId = insuranceAgencyId };
        CreateGroupWindowVisible = true;
        StateHasChanged();
    }

    public Task<string> GenerateRegionFieldSqlScript(int? insuranceAgencyId, int? businessRegionId)
    {
        return _service.GenerateRegionFieldSqlScript(insuranceAgencyId, businessRegionId);
    }

    public Task<string> QueueRegionFieldSqlScript(int? insuranceAgencyId, int? businessRegionId, DeploymentScript deploymentScript)
    {
        return _service.QueueRegionFieldSqlScript(insuranceAgencyId, businessRegionId, deploymentScript);
    }
}
