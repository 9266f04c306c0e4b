using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.TemplatingServices;

/// <summary>
/// Client for the remote templating service; each instance resolves its endpoint once at
/// construction and opens a new HttpClient per call.
/// </summary>
public class ManualLetterTemplateService : IManualLetterTemplateService
{
    private readonly IJaldaliaServiceConfiguration _config;
    private string _templateServiceEndpoint;
    private readonly IServiceLogger _logger;
    /// <summary>
    /// Constructor that accepts JaldaliaServiceConfiguration
    /// </summary>
    /// <param name="configuration">The service configuration</param>
    public ManualLetterTemplateService(IJaldaliaServiceConfiguration configuration)
    {
        // The logger is read before ConfigureService runs, so a missing endpoint still throws
        // after the logger has been obtained.
        _config = configuration;
        _logger = _config.GetServiceLogger();
        ConfigureService();
    }

    /// <summary>
    /// Configures the service using the JaldaliaService's JaldaliaServiceConfiguration
    /// </summary>
    public void ConfigureService()
    {
        // The endpoint is used as a base for relative paths, so it needs a trailing slash; without
        // one, Uri resolution drops its last segment.
        _templateServiceEndpoint = _config.GetServiceEndpoint(JaldaliaServices.Templating);

        // An empty or missing endpoint fails construction at once rather than on the first
        // request.
        if (string.IsNullOrEmpty(_templateServiceEndpoint))
        {
            throw new ArgumentNullException("_templateServiceEndpoint does not have a valid value. Please ensure it is properly configured.");
        }
    }

    /// <summary>
    /// Converts HTML to PDF
    /// </summary>
    /// <param name="configuration">The service configuration</param>
    /// <param name="htmlContent">The HTML content</param>
    public static async Task<ServiceResponse<byte[]>> ConvertToPdfAsync(IJaldaliaServiceConfiguration configuration, string htmlContent)
    {
        // Each static call builds a fresh instance, so configuration is read again every time.
        var instance = new ManualLetterTemplateService(configuration);
        return await instance.ConvertToPdfAsync(htmlContent);
    }

    /// <summary>
    /// Converts HTML to PDF
    /// </summary>
    /// <param name="configuration">The service configuration</param>
    /// <param name="htmlContent">The HTML content</param>
    public static ServiceResponse<byte[]> ConvertToPdf(IJaldaliaServiceConfiguration configuration, string htmlContent)
    {
        // Blocks the calling thread until the async conversion completes.
        return AsyncHelper.RunSync(async () => await ConvertToPdfAsync(configuration, htmlContent));
    }

    /// <summary>
    /// Converts HTML to PDF
    /// </summary>
    /// <param name="htmlContent">The HTML content</param>
    public async Task<ServiceResponse<byte[]>> ConvertToPdfAsync(string htmlContent)
    {
        // The form part name is quoted to match the name format the service expects.
        var formData = new MultipartFormDataContent
        {
            { new StringContent(htmlContent), "\"HtmlContent\"" }
        };

        using (var client = _config.GetHttpClient())
        {
            // Throws on a bad combination here; a malformed base string already throws inside new
            // Uri before TryCreate runs.
            if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), "ManualLetter/ConvertToPdf", out var serviceEndPoint))
            {
                throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
            }

            var response = await client.PostAsync(serviceEndPoint, formData);
            var responseJson = await response.Content.ReadAsStringAsync();
            // The body is parsed whatever the status code; a non-success response still returns
            // data and message from the body, with Successful false.
            var result = _config.Deserialize<ServiceResponse<byte[]>>(responseJson);

            // Successful comes from the HTTP status, not from the deserialized body's flag.
            return new ServiceResponse<byte[]>
            {
                Successful = response.IsSuccessStatusCode,
                Data = result?.Data,
                Message = result?.Message
            };
        }
    }

    /// <summary>
    /// Renders the PDF
    /// </summary>
    /// <param name="configuration">The service configuration</param>
    /// <param name="letterTemplateRequest">The letter</param>
    public static async Task<ServiceResponse<byte[]>> RenderTemplateAsync(IJaldaliaServiceConfiguration configuration, RenderManualLetterTemplateRequest letterTemplateRequest, int insuranceAgencyId, int loginAccountId)
    {
        var instance = new ManualLetterTemplateService(configuration);
        return await instance.RenderTemplateAsync(letterTemplateRequest, insuranceAgencyId, loginAccountId);
    }

    /// <summary>
    /// Renders the PDF
    /// </summary>
    /// <param name="letterTemplateRequest">The letter</param>
    public async Task<ServiceResponse<byte[]>> RenderTemplateAsync(RenderManualLetterTemplateRequest letterTemplateRequest, int insuranceAgencyId, int loginAccountId)
    {
        var formData = new MultipartFormDataContent();

        // IsPreview is always sent, as "True" or "False" from bool formatting.
        formData.Add(new StringContent($"{letterTemplateRequest.IsPreview}"), "\"IsPreview\"");

        // Null or non-positive ids are left out, so zero never reaches the service.
        if (letterTemplateRequest.LifeWaiverLetterId > 0)
        {
            formData.Add(new StringContent($"{letterTemplateRequest.LifeWaiverLetterId}"), "\"LifeWaiverLetterId\"");
        }

        if (letterTemplateRequest.LifeWaiverLetterTemplateId > 0)
        {
            formData.Add(new StringContent($"{letterTemplateRequest.LifeWaiverLetterTemplateId}"), "\"LifeWaiverLetterTemplateId\"");
        }

        // Null or empty text fields are skipped; the service sees the field as absent rather than
        // blank.
        if (!string.IsNullOrEmpty(letterTemplateRequest.MiscellaneousOverride))
        {
            formData.Add(new StringContent($"{letterTemplateRequest.MiscellaneousOverride}"), "\"MiscellaneousOverride\"");
        }

        if (!string.IsNullOrEmpty(letterTemplateRequest.SenderAddress))
        {
            formData.Add(new StringContent($"{letterTemplateRequest.SenderAddress}"), "\"SenderAddress\"");
        }

        if (!string.IsNullOrEmpty(letterTemplateRequest.InsideAddress))
        {
            formData.Add(new StringContent($"{letterTemplateRequest.InsideAddress}"), "\"InsideAddress\"");
        }

        if (!string.IsNullOrEmpty(letterTemplateRequest.Reference))
        {
            formData.Add(new StringContent($"{letterTemplateRequest.Reference}"), "\"Reference\"");
        }

        if (!string.IsNullOrEmpty(letterTemplateRequest.Salutation))
        {
            formData.Add(new StringContent($"{letterTemplateRequest.Salutation}"), "\"Salutation\"");
        }

        if (!string.IsNullOrEmpty(letterTemplateRequest.BodyTop))
        {
            formData.Add(new StringContent($"{letterTemplateRequest.BodyTop}"), "\"BodyTop\"");
        }

        if (!string.IsNullOrEmpty(letterTemplateRequest.BodyBottom))
        {
            formData.Add(new StringContent($"{letterTemplateRequest.BodyBottom}"), "\"BodyBottom\"");
        }

        if (!string.IsNullOrEmpty(letterTemplateRequest.Closing))
        {
            formData.Add(new StringContent($"{letterTemplateRequest.Closing}"), "\"Closing\"");
        }

        // Template fields go in as repeated form parts under the "TemplateFields" prefix.
        MultipartFormHelper.CreateGenericFormContent(formData, letterTemplateRequest.TemplateFields, "TemplateFields");

        using (var client = _config.GetHttpClient())
        {
            // Agency and login account ids travel as headers, not form fields.
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", loginAccountId.ToString());

            if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), "ManualLetter/RenderTemplate", out var serviceEndPoint))
            {
                throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
            }

            var response = await client.PostAsync(serviceEndPoint, formData);
            var responseJson = await response.Content.ReadAsStringAsync();
            var result = _config.Deserialize<ServiceResponse<byte[]>>(responseJson);

            return new ServiceResponse<byte[]>
            {
                Successful = response.IsSuccessStatusCode,
                Data = result?.Data,
                Message = result?.Message
            };
        }
    }

    /// <summary>
    /// Gets all available template fields for a manual letter.
    /// </summary>
    /// <param name="configuration">The service configuration.</param>
    /// <param name="lifeWaiverLetterId">The optional identifier of the life waiver letter.</param>
    /// <param name="lifeWaiverLetterTemplateId">The optional identifier of the life waiver letter template.</param>
    /// <param name="miscellaneousOverride">The Miscellaneous Override, which lets the subroutine render the correct HTML pieces for the ID of Life Waiver Letter,
    /// or miscellaneous, if applicable.</param>
    /// <param name="insuranceAgencyId">The insurance agency identifier.</param>
    /// <param name="loginAccountId">The login account identifier.</param>
    /// <returns>A <see cref="ServiceResponse{T}"/> containing the collection of available manual letter template fields.</returns>
    public static async Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(IJaldaliaServiceConfiguration configuration,
        int? lifeWaiverLetterId, int? lifeWaiverLetterTemplateId, string miscellaneousOverride, int insuranceAgencyId, int loginAccountId)
    {
        var instance = new ManualLetterTemplateService(configuration);
        return await instance.GetTemplateFieldsAsync(lifeWaiverLetterId, lifeWaiverLetterTemplateId, miscellaneousOverride, insuranceAgencyId, loginAccountId);
    }

    /// <summary>
    /// Gets all available template fields for a manual letter.
    /// </summary>
    /// <param name="lifeWaiverLetterId">The optional identifier of the life waiver letter.</param>
    /// <param name="lifeWaiverLetterTemplateId">The optional identifier of the life waiver letter template.</param>
    /// <param name="miscellaneousOverride">The Miscellaneous Override, which lets the subroutine render the correct HTML pieces for the ID of Life Waiver Letter,
    /// or miscellaneous, if applicable.</param>
    /// <param name="insuranceAgencyId">The insurance agency identifier.</param>
    /// <param name="loginAccountId">The login account identifier.</param>
    /// <returns>A <see cref="ServiceResponse{T}"/> containing the collection of available manual letter template fields.</returns>
    public async Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(int? lifeWaiverLetterId, int? lifeWaiverLetterTemplateId, string miscellaneousOverride, int insuranceAgencyId, int loginAccountId)
    {
        using (var client = _config.GetHttpClient())
        {
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", loginAccountId.ToString());
            // Plain string concatenation here, so the endpoint must end with a slash or the path
            // runs together.
            var clientBaseUriBuilder = new UriBuilder($"{_templateServiceEndpoint}ManualLetter/GetTemplateFields");
            var queryStringList = new List<string>();
            // Ids are sent whenever they have a value, zero included, unlike in
            // RenderTemplateAsync.
            if (lifeWaiverLetterId.HasValue)
            {
                queryStringList.Add($"lifeWaiverLetterId={lifeWaiverLetterId}");
            }
            if (lifeWaiverLetterTemplateId.HasValue)
            {
                queryStringList.Add($"lifeWaiverLetterTemplateId={lifeWaiverLetterTemplateId}");
            }
            if (!string.IsNullOrEmpty(miscellaneousOverride))
            {
                // Only the free text needs escaping; the ids are digits.
                queryStringList.Add($"miscellaneousOverride={Uri.EscapeDataString(miscellaneousOverride)}");
            }
            clientBaseUriBuilder.Query = string.Join("&", queryStringList);
            var response = await client.GetAsync(clientBaseUriBuilder.Uri);

            // Unlike the other calls, a failed status throws instead of returning Successful
            // false.
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"Service request {clientBaseUriBuilder.Uri} returned {response.StatusCode}");
            }

            var responseJson = await response.Content.ReadAsStringAsync();
            // The body is a bare JSON list of strings, not a ServiceResponse wrapper.
            var fields = _config.Deserialize<List<string>>(responseJson);

            return new ServiceResponse<IEnumerable<string>>
            {
                Successful = response.IsSuccessStatusCode, 
                Data = fields
            };
        }
    }
}
