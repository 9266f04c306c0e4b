/*
 * Loads a region's document records and attachments through RegionService and caches them by
 * region id and key, so a repeated load for the same region does nothing unless ForceReload is
 * set. TriggerOnChanged decides whether the loading and loaded states are announced through
 * OnChange.
 */
#nullable disable
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.ResponseModels.Agent;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class RegionDocumentsViewModel : IViewModel<RegionParameters>
{
    private readonly RegionService _service;

    private int _regionId;
    private string _regionKey;
    
    public Action OnChange { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }
    
    public IEnumerable<RegionDocumentRecord> DocumentList { get; set; }
    
    public IEnumerable<RegionAttachment> RegionAttachmentList { get; set; }

    public IEnumerable<RegionDocumentRecord> DocumentsPendingUploadList => DocumentList?
        .Where(w => !w.AttachmentId.IsValidId());

    public RegionDocumentsViewModel(RegionService service)
    {
        _service = service;
    }

    public async Task LoadAsync(RegionParameters param)
    {
        // Before any load the stored pair is 0 and null, so a first call with exactly those values
        // returns at once unless ForceReload is set.
        if (param.RegionId == _regionId && param.RegionKey == _regionKey && !param.ForceReload)
        {
            return;
        }

        DocumentList = default;
        IsLoaded = false;
        IsLoading = true;

        if (param.TriggerOnChanged)
        {
            OnChange?.Invoke();
        }

        var documentResponse = await _service.GetDocumentsAsync(param.RegionId, param.RegionKey, false, true);

        // The key is stored only once the fetch returns, so after a fetch that throws the next
        // identical call loads again.
        _regionId = param.RegionId;
        _regionKey = param.RegionKey;
        DocumentList = documentResponse.RegionDocumentRecords;
        RegionAttachmentList = documentResponse.RegionAttachments;

        IsLoading = false;
        // IsLoaded is false for both a null and an empty list, so a region with no documents reads
        // as not loaded.
        IsLoaded = (DocumentList?.Any()).GetValueOrDefault();

        if (param.TriggerOnChanged)
        {
            OnChange?.Invoke();
        }
    }
}
