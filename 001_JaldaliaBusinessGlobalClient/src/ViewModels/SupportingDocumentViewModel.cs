/*
 * Drives a document upload window for a claim set and/or a claimant carrier product. ShowUploader
 * stores those ids and an optional callback, collects distinct tracking defaults for the given
 * carrier products, and opens the window. GetUploadRoute builds the target from the chosen default
 * and the stored ids, and OnUploadComplete passes DocumentRecord to the callback. CloseAndReset
 * clears the ids and document, so ShowUploader must run again before another route is requested.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class SupportingDocumentViewModel : ISupportingDocumentUploader, IViewModel
{
    private readonly CarrierService _carrierService;
    private readonly DocumentService _documentService;
    private readonly IFtNotification _notification;
    private readonly ILogger<SupportingDocumentViewModel> _logger;

    private int? _claimantCarrierProductId;
    private int? _claimSetId;
    /// <summary>
    /// CloseAndReset does not clear this, so the last callback stays until the next ShowUploader
    /// replaces it.
    /// </summary>
    private Func<DocumentRecord, Task>? _onUploadComplete;
    public Action OnChange { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }

    public IEnumerable<InsuranceAgencyDocumentTrackingDefault>? InsuranceAgencyDocumentTrackingDefaultList { get; set; }
    /// <summary>
    /// Passed unchanged to GetUploadRoute. Nothing here resets it between uploads.
    /// </summary>
    public int SelectedInsuranceAgencyDocumentTrackingDefaultId { get; set; }

    public SupportingDocumentViewModel(CarrierService carrierService, DocumentService documentService, IFtNotification notification,
        ILogger<SupportingDocumentViewModel> logger)
    {
        _carrierService = carrierService;
        _documentService = documentService;
        _notification = notification;
        _logger = logger;
    }

    public async Task LoadAsync(IntParameter parameter)
    {
        IsLoading = true;
        OnChange?.Invoke();

        IsLoading = false;
        OnChange?.Invoke();
    }

    public async Task ShowUploader(
        int? claimSetId,
        int? claimantCarrierProductId,
        IEnumerable<int> carrierProductIds,
        Func<DocumentRecord, Task>? onUploadComplete = null)
    {
        _logger.LogDebug(
            "Showing Document Uploader for ClaimSetId:{ClaimSetId}/ClaimantCarrierProductId:{ClaimantCarrierProductId}/CarrierProductIds:{CarrierProductIds}",
            claimSetId, claimantCarrierProductId, string.Join(",", carrierProductIds));
        _claimSetId = claimSetId;
        _claimantCarrierProductId = claimantCarrierProductId;
        // Only one of the two ids must pass IsValidId. The call throws when both fail, after both
        // have already been stored.
        if (!_claimantCarrierProductId.IsValidId() && !_claimSetId.IsValidId())
        {
            throw new ArgumentException("Claimant Carrier Product Id and Claim Set Id are null.");
        }

        _onUploadComplete = onUploadComplete;
        var tempProductList = new List<InsuranceAgencyDocumentTrackingDefault>();
        foreach (var carrierProductId in carrierProductIds)
        {
            // A null result counts as an empty list. Carrier products are queried one at a time,
            // in order.
            tempProductList.AddRange((await _carrierService.GetProductTrackingDefaultsAsync(carrierProductId)) ?? []);
        }

        // DistinctBy keeps the first entry per default id, so a default shared by two products is
        // listed once.
        InsuranceAgencyDocumentTrackingDefaultList = tempProductList
            .DistinctBy(d => d.InsuranceAgencyDocumentTrackingDefaultId);

        WindowVisible = true;
        OnChange?.Invoke();
    }

    /// <summary>
    /// The uploaded document, set by the uploader once the upload succeeds.
    /// </summary>
    public DocumentRecord DocumentRecord { get; set; }
    public bool WindowVisible { get; set; }

    public Task OnUploadComplete()
    {
        // The callback receives the document the uploader set after a successful upload.
        return _onUploadComplete?.Invoke(DocumentRecord) ?? Task.CompletedTask;
    }

    public Task<string> GetUploadRoute()
    {
        // After CloseAndReset both ids are null here.
        return _documentService.GetDocumentUploadRoute(SelectedInsuranceAgencyDocumentTrackingDefaultId, _claimSetId, _claimantCarrierProductId);
    }

    public void CloseAndReset()
    {
        WindowVisible = false;
        DocumentRecord = null;
        _claimSetId = null;
        _claimantCarrierProductId = null;
    }
}
