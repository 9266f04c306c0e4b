/*
 * Wraps three calls to the Templating service's Email controller: rendering a template from an id
 * and field values, listing a template's field names, and looking up a template id by carrier.
 * Each instance reads the Templating base address from the configuration once, in the constructor,
 * and construction fails if that address is empty. Every request then resolves a relative path
 * under that base. The static overloads build a fresh instance per call, and each synchronous
 * overload runs its async twin through AsyncHelper.RunSync, so every path ends in one of the three
 * instance async methods. Every request gets its own HTTP client from the configuration and
 * disposes it afterwards.
 */
using System.Text;
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.TemplatingServices
{
    public class EmailTemplateService : IEmailTemplateService
    {
        private readonly IJaldaliaServiceConfiguration _config;
        /// <summary>
        /// Controller segment placed before each action name, as in Email/RenderTemplate.
        /// </summary>
        private const string EndPoint = "Email";
        /// <summary>
        /// Non-empty after construction, but it is parsed as an absolute URI only when a request is
        /// built, so a malformed value surfaces there as a UriFormatException from new Uri.
        /// </summary>
        private string _templateServiceEndpoint;
        private readonly IServiceLogger _logger;

        /// <summary>
        /// Builds the service
        /// </summary>
        /// <param name="configuration"></param>
        public EmailTemplateService(IJaldaliaServiceConfiguration configuration)
        {
            _config = configuration;
            _logger = _config.GetServiceLogger();
            // Runs last so the endpoint check reads the configuration just stored; a missing
            // endpoint makes the constructor itself throw.
            ConfigureService();
        }

        /// <summary>
        /// Public, so it can be called again to re-read the endpoint from the same configuration
        /// object.
        /// </summary>
        public void ConfigureService()
        {
            _templateServiceEndpoint = _config.GetServiceEndpoint(JaldaliaServices.Templating);
            if (string.IsNullOrEmpty(_templateServiceEndpoint))
            {
                throw new ArgumentNullException("_templateServiceEndpoint does not have a valid value. Please ensure it is properly configured.");
            }
        }

        /// <summary>
        /// Renders the HTML of the specified email template
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="renderHtmlTemplateRequest"></param>
        /// <returns></returns>
        public static ServiceResponse RenderTemplate(IJaldaliaServiceConfiguration configuration, RenderEmailTemplateRequest renderHtmlTemplateRequest)
        {
            // Blocks the caller on the async static overload, which constructs a new service and
            // so re-reads the endpoint on every call.
            return AsyncHelper.RunSync(() => RenderTemplateAsync(configuration, renderHtmlTemplateRequest));
        }

        /// <summary>
        /// Renders the HTML of the specified email template
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="renderHtmlTemplateRequest"></param>
        /// <returns></returns>
        public static async Task<ServiceResponse> RenderTemplateAsync(IJaldaliaServiceConfiguration configuration, RenderEmailTemplateRequest renderHtmlTemplateRequest)
        {
            var service = new EmailTemplateService(configuration);
            return await service.RenderTemplateAsync(renderHtmlTemplateRequest);
        }

        /// <summary>
        /// Renders the HTML of the specified email template
        /// </summary>
        /// <param name="renderHtmlTemplateRequest"></param>
        /// <returns></returns>
        public ServiceResponse RenderTemplate(RenderEmailTemplateRequest renderHtmlTemplateRequest)
        {
            return AsyncHelper.RunSync(() => RenderTemplateAsync(renderHtmlTemplateRequest));
        }

        /// <summary>
        /// Renders the HTML of the specified email template
        /// </summary>
        /// <param name="renderHtmlTemplateRequest"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> RenderTemplateAsync(RenderEmailTemplateRequest renderHtmlTemplateRequest)
        {
            // Form part carrying the template id; the field name is passed with its own quote
            // characters.
            var multiForm = new MultipartFormDataContent
            {
                { new StringContent(renderHtmlTemplateRequest.TemplateId.ToString()), "\"TemplateId\"" }
            };
            // TemplateFields go into the same multipart body, handed to MultipartFormHelper with
            // the prefix TemplateFields.
            MultipartFormHelper.CreateGenericFormContent(multiForm, renderHtmlTemplateRequest.TemplateFields, "TemplateFields");


            using (var client = _config.GetHttpClient())
            {
                // Relative resolution follows URI rules: a base path of /api/ yields
                // /api/Email/RenderTemplate, but /api without the trailing slash has its last
                // segment replaced and yields /Email/RenderTemplate.
                if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"{EndPoint}/RenderTemplate", out Uri serviceEndPoint))
                {
                    throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
                }
                // A non-success status does not throw here; it only makes Successful false.
                var response = await client.PostAsync(serviceEndPoint, multiForm);

                var responseContent = await response.Content.ReadAsStringAsync();
                // Message carries the raw response body in both cases, so on success it holds the
                // rendered output and on failure whatever error text the service returned.
                return new ServiceResponse
                {
                    Successful = response.IsSuccessStatusCode,
                    Message = responseContent
                };
            }
        }

        /// <summary>
        /// Gets all email template fields - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public static ServiceResponse<IEnumerable<string>> GetTemplateFields(IJaldaliaServiceConfiguration configuration, int templateId)
        {
            return AsyncHelper.RunSync(() => GetTemplateFieldsAsync(configuration, templateId));
        }

        /// <summary>
        /// Gets all email template fields - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public static async Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(IJaldaliaServiceConfiguration configuration, int templateId)
        {
            var service = new EmailTemplateService(configuration);
            return await service.GetTemplateFieldsAsync(templateId);
        }

        /// <summary>
        /// Gets all email template fields - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public ServiceResponse<IEnumerable<string>> GetTemplateFields(int templateId)
        {
            return AsyncHelper.RunSync(() => GetTemplateFieldsAsync(templateId));
        }

        /// <summary>
        /// Gets all email template fields - this is used to map fields to crm values
        /// </summary>
        /// <returns>Fields</returns>
        public async Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(int templateId)
        {
            using (var client = _config.GetHttpClient())
            {
                // For templateId 42 the relative path becomes
                // Email/GetTemplateFields?templateId=42.
                var urlParams = $"templateId={templateId}";

                if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"{EndPoint}/GetTemplateFields?" + urlParams, out Uri serviceEndPoint))
                {
                    throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
                }

                var response = await client.GetAsync(serviceEndPoint);
                // Unlike rendering, a failed status throws HttpRequestException naming the full
                // URI and status code, so a response that is returned always has Successful set to
                // true.
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"Service request {serviceEndPoint.AbsoluteUri} returned {response.StatusCode}");
                }

                var responseContent = await response.Content.ReadAsStringAsync();
                // The body is parsed into List<string> by the configuration's deserializer and
                // returned as Data.
                var fields = _config.Deserialize<List<string>>(responseContent);
                return new ServiceResponse<IEnumerable<string>>
                {
                    Successful = response.IsSuccessStatusCode,
                    Data = fields
                };
            }
        }

        /// <summary>
        /// Gets the Template for the given request
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="emailTemplateByCarrierRequest"></param>
        /// <returns></returns>
        public static ServiceResponse<int> GetTemplateByCarrier(IJaldaliaServiceConfiguration configuration, EmailTemplateByCarrierRequest emailTemplateByCarrierRequest)
        {
            return AsyncHelper.RunSync(() => GetTemplateByCarrierAsync(configuration, emailTemplateByCarrierRequest));
        }

        /// <summary>
        /// Gets the Template for the given request
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="emailTemplateByCarrierRequest"></param>
        /// <returns></returns>
        public static async Task<ServiceResponse<int>> GetTemplateByCarrierAsync(IJaldaliaServiceConfiguration configuration, EmailTemplateByCarrierRequest emailTemplateByCarrierRequest)
        {
            var service = new EmailTemplateService(configuration);
            return await service.GetTemplateByCarrierAsync(emailTemplateByCarrierRequest);
        }

        /// <summary>
        /// Gets the Template for the given request
        /// </summary>
        /// <param name="emailTemplateByCarrierRequest"></param>
        /// <returns></returns>
        public ServiceResponse<int> GetTemplateByCarrier(EmailTemplateByCarrierRequest emailTemplateByCarrierRequest)
        {
            return AsyncHelper.RunSync(() => GetTemplateByCarrierAsync(emailTemplateByCarrierRequest));
        }

        /// <summary>
        /// Gets the Template for the given request
        /// </summary>
        /// <param name="emailTemplateByCarrierMessage"></param>
        /// <returns></returns>
        public async Task<ServiceResponse<int>> GetTemplateByCarrierAsync(EmailTemplateByCarrierRequest emailTemplateByCarrierMessage)
        {
            using (var client = _config.GetHttpClient())
            {
                var emailTemplateByCarrierRequest = emailTemplateByCarrierMessage;

                // The query string is built on its own because it is appended to the resolved URI
                // as text rather than passed through Uri.TryCreate.
                var param = new StringBuilder();

                // With InsuranceAgencyId 5, CarrierProductId 7, Lookup abc and LegalEntityId 3 the
                // query reads ?InsuranceAgencyId=5&CarrierProductId=7&Lookup=abc&LegalEntityId=3.
                param.Append($"?InsuranceAgencyId={emailTemplateByCarrierRequest.InsuranceAgencyId}");
                param.Append($"&CarrierProductId={emailTemplateByCarrierRequest.CarrierProductId}");
                param.Append($"&Lookup={emailTemplateByCarrierRequest.Lookup}");
                param.Append($"&LegalEntityId={emailTemplateByCarrierRequest.LegalEntityId}");

                if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"{EndPoint}/GetTemplateByCarrier", out Uri serviceEndPoint))
                {
                    throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
                }

                // The resolved Uri is turned back into a string and the query concatenated onto
                // it, giving .../Email/GetTemplateByCarrier?InsuranceAgencyId=5&... for the
                // example above.
                var response = await client.GetAsync($"{serviceEndPoint}{param}");
                // Read even on a failed status, since Message returns it either way.
                var responseContent = await response.Content.ReadAsStringAsync();
                // The result of TryParse is not checked: a body that is not a plain integer, such
                // as an error page, leaves templateId at 0.
                int.TryParse(responseContent, out var templateId);

                // Successful reflects only the HTTP status, so a success status with a non-numeric
                // body still reports Successful with Data 0, while Message keeps the raw text for
                // inspection.
                return new ServiceResponse<int>
                {
                    Successful = response.IsSuccessStatusCode,
                    Message = responseContent,
                    Data = templateId
                };
            }
        }
    }
}
