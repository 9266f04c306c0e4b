/*
 * Fetches carrier reference data (tracking defaults, note types, task types, task options,
 * products and caseworkers) over GET requests through the Client inherited from BaseService, which
 * is built with the authorized client name. Each method awaits a single request, returns the
 * Result when the response reports Successful, and otherwise returns null. The two
 * tracking-default lookups return null without any notice. The five list lookups first pass an
 * error message built from DefaultError to the notification service. No state changes between
 * calls, so the methods can be called in any order.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Models.BusinessModels.CaseworkerModels;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Global.Client.ViewModels;

namespace Jaldalia.Business.Global.Client.Services;

public class CarrierService(
    IHttpClientFactory clientFactory,
    Task<ClientApplicationInformation> applicationTask,
    IFtNotification notification,
    ILogger<ClaimSearchService> logger)
        : BaseService(
            clientFactory,
            HttpClientNames.Authorized,
            applicationTask),
          IServiceMarker
    {
        private readonly IFtNotification _notification = notification;
        private readonly ILogger<ClaimSearchService> _logger = logger;
        /// <summary>
        /// The {0} slot takes the carrier product id, so id 12 yields
        /// "Carrier/Product/12/DefaultTracking"; the task route below follows the same pattern.
        /// </summary>
        private const string ProductTrackingEndpointStringFormat = "Carrier/Product/{0}/DefaultTracking";
        private const string TaskTrackingEndpointStringFormat = "Carrier/TaskType/{0}/DefaultTracking";
        /// <summary>
        /// The {0} slot takes a short noun, so "note" yields "Error retrieving note information
        /// from service."
        /// </summary>
        private const string DefaultError = "Error retrieving {0} information from service.";

        public async Task<IEnumerable<InsuranceAgencyDocumentTrackingDefault>> GetProductTrackingDefaultsAsync(int carrierProductId)
        {
            // The id is formatted with the current culture's integer format, for example 7 becomes
            // "Carrier/Product/7/DefaultTracking".
            var endpoint = string.Format(ProductTrackingEndpointStringFormat, carrierProductId);

            // The result is requested as an array and returned through the IEnumerable type, so
            // callers can enumerate it without another copy.
            var response = await Client.GetFromApiAsync<InsuranceAgencyDocumentTrackingDefault[]>(endpoint);

            if (response.Successful)
            {
                return response.Result;
            }

            // On failure the caller gets null rather than an empty sequence, with no notification,
            // so every caller must check for null itself.
            return null;
        }

        public async Task<IEnumerable<InsuranceAgencyDocumentTrackingDefault>> GetTaskTrackingDefaultsAsync(int lifeWaiverTaskId)
        {
            var endpoint = string.Format(TaskTrackingEndpointStringFormat, lifeWaiverTaskId);

            var response = await Client.GetFromApiAsync<InsuranceAgencyDocumentTrackingDefault[]>(endpoint);

            if (response.Successful)
            {
                return response.Result;
            }

            // Same contract as the product lookup: null on an unsuccessful response and nothing
            // shown to the user.
            return null;
        }
        public async Task<IEnumerable<ClaimantNoteType>> GetNoteTypes()
        {
            var response = await Client.GetFromApiAsync<List<ClaimantNoteType>>("/Carrier/NoteTypes");

            if (response.Successful)
            {
                return response.Result;
            }

            // The notice is sent before returning null, so the caller only needs to handle the
            // null and does not have to report the error again.
            _notification.Show(string.Format(DefaultError, "note"), "error");

            return null;
        }

        public async Task<IEnumerable<InsuranceAgencyLifeWaiverTask>> GetTaskTypes()
        {
            var response = await Client.GetFromApiAsync<List<InsuranceAgencyLifeWaiverTask>>("/Carrier/TaskTypes");

            if (response.Successful)
            {
                return response.Result;
            }

            _notification.Show(string.Format(DefaultError, "task"), "error");

            return null;
        }

        public async Task<IEnumerable<LifeWaiverTaskOption>> GetTaskTypeOptions()
        {
            var response = await Client.GetFromApiAsync<List<LifeWaiverTaskOption>>("/Carrier/TaskTypeOptions");

            if (response.Successful)
            {
                return response.Result;
            }

            // The noun "task detail" makes the message read "Error retrieving task detail
            // information from service."
            _notification.Show(string.Format(DefaultError, "task detail"), "error");

            return null;
        }

        public async Task<IEnumerable<InsuranceAgencyCarrierProduct>> GetProducts()
        {
            var response = await Client.GetFromApiAsync<List<InsuranceAgencyCarrierProduct>>("/Carrier/Products");

            if (response.Successful)
            {
                return response.Result;
            }

            _notification.Show(string.Format(DefaultError, "product"), "error");

            return null;
        }

        public async Task<IEnumerable<Caseworker>> GetCaseworkers()
        {
            var response = await Client.GetFromApiAsync<List<Caseworker>>("/Carrier/Caseworkers");

            if (response.Successful)
            {
                return response.Result;
            }

            _notification.Show(string.Format(DefaultError, "caseworker"), "error");

            return null;
        }
    }
