/*
 * Wraps two calls to the Templating service's FormLetter controller: rendering a form letter to
 * bytes from ids, a preview flag, a Misc string and field values, and fetching the letter's
 * template fields. As in the email service, the constructor reads and checks the Templating base
 * address, the static overloads create a fresh instance per call, and each request uses a
 * disposable client from the configuration. This file has no synchronous overloads, so callers
 * must await. Rendering reports failure through Successful rather than throwing, while the field
 * lookup throws on any non-success status.
 */
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.TemplatingServices
{
    public class FormLetterTemplateService : IFormLetterTemplateService
    {
        private readonly IJaldaliaServiceConfiguration _config;
        /// <summary>
        /// Controller segment, giving paths such as FormLetter/RenderTemplate and
        /// FormLetter/GetTemplateFields.
        /// </summary>
        private const string EndPoint = "FormLetter";
        private string _templateServiceEndpoint;
        private readonly IServiceLogger _logger;

        /// <summary>
        /// Builds the service
        /// </summary>
        /// <param name="configuration"></param>
        public FormLetterTemplateService(IJaldaliaServiceConfiguration configuration)
        {
            _config = configuration;
            _logger = _config.GetServiceLogger();
            // Throws during construction when no Templating endpoint is configured, so no request
            // is ever attempted.
            ConfigureService();
        }

        public void ConfigureService()
        {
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
        /// <param name="letterTemplateRequest"></param>
        /// <returns></returns>
        public static async Task<ServiceResponse<byte[]>> RenderTemplateAsync(IJaldaliaServiceConfiguration configuration, RenderFormLetterTemplateRequest letterTemplateRequest)
        {
            FormLetterTemplateService service = new FormLetterTemplateService(configuration);
            return await service.RenderTemplateAsync(letterTemplateRequest);
        }

        /// <summary>
        /// Renders the specified template from the service
        /// </summary>
        /// <param name="letterTemplateRequest"></param>
        /// <returns></returns>
        public async Task<ServiceResponse<byte[]>> RenderTemplateAsync(RenderFormLetterTemplateRequest letterTemplateRequest)
        {
            // Fixed form parts sent ahead of the template fields; Misc is sent as an empty string
            // when null, so that part is always present.
            var multiForm = new MultipartFormDataContent
            {
                { new StringContent(letterTemplateRequest.FormLetterId.ToString()), "\"FormLetterId\"" },
                { new StringContent(letterTemplateRequest.LifeWaiverLetterLayoutId.ToString()), "\"LifeWaiverLetterLayoutId\"" },
                { new StringContent(letterTemplateRequest.IsPreview.ToString()), "\"IsPreview\"" },
                { new StringContent(letterTemplateRequest.Misc ?? string.Empty), "\"Misc\"" }
            };

            // Template field values join the same multipart body under the TemplateFields prefix.
            MultipartFormHelper.CreateGenericFormContent(multiForm, letterTemplateRequest.TemplateFields, "TemplateFields");

            using (var client = _config.GetHttpClient())
            {
                // Resolved against the base as a relative URI, so the configured base needs a
                // trailing slash to keep its own last path segment.
                if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"{EndPoint}/RenderTemplate", out Uri serviceEndPoint))
                {
                    throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
                }

                // A non-success status does not throw; the body is still deserialized, and an error
                // body that is not a ServiceResponse JSON shape leaves Data and Message null.
                var response = await client.PostAsync(serviceEndPoint, multiForm);
                var responseContent = await response.Content.ReadAsStringAsync();
                // Stays null when deserialization fails on an error status, which the
                // null-conditional reads below rely on.
                ServiceResponse<byte[]> result = null;
                try
                {
                    // With a success status a deserialization exception is not caught by the
                    // filter below and propagates to the caller.
                    result = _config.Deserialize<ServiceResponse<byte[]>>(responseContent);
                }
                catch (Exception) when (!response.IsSuccessStatusCode)
                {
                }

                // Only Data and Message are copied from the body; Successful comes from the HTTP
                // status, not from any Successful flag inside the body.
                return new ServiceResponse<byte[]>
                {
                    Successful = response.IsSuccessStatusCode,
                    Data = result?.Data,
                    Message = result?.Message
                };
            }
        }

        /// <summary>
        /// Gets all Life Waiver letter template tags - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public static async Task<ServiceResponse<FormLetterTemplateFieldsResponse>> GetTemplateFieldsAsync(IJaldaliaServiceConfiguration configuration, int formLetterId)
        {
            var service = new FormLetterTemplateService(configuration);
            return await service.GetTemplateFieldsAsync(formLetterId);
        }

        /// <summary>
        /// Gets all Life Waiver letter template tags - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public async Task<ServiceResponse<FormLetterTemplateFieldsResponse>> GetTemplateFieldsAsync(int formLetterId)
        {
            using (var client = _config.GetHttpClient())
            {
                // For formLetterId 12 the relative path is
                // FormLetter/GetTemplateFields?formLetterId=12.
                var urlParams = $"formLetterId={formLetterId}";

                if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"{EndPoint}/GetTemplateFields?" + urlParams, out Uri serviceEndPoint))
                {
                    throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
                }

                var response = await client.GetAsync(serviceEndPoint);
                // Any failed status throws with the URI and status code, so a returned result
                // always has Successful true.
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"Service request {serviceEndPoint.AbsoluteUri} returned {response.StatusCode}");
                }

                var responseContent = await response.Content.ReadAsStringAsync();

                // The body is deserialized whole into FormLetterTemplateFieldsResponse and wrapped
                // as Data.
                var dataSources = _config.Deserialize<FormLetterTemplateFieldsResponse>(responseContent);
                return new ServiceResponse<FormLetterTemplateFieldsResponse>
                {
                    Successful = response.IsSuccessStatusCode,
                    Data = dataSources
                };
            }
        }
    }
}
