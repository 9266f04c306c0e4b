/*
 * Fetches the payment records for one region through RegionService and keeps them together with
 * the time of the request. The view model always reports itself as loaded and never as loading,
 * and LoadAsync does not raise OnChange.
 */
#nullable enable
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.BusinessModels.Payment;

namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class PaymentBeneficiaryViewModel : IViewModel<RegionParameters>, IViewModel
    {
        protected readonly RegionService _service;
        protected readonly ILogger<DynamicFormViewModel> _logger;

        public PaymentBeneficiaryViewModel(RegionService service, ILogger<DynamicFormViewModel> logger)
        {
            _service = service;
            _logger = logger;
        }

        public DateTime? LastUpdatedDateTime { get; set; }
        public IEnumerable<RegionPayment>? PaymentRecords { get; set; }
        public Action? OnChange { get; set; }
        public int? ClaimantId { get; private set; }
        public bool IsLoaded => true;
        public bool IsLoading => false;

        public async Task LoadAsync(RegionParameters regionParameters)
        {
            // The timestamp is taken before the await, so it marks when the request started and is
            // set even if the fetch throws.
            LastUpdatedDateTime = DateTime.Now;
            PaymentRecords = await _service.GetRegionPaymentsAsync(regionParameters.RegionId, regionParameters.RegionKey);
        }

        void ViewModelHasChanged()
        {
            OnChange?.Invoke();
        }

    }
}
