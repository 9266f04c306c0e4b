/*
 * Sends an email through the delivery API by posting one multipart form to the "Email" path under
 * the configured delivery endpoint. The constructor runs ConfigureService, which reads that
 * endpoint and throws when it is empty, so every instance has one before it can send. The static
 * Send and SendAsync build a fresh instance from the configuration on each call, and both Send
 * overloads hand the async work to RunSync. The instance SendAsync writes the message fields, the
 * indexed recipient fields from CreateKeyValueFormContent and any PDF attachments into the form.
 * It then posts the form with agency and login headers and maps the status and body into a
 * ServiceResponse.
 */
using static Jaldalia.Business.Services.Helpers.AsyncHelper;

namespace Jaldalia.Business.Services.DeliveryServices;

using System;
using Interfaces;
using Models;
using Helpers;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.IO;
using System.Linq;

public class EmailService : IEmailService
{
    private readonly IJaldaliaServiceConfiguration _config;

    /// <summary>
    /// Delivery API endpoint.
    /// </summary>
    private string _deliveryServiceEndpoint;

    private readonly IServiceLogger _logger;

    /// <summary>
    /// ConfigureService runs last, after _config is set, because it reads the endpoint from
    /// _config; a missing or empty endpoint makes construction throw.
    /// </summary>
    public EmailService( IJaldaliaServiceConfiguration configuration )
    {
        _config = configuration;
        _logger = _config.GetServiceLogger();
        ConfigureService();
    }

    /// <summary>
    /// Configures the initial service.
    /// </summary>
    public void ConfigureService()
    {
        // The endpoint is read once here and reused for every send from this instance, so
        // configuration changes are only seen by a new instance.
        _deliveryServiceEndpoint = _config.GetServiceEndpoint(JaldaliaServices.Delivery);
        if (String.IsNullOrEmpty(_deliveryServiceEndpoint))
        {
            throw new ArgumentNullException(nameof(_deliveryServiceEndpoint), "{0} does not have a valid value. Please ensure it is properly configured.");
        }
    }

    /// <summary>
    /// Common usage is to call Send, instead of SendAsync. Wraps a Task within synchronous execution for static use.
    /// </summary>
    public static ServiceResponse Send(IJaldaliaServiceConfiguration configuration,
        int insuranceAgencyId,
        int loginAccountId,
        EmailMessageRequest emailMessageRequest,
        System.Collections.Generic.IEnumerable<DeliveryFile> deliveryFiles = null)
        => RunSync(() => SendAsync(configuration, insuranceAgencyId, loginAccountId, emailMessageRequest, deliveryFiles));


    /// <summary>
    /// Email delivery service instance that uses Async to asynchronously send an email. Does not catch exceptions at this time.
    ///   Email contents are encapsulated within an <see cref="EmailMessageRequest"/>
    /// </summary>
    public static async Task<ServiceResponse> SendAsync( IJaldaliaServiceConfiguration configuration,
        int insuranceAgencyId,
        int loginAccountId,
        EmailMessageRequest emailMessageRequest,
        System.Collections.Generic.IEnumerable<DeliveryFile> deliveryFiles = null)
    {
        // A new instance per static call means the endpoint lookup and its empty check run on
        // every call.
        EmailService instance = new (configuration);
        return await instance.SendAsync(insuranceAgencyId, loginAccountId, emailMessageRequest, deliveryFiles);
    }

    /// <summary>
    /// Common usage is to call Send, instead of SendAsync. Wraps a Task within synchronous execution.
    /// </summary>
    public ServiceResponse Send(int insuranceAgencyId, int loginAccountId, EmailMessageRequest emailMessageRequest, System.Collections.Generic.IEnumerable<DeliveryFile> deliveryFiles = null)
        => RunSync(() => SendAsync(insuranceAgencyId, loginAccountId, emailMessageRequest, deliveryFiles));


    /// <summary>
    /// Email delivery service instance that uses Async to asynchronously send an email.
    ///   Email contents are encapsulated within an <see cref="EmailMessageRequest"/>
    /// </summary>
    public async Task<ServiceResponse> SendAsync(int insuranceAgencyId,
        int loginAccountId,
        EmailMessageRequest emailMessageRequest,
        System.Collections.Generic.IEnumerable<DeliveryFile> deliveryFiles = null)
    {
        // Part names are wrapped in literal quotes, so each one goes out as name="From" in the
        // Content-Disposition header; the same quoting is used for every field below, including
        // the indexed recipient names.
        MultipartFormDataContent formContent = new MultipartFormDataContent
        {
            { new StringContent( emailMessageRequest.From ?? string.Empty ), "\"From\"" }
        };

        // The display name falls back to From and then to an empty string, so a request with only
        // From set sends the address in both fields.
        formContent.Add(new StringContent(emailMessageRequest.FromDisplayName ?? emailMessageRequest.From ?? string.Empty), "\"FromDisplayName\"");
        formContent.Add(new StringContent(emailMessageRequest.Subject ?? string.Empty), "\"Subject\"");
        formContent.Add(new StringContent(emailMessageRequest.Body ?? string.Empty), "\"Body\"");
        // A null Priority is sent as "Normal"; IsHtml and the ids below use plain ToString, so the
        // bool goes out as "True" or "False" and a null recipient id as an empty string.
        formContent.Add(new StringContent((emailMessageRequest.Priority?.ToString()) ?? "Normal"), "\"Priority\"");
        formContent.Add(new StringContent(emailMessageRequest.IsHtml.ToString()), "\"IsHtml\"");
        formContent.Add(new StringContent(emailMessageRequest.SenderLoginAccountId.ToString()), "\"SenderLoginAccountId\"");
        formContent.Add(new StringContent(emailMessageRequest.RecipientLoginAccountId?.ToString() ?? string.Empty), "\"RecipientLoginAccountId\"");

        // Each list adds two parts per recipient; two To entries give To[0].DisplayName,
        // To[0].Address, To[1].DisplayName and To[1].Address. A null list adds nothing.
        CreateKeyValueFormContent(emailMessageRequest.To, nameof(emailMessageRequest.To),formContent);
        CreateKeyValueFormContent(emailMessageRequest.Cc, nameof(emailMessageRequest.Cc), formContent);
        CreateKeyValueFormContent(emailMessageRequest.Bcc, nameof(emailMessageRequest.Bcc), formContent);

        // A null file collection becomes an empty list, so the email is then sent with no
        // attachments.
        var deliveries = deliveryFiles?.ToList() ?? new System.Collections.Generic.List<DeliveryFile>();
        foreach (var deliveryFile in deliveries)
        {
            // Files are checked as they are added and before any HTTP call, so one empty or
            // non-PDF file stops the whole send.
            if (deliveryFile.Stream.Length == 0) throw new FileLoadException($"Unable to attach file to email, {deliveryFile} no contents were found.");
            // Any dot-separated part of the name equal to pdf in any case is accepted and kept as
            // ext; "Claim.Pdf" gives ext "Pdf", which is the value GetMimeType receives.
            var ext = deliveryFile.FileName.Split('.').FirstOrDefault(x => x.ToLower().Equals("pdf"));
            if(ext == null) throw new FileNotFoundException($"Unable to attach file to email, {deliveryFile} has invalid extension (pdf only).");

            StreamContent content = new StreamContent(deliveryFile.Stream);
            content.Headers.ContentType = MediaTypeHeaderValue.Parse(FileHelper.GetMimeType(ext));
            // Every attachment shares the part name "files" and carries its own file name.
            formContent.Add(content, "files", deliveryFile.FileName);
        }

        using ( IHttpClient client = _config.GetHttpClient() )
        {
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", loginAccountId.ToString());

            if ( !Uri.TryCreate( new Uri( _deliveryServiceEndpoint ), "Email", out Uri serviceEndPoint ) )
            {
                throw new ArgumentNullException( "serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured." );
            }

            // A non-success status does not throw here; it becomes Successful false, and the
            // response body is kept in Message either way.
            HttpResponseMessage response = await client.PostAsync( serviceEndPoint, formContent );
            string messages = await response.Content.ReadAsStringAsync();

            return new ServiceResponse
            {
                Successful = response.IsSuccessStatusCode,
                Message = messages
            };
        }
    }

    /// <summary>
    /// Handle attachment of multiple to tos, cc, and bcc
    /// </summary>
    public void CreateKeyValueFormContent(System.Collections.Generic.List<EmailRecipient> data, string type, MultipartFormDataContent formContent)
    {
        if (data != null)
        {
            // Select pairs each recipient with its zero-based position so the form names are
            // indexed in list order.
            data.Select((val, idx) => (val, idx)).ToList().ForEach(
                (t) => {
                    var (val, idx) = t;
                    // A null display name falls back to the address; a null address is sent as an empty string.
                    formContent.Add(new StringContent(val.DisplayName ?? val.Address ?? string.Empty), $"\"{type}[{idx}].DisplayName\"");
                    formContent.Add(new StringContent(val.Address ?? string.Empty), $"\"{type}[{idx}].Address\"");
                }
            );
        }

    }

}
