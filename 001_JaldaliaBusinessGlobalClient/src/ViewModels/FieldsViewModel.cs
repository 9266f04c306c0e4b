/*
 * Backs a field-administration screen by holding drop-down maps and the field and criteria lists
 * fetched through FieldService, and by telling its view to re-render through OnChange.
 * Construction seeds the field and criteria maps from static lists, then starts a background load
 * that replaces them with server data. Kofax form classifications are fetched only when first
 * requested. Create and update calls go to the service first and then mirror accepted changes into
 * FieldsList.
 */
using System.Linq;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Enumerators;
using Criteria = Jaldalia.Business.Global.Enumerators.PcfEnums.Criteria;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.BusinessModels.Feed;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class FieldsViewModel : IViewModel
{
    private readonly FieldService _service;
    private readonly ILogger<FieldsViewModel> _logger;

    public Dictionary<int, string> InsuranceAgencyDropDownItems { get; } = InsuranceAgencyIds.List.ToDictionary(k => k.Value, v => v.Name.SeparatePascalCase());

    public Dictionary<int, string> CarrierProductDropDownItems { get; } = CarrierProductIds.List.ToDictionary(k => k.Value, v => v.Name.SeparatePascalCase());

    public Dictionary<int, string> FieldDropDownItems { get; internal set; }

    public Dictionary<int, string> BusinessRegionDropDownItems { get; } = BusinessRegion.List.ToDictionary(k => k.Value, v => v.Name.SeparatePascalCase());

    public Dictionary<int, string> FieldTypeDropDownItems { get; } = FieldType.List.ToDictionary(k => k.Value, v => v.Name.SeparatePascalCase());

    public Dictionary<int, string> CriteriaDropDownItems { get; internal set; }

    public Lazy<Task<Dictionary<int, string>>> KofaxFormClassificationDropDownItemsTask { get; }

    public Lazy<Task<List<KofaxFormClassification>>> KofaxFormClassificationsTask { get; set; }

    public Action OnChange { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }

    public List<FieldBase> FieldsList { get; private set; }

    public FieldsViewModel(FieldService service, ILogger<FieldsViewModel> logger)
    {
        this._service = service;
        this._logger = logger;
        this.IsLoaded = false;
        this.IsLoading = true;
        // Placeholder until LoadFields succeeds; it is keyed by the static Fields values, not by
        // server field ids.
        this.FieldDropDownItems = Fields.List.ToDictionary(k => k.Value, v => v.Name.SeparatePascalCase());
        this.CriteriaDropDownItems = Enum.GetValues(typeof(Criteria)).Cast<Criteria>().ToDictionary(k => (int)k, v => v.ToString());

        // Not awaited, so the constructor returns while loading runs; callers watch IsLoading and
        // OnChange rather than the task.
        _ = this.LoadAllAsync();

        this.KofaxFormClassificationsTask = new Lazy<Task<List<KofaxFormClassification>>>(() => _service.GetKofaxFormClassificationsAsync());
        // Awaits the shared classifications Lazy, so the service is called once however many times
        // the two tasks are read; a null result yields a null map.
        this.KofaxFormClassificationDropDownItemsTask = new Lazy<Task<Dictionary<int, string>>>(async () =>
        {
            var outputData = await this.KofaxFormClassificationsTask.Value;
            return outputData?.ToDictionary(k => k.KofaxFormClassificationId, v => v.Label + " (" + v.Description + ")");
        });
    }

    private async Task LoadAllAsync()
    {
        try
        {
            // Both loads run concurrently; if either throws, IsLoaded stays false, but the finally
            // block still clears IsLoading and notifies the view.
            await Task.WhenAll(Task.Run(this.LoadFields), Task.Run(this.LoadCriteria));
            this.IsLoaded = true;
        }
        catch (Exception ex)
        {
            this._logger.LogError(ex, "Loading fields or criteria failed.");
        }
        finally
        {
            this.IsLoading = false;
            this.OnChange?.Invoke();
        }
    }

    private async Task LoadFields()
    {
        this.FieldsList = await this._service.GetFields();
        if (this.FieldsList != null)
        {
            // Labels read like "Label (Type Name)"; a FieldTypeId missing from
            // FieldTypeDropDownItems or a repeated Id throws here, and LoadAllAsync logs it.
            this.FieldDropDownItems = this.FieldsList?.ToDictionary(k => k.Id, v => v.Label + " (" + this.FieldTypeDropDownItems[v.FieldTypeId] + ")");
            this.OnChange?.Invoke();
        }
    }


    private async Task LoadCriteria()
    {
        this.FieldCriteria = await this._service.GetFieldCriteria();
        if (this.FieldCriteria != null)
        {
            this.CriteriaDropDownItems = this.FieldCriteria?.ToDictionary(k => k.Id, v => v.Name);
            this.OnChange?.Invoke();
        }
    }

    public IEnumerable<DocumentFieldCriteriaBase>? FieldCriteria { get; set; }

    public async Task CreateFieldAsync(FieldBase field)
    {
        if (this.FieldsList == null) throw new InvalidOperationException("Something is wrong...");

        // The next id is one above the current highest, e.g. ids 3 and 7 give 8; Max throws on an
        // empty list.
        field.Id = this.FieldsList.Max(m => m.Id) + 1;
        var response = await _service.CreateFieldAsync(field);
        if (response != null)
        {
            // Only the field the service returns is added, so a null response leaves the list
            // unchanged, though OnChange still fires.
            this.FieldsList.Add(response);
        }
        this.OnChange?.Invoke();
    }

    public async Task UpdateFieldAsync(FieldBase updatingField)
    {
        var result = await _service.UpdateFieldAsync(updatingField);
        if (result == true)
        {
            if (this.FieldsList == null) throw new InvalidOperationException("Something is wrong...");

            // First throws if the id is not in the local list; only these six properties are
            // copied.
            var field = this.FieldsList.First(f => f.Id == updatingField.Id);
            field.Description = updatingField.Description;
            field.Encrypted = updatingField.Encrypted;
            field.FieldTypeId = updatingField.FieldTypeId;
            field.Label = updatingField.Label;
            field.Name = updatingField.Name;
            field.Placeholder = updatingField.Placeholder;
        }
        this.OnChange?.Invoke();
    }

    public Dictionary<int, string> ToKofaxFormClassificationDropDownItems(List<KofaxFormClassification> classifications)
    {
        // Adds key 0, labelled All Classifications, as the default entry beside one "Label
        // (Description)" entry per classification.
        return classifications.ToDictionaryWithDefault(0, "All Classifications", k => k.KofaxFormClassificationId, v => v.Label + " (" + v.Description + ")");
    }
}
