/*
 * Supplies drop-down data for configuration screens. Three fixed dictionaries are built from
 * enumeration lists at construction. Kofax form classification items are fetched once, on the
 * first request, and filtered per insurance agency on each call. The shared fetch task is disposed
 * with the view model once it has finished.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models.BusinessModels.Feed;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class ConfigurationDataViewModel : IViewModel, IAsyncDisposable
{
    private readonly FieldService _service;
    private readonly ILogger<FieldsViewModel> _logger;

    public ConfigurationDataViewModel(FieldService service, ILogger<FieldsViewModel> logger)
    {
        _service = service;
        _logger = logger;
        IsLoading = false;

        // Keys are the enumeration values and labels are the names split at Pascal-case
        // boundaries; a repeated value would make ToDictionary throw.
        InsuranceAgencyDropDownItems = InsuranceAgencyIds.List.ToDictionary(k => k.Value, v => v.Name.SeparatePascalCase());
        CarrierProductDropDownItems  = CarrierProductIds.List.ToDictionary(k => k.Value, v => v.Name.SeparatePascalCase());
        ApplicationDropDownItems     = Applications.List.ToDictionary(k => k.Value, v => v.Name.SeparatePascalCase());
        // Lazy defers the service call to the first request and keeps the same task, so later
        // calls filter the cached list without fetching again.
        KofaxFormClassificationsTask = new Lazy<Task<List<KofaxFormClassification>>>(() => _service.GetKofaxFormClassificationsAsync());
    }

    private Lazy<Task<List<KofaxFormClassification>>> KofaxFormClassificationsTask { get; }
    public Dictionary<int, string> ApplicationDropDownItems { get; set; }
    public Dictionary<int, string> InsuranceAgencyDropDownItems { get; }
    public Dictionary<int, string> CarrierProductDropDownItems { get; }
    public Action OnChange { get; set; }
    /// <summary>
    /// Derived from IsLoading alone, so it reads true before any classification request.
    /// </summary>
    public bool IsLoaded => !IsLoading;
    public bool IsLoading { get; private set; }

    public async Task<Dictionary<int, string>> GetKofaxFormClassificationDropDownItemsAsync(int? insuranceAgencyId = null)
    {
        IsLoading = true;

        var data = await KofaxFormClassificationsTask.Value;
        // With no agency id, the predicate compares each item's agency with itself and keeps every
        // item; with agency 3, only items for agency 3 remain. The rows go to
        // ToDictionaryWithDefault with key 0 and the label All Classifications, each value
        // formatted as the label followed by the description in parentheses.
        Dictionary<int, string> result = (data?
                                         .Where(w => w.InsuranceAgencyId == (insuranceAgencyId ?? w.InsuranceAgencyId)))
                                         .ToDictionaryWithDefault(0,
                                                                  "All Classifications",
                                                                  k => k.KofaxFormClassificationId,
                                                                  v => v.Label + " (" + v.Description + ")");

        _logger.LogDebug("GetKofaxFormClassificationDropDownItems for InsuranceAgencyId {InsuranceAgencyId} returned {count} items", insuranceAgencyId, result.Count);

        IsLoading = false;

        return result;
    }

    public ValueTask DisposeAsync()
    {
        // Task.Dispose throws on a task that has not completed. Checking IsValueCreated first
        // avoids starting the fetch just to dispose it.
        if (KofaxFormClassificationsTask.IsValueCreated && KofaxFormClassificationsTask.Value.IsCompleted)
        {
            // The task is disposed only if the fetch was started and has finished.
            KofaxFormClassificationsTask.Value.Dispose();
        }

        return ValueTask.CompletedTask;
    }
}
