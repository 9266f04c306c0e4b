/*
 * Stamps documents by posting multipart form data to two routes on the Templating endpoint.
 * Document/Stamp takes a document key and a custom carrier document, and
 * Document/StampCustomCarrierDocument takes a custom carrier document with a list of values. Both
 * async methods build the form, post it, deserialize the body as a ServiceResponse of bytes, and
 * pass back its Data and Message, with Successful taken from the HTTP status. Each synchronous
 * overload runs its async twin through AsyncHelper.RunSync.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.TemplatingServices
{
    public class DocumentService : IDocumentService, IJaldaliaService
    {
        private readonly IJaldaliaServiceConfiguration _config;
        private string _templateServiceEndpoint;
        private readonly IServiceLogger _logger;

        public DocumentService(IJaldaliaServiceConfiguration configuration)
        {
            _config = configuration;
            _logger = _config.GetServiceLogger();
            ConfigureService();
        }

        public void ConfigureService()
        {
            // An absent or empty Templating endpoint fails construction, so every later call can
            // assume a non-empty base.
            _templateServiceEndpoint = _config.GetServiceEndpoint(JaldaliaServices.Templating);

            if (string.IsNullOrEmpty(_templateServiceEndpoint))
            {
                throw new ArgumentNullException(
                    $"{nameof(_templateServiceEndpoint)} does not have a valid value. Please ensure it is properly configured.");
            }
        }

        public ServiceResponse<byte[]> Stamp(int documentKeyId, int customCarrierDocumentId, bool drawGrid)
        {
            return AsyncHelper.RunSync(() => StampAsync(documentKeyId, customCarrierDocumentId, drawGrid));
        }

        public async Task<ServiceResponse<byte[]>> StampAsync(int documentKeyId, int customCarrierDocumentId,
            bool drawGrid)
        {
            // Each field is named after its parameter in quotes and carries the value's ToString
            // text, so documentKeyId 12 and drawGrid true send 12 and True.
            var content = new MultipartFormDataContent
            {
                {new StringContent(documentKeyId.ToString()), $"\"{nameof(documentKeyId)}\""},
                { new StringContent(customCarrierDocumentId.ToString()), $"\"{nameof(customCarrierDocumentId)}\"" },
                { new StringContent(drawGrid.ToString()), $"\"{nameof(drawGrid)}\"" }
            };

            using var httpClient = _config.GetHttpClient();

            // The route is resolved as a relative URI, so the endpoint's trailing slash decides
            // whether Document/Stamp is appended or replaces its last segment.
            if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"Document/Stamp", out var uri))
            {
                throw new ArgumentNullException(
                    "serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
            }

            var response = await httpClient.PostAsync(uri, content);
            var stringdata = await response.Content.ReadAsStringAsync();
            // Deserialize is not guarded here, so a body it cannot parse throws to the caller;
            // Successful reflects only the HTTP status, while Data and Message come from the
            // parsed body.
            var data = _config.Deserialize<ServiceResponse<byte[]>>(stringdata);

            return new ServiceResponse<byte[]>
            {
                Successful = response.IsSuccessStatusCode,
                Data = data.Data,
                Message = data.Message
            };
        }

        public ServiceResponse<byte[]> Stamp(int customCarrierDocumentId, IEnumerable<IStampDocumentValue> documentValues)
        {
            return AsyncHelper.RunSync(() => StampAsync(customCarrierDocumentId, documentValues));
        }
        
        public async Task<ServiceResponse<byte[]>> StampAsync(int customCarrierDocumentId, IEnumerable<IStampDocumentValue> documentValues)
        {
            var content = new MultipartFormDataContent
            {
                { new StringContent(customCarrierDocumentId.ToString()), $"\"{nameof(customCarrierDocumentId)}\"" }
            };

            // Values become stampingData[0].Prop, stampingData[1].Prop and so on; a null sequence
            // leaves only the customCarrierDocumentId field.
            content.CreateGenericFormContent(documentValues, "stampingData");

            using var httpClient = _config.GetHttpClient();

            // Same resolution rule as the other route, and the response is handled exactly as in
            // the first StampAsync.
            if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"Document/StampCustomCarrierDocument", out var uri))
            {
                throw new ArgumentNullException(
                    "serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
            }

            var response = await httpClient.PostAsync(uri, content);
            var stringdata = await response.Content.ReadAsStringAsync();
            var data = _config.Deserialize<ServiceResponse<byte[]>>(stringdata);

            return new ServiceResponse<byte[]>
            {
                Successful = response.IsSuccessStatusCode,
                Data = data.Data,
                Message = data.Message
            };
        }
    }
}
