using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.TemplatingServices
{
    /// <summary>
    /// This is a concrete implementation of the ILetterTemplateService interface that invokes an external service - Templating.
    /// </summary>
    public class LetterTemplateService : ILetterTemplateService
    {
        /// <summary>
        /// Holds the configuration used for the HTTP client, deserialization and the Templating
        /// base address.
        /// </summary>
        private readonly IJaldaliaServiceConfiguration _config;
        /// <summary>
        /// Route prefix for every call this class makes, e.g. "Letter/RenderTemplate".
        /// </summary>
        private const string EndPoint = "Letter";
        private string _templateServiceEndpoint;
        private readonly IServiceLogger _logger;

        /// <summary>
        /// Builds the service
        /// </summary>
        /// <param name="configuration"></param>
        public LetterTemplateService(IJaldaliaServiceConfiguration configuration)
        {
            _config = configuration;
            _logger = _config.GetServiceLogger();
            ConfigureService();
        }

        public void ConfigureService()
        {
            // Throws on an empty value so the constructor never yields an instance without a base
            // address.
            _templateServiceEndpoint = _config.GetServiceEndpoint(JaldaliaServices.Templating);
            if (string.IsNullOrEmpty(_templateServiceEndpoint))
            {
                throw new ArgumentNullException("_templateServiceEndpoint does not have a valid value. Please ensure it is properly configured.");
            }
        }

        /// <summary>
        /// Renders the specified template from the service
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="templateCreatePdfRequest"></param>
        /// <returns></returns>
        public static ServiceResponse<byte[]> RenderTemplate(IJaldaliaServiceConfiguration configuration, RenderLetterTemplateRequest templateCreatePdfRequest)
        {
            // Synchronous wrapper that blocks on the async path; each call constructs a new
            // service and so rereads configuration.
            return AsyncHelper.RunSync(() => RenderTemplateAsync(configuration, templateCreatePdfRequest));
        }

        /// <summary>
        /// Renders the specified template from the service
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="letterTemplateRequest"></param>
        /// <returns></returns>
        public static async Task<ServiceResponse<byte[]>> RenderTemplateAsync(IJaldaliaServiceConfiguration configuration, RenderLetterTemplateRequest letterTemplateRequest)
        {
            var service = new LetterTemplateService(configuration);
            return await service.RenderTemplateAsync(letterTemplateRequest);
        }


        /// <summary>
        /// Renders the specified template from the service
        /// </summary>
        /// <param name="templateCreatePdfRequest"></param>
        /// <returns></returns>
        public ServiceResponse<byte[]> RenderTemplate(RenderLetterTemplateRequest templateCreatePdfRequest)
        {
            // Blocks the calling thread until the request and deserialization finish.
            return AsyncHelper.RunSync(() => RenderTemplateAsync(templateCreatePdfRequest));
        }

        /// <summary>
        /// Renders the specified template from the service
        /// </summary>
        /// <param name="letterTemplateRequest"></param>
        /// <returns></returns>
        public async Task<ServiceResponse<byte[]>> RenderTemplateAsync(RenderLetterTemplateRequest letterTemplateRequest)
        {
            // Part names carry literal quotes so the receiving form binder sees the exact property
            // names; IsPreview goes as "True" or "False".
            var multiForm = new MultipartFormDataContent
            {
                { new StringContent(letterTemplateRequest.LifeWaiverCoverLetterId.ToString()), "\"LifeWaiverCoverLetterId\"" },
                { new StringContent(letterTemplateRequest.LifeWaiverLetterLayoutId.ToString()), "\"LifeWaiverLetterLayoutId\"" },
                { new StringContent(letterTemplateRequest.IsPreview.ToString()), "\"IsPreview\"" }
            };

            // Template fields are added after the fixed parts under the "TemplateFields" prefix.
            MultipartFormHelper.CreateGenericFormContent(multiForm, letterTemplateRequest.TemplateFields, "TemplateFields");

            using (var client = _config.GetHttpClient())
            {
                if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"{EndPoint}/RenderTemplate", out Uri serviceEndPoint))
                {
                    throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
                }
                // Non-success statuses do not throw here; the body is still parsed as a
                // ServiceResponse of bytes.
                var response = await client.PostAsync(serviceEndPoint, multiForm);
                var responseContent = await response.Content.ReadAsStringAsync();
                ServiceResponse<byte[]> result = null;
                try
                {
                    result = _config.Deserialize<ServiceResponse<byte[]>>(responseContent);
                }
                catch (Exception) when (!response.IsSuccessStatusCode)
                {
                }
                // Successful reflects the HTTP status only; Data and Message are copied from the
                // parsed body.
                return new ServiceResponse<byte[]>
                {
                    Successful = response.IsSuccessStatusCode,
                    Data = result?.Data,
                    Message = result?.Message
                };
            }
        }

        /// <summary>
        /// Gets all Life Waiver letter template fields - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public static ServiceResponse<IEnumerable<string>> GetTemplateFields(IJaldaliaServiceConfiguration configuration, int lifeWaiverCoverLetterId, int lifeWaiverLetterLayoutId)
        {
            return AsyncHelper.RunSync(() => GetTemplateFieldsAsync(configuration, lifeWaiverCoverLetterId, lifeWaiverLetterLayoutId));
        }

        /// <summary>
        /// Gets all Life Waiver letter template fields - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public static async Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(IJaldaliaServiceConfiguration configuration, int lifeWaiverCoverLetterId, int lifeWaiverLetterLayoutId)
        {
            var service = new LetterTemplateService(configuration);
            return await service.GetTemplateFieldsAsync(lifeWaiverCoverLetterId, lifeWaiverLetterLayoutId);
        }

        /// <summary>
        /// Gets all Life Waiver letter template fields - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public ServiceResponse<IEnumerable<string>> GetTemplateFields(int lifeWaiverCoverLetterId, int lifeWaiverLetterLayoutId)
        {
            return AsyncHelper.RunSync(() => GetTemplateFieldsAsync(lifeWaiverCoverLetterId, lifeWaiverLetterLayoutId));
        }

        /// <summary>
        /// Gets all Life Waiver letter template fields - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public async Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(int lifeWaiverCoverLetterId, int lifeWaiverLetterLayoutId)
        {
            using (var client = _config.GetHttpClient())
            {
                // Both ids are ints, so the query needs no encoding; their order matches the
                // route's parameters.
                var urlParams = $"lifeWaiverCoverLetterId={lifeWaiverCoverLetterId}&lifeWaiverLetterLayoutId={lifeWaiverLetterLayoutId}";

                if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"{EndPoint}/GetTemplateFields?" + urlParams, out Uri serviceEndPoint))
                {
                    throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
                }

                var response = await client.GetAsync(serviceEndPoint);
                // The fields call fails loudly with the full request URI instead of returning
                // Successful = false.
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"Service request {serviceEndPoint.AbsoluteUri} returned {response.StatusCode}");
                }

                var responseContent = await response.Content.ReadAsStringAsync();
                // The body is expected to be a JSON array of field names; Successful is always
                // true at this point.
                var fields = _config.Deserialize<List<string>>(responseContent);
                return new ServiceResponse<IEnumerable<string>>
                {
                    Successful = response.IsSuccessStatusCode,
                    Data = fields
                };
            }
        }
    }
}
