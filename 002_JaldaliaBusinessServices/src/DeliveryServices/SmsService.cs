using System;
using System.Net.Http;
using System.Threading.Tasks;
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.DeliveryServices;

/// <summary>
/// Sends SMS and opt-out requests as multipart form posts to the delivery service. The endpoint is
/// resolved once, at construction, so a later change to the configured endpoint is not seen by an
/// existing instance.
/// </summary>
public class SmsService : ISmsService
{

    private readonly IJaldaliaServiceConfiguration _config;
    private string _deliveryServiceEndpoint;
    private readonly IServiceLogger _logger;

    public SmsService(IJaldaliaServiceConfiguration configuration)
    {
        // The configuration is kept because every request asks it for a fresh HTTP client and both
        // request methods depend on it.
        _config = configuration;
        _logger = _config.GetServiceLogger();
        // Runs during construction, so an unconfigured delivery endpoint fails at "new
        // SmsService(...)" rather than at the first send.
        ConfigureService();
    }

    public void ConfigureService()
    {
        // Resolves only the Delivery service endpoint; the "Sms" and "Sms/Unsubscribe" paths are
        // appended per request.
        _deliveryServiceEndpoint = _config.GetServiceEndpoint(JaldaliaServices.Delivery);
        // A null or empty endpoint is rejected here, but an endpoint that is not an absolute URI
        // passes and only fails when a request builds "new Uri" from it.
        if (string.IsNullOrEmpty(_deliveryServiceEndpoint))
        {
            // The message text keeps its "{0}" placeholder as written; nothing is substituted into
            // it.
            throw new ArgumentNullException(nameof(_deliveryServiceEndpoint),
                "{0} does not have a valid value. Please ensure it is properly configured.");
        }
    }

    /// <summary>
    /// Send Sms to recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="configuration">Configured Jaldalia Service Configuration</param>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="recipientLoginAccountId">Sender LoginAccountId</param>
    /// <param name="from">Sender phone number</param>
    /// <param name="to">Recipient phone number</param>
    /// <param name="message">Sms Message</param>
    /// <returns></returns>
    public static ServiceResponse Send(IJaldaliaServiceConfiguration configuration
        , int insuranceAgencyId, int recipientLoginAccountId, string from
        , string to, string message)
    {
        // Blocks the calling thread until the async send completes, so the static helpers behave
        // like the async ones but synchronously.
        return AsyncHelper.RunSync(() => SendAsync(configuration, insuranceAgencyId,
            recipientLoginAccountId, from, to, message));
    }


    /// <summary>
    /// Send Sms to recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="configuration">Configured Jaldalia Service Configuration</param>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="recipientLoginAccountId">Sender LoginAccountId</param>
    /// <param name="from">Sender phone number</param>
    /// <param name="to">Recipient phone number</param>
    /// <param name="message">Sms Message</param>
    /// <returns></returns>
    public static async Task<ServiceResponse> SendAsync(IJaldaliaServiceConfiguration configuration
        , int insuranceAgencyId, int recipientLoginAccountId, string from, string to, string message)
    {
        // Each static call builds a new service, so each call resolves the endpoint again and can
        // throw if it is missing.
        var service = new SmsService(configuration);
        return await service.SendAsync(insuranceAgencyId, recipientLoginAccountId, from, to, message);
    }

    /// <summary>
    /// Send Sms to recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="recipientLoginAccountId">Sender LoginAccountId</param>
    /// <param name="from">Sender phone number</param>
    /// <param name="to">Recipient phone number</param>
    /// <param name="message">Sms Message</param>
    /// <returns></returns>
    public ServiceResponse Send(int insuranceAgencyId, int recipientLoginAccountId, string from
        , string to, string message)
    {
        // Synchronous wrapper; its result and exceptions are the same as SendAsync's.
        return AsyncHelper.RunSync(() => SendAsync(insuranceAgencyId, recipientLoginAccountId, from, to, message));
    }

    /// <summary>
    /// Send Sms to recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="recipientLoginAccountId">Sender LoginAccountId</param>
    /// <param name="from">Sender phone number</param>
    /// <param name="to">Recipient phone number</param>
    /// <param name="message">Sms Message</param>
    /// <returns></returns>
    public async Task<ServiceResponse> SendAsync(int insuranceAgencyId, int recipientLoginAccountId, string from, string to, string message)
    {

        //if there is not a from add the default number
        if (string.IsNullOrEmpty(from))
        {
            // A null or empty sender is replaced with this fixed default. A sender made only of
            // whitespace is sent as given.
            from = "+15555550100";
        }

        // The part names include literal quote characters, so the server sees From, To and Message
        // as quoted form names. The "to" and "message" values are passed without any check.
        var formContent = new MultipartFormDataContent
            {
                {new StringContent(from), "\"From\""},
                {new StringContent(to), "\"To\""},
                {new StringContent(message), "\"Message\""}
            };

        // The client is disposed when the request finishes, so each send uses its own client
        // instance.
        using (var client = _config.GetHttpClient())
        {
            // Both ids are sent as headers in their invariant integer form; for example, 42
            // becomes "42".
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", recipientLoginAccountId.ToString());

            if (!Uri.TryCreate(new Uri(_deliveryServiceEndpoint), "Sms", out var serviceEndPoint))
            {
                throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
            }

            // A non-success status does not throw; it is reported through Successful = false with
            // the response body.
            var response = await client.PostAsync(serviceEndPoint, formContent);
            var contents = await response.Content.ReadAsStringAsync();

            // The raw response body is returned as Message on success and on failure alike.
            return new ServiceResponse
            {
                Successful = response.IsSuccessStatusCode,
                Message = contents
            };
        }
    }

    /// <summary>
    /// Unsubscribe recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="configuration">Configured Jaldalia Service Configuration</param>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="recipientLoginAccountId">Sender LoginAccountId</param>
    /// <param name="from">Sender phone number</param>
    /// <param name="to">Recipient phone number</param>
    /// <param name="message">Sms Message</param>
    /// <param name="body">Sms Body</param>
    /// <returns></returns>
    public static ServiceResponse Unsubscribe(IJaldaliaServiceConfiguration configuration
        , int insuranceAgencyId, int recipientLoginAccountId
        , string from, string to, string message, string body)
    {
        // Blocks until the async unsubscribe finishes.
        return AsyncHelper.RunSync(() => UnsubscribeAsync(configuration, insuranceAgencyId,
            recipientLoginAccountId, from, to, message, body));
    }


    /// <summary>
    /// Unsubscribe recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="configuration">Configured Jaldalia Service Configuration</param>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="recipientLoginAccountId">Sender LoginAccountId</param>
    /// <param name="from">Sender phone number</param>
    /// <param name="to">Recipient phone number</param>
    /// <param name="message">Sms Message</param>
    /// <param name="body">Sms Body</param>
    /// <returns></returns>
    public static async Task<ServiceResponse> UnsubscribeAsync(IJaldaliaServiceConfiguration configuration
        , int insuranceAgencyId, int recipientLoginAccountId
        , string from, string to, string message, string body)
    {
        // A new instance per call, so the endpoint is resolved and checked each time.
        var service = new SmsService(configuration);
        return await service.UnsubscribeAsync(insuranceAgencyId, recipientLoginAccountId, from, to, message, body);
    }

    /// <summary>
    /// Unsubscribe recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="recipientLoginAccountId">Sender LoginAccountId</param>
    /// <param name="from">Sender phone number</param>
    /// <param name="to">Recipient phone number</param>
    /// <param name="message">Sms Message</param>
    /// <param name="body">Sms Body</param>
    /// <returns></returns>
    public ServiceResponse Unsubscribe(int insuranceAgencyId, int recipientLoginAccountId, string from
        , string to, string message, string body)
    {
        // Synchronous wrapper over UnsubscribeAsync, with the same result and exceptions.
        return AsyncHelper.RunSync(() => UnsubscribeAsync(insuranceAgencyId, recipientLoginAccountId, from, to, message, body));
    }

    /// <summary>
    /// Unsubscribe recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="recipientLoginAccountId">Sender LoginAccountId</param>
    /// <param name="from">Sender phone number</param>
    /// <param name="to">Recipient phone number</param>
    /// <param name="message">Sms Message</param>
    /// <param name="body">Sms Body</param>
    /// <returns></returns>
    public async Task<ServiceResponse> UnsubscribeAsync(int insuranceAgencyId, int recipientLoginAccountId, string from
        , string to, string message, string body)
    {
        // Unlike SendAsync, no default sender is applied here; a null "from" or "body" is sent as
        // an empty string.
        using (var client = _config.GetHttpClient())
        {
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", recipientLoginAccountId.ToString());

            // The same base-URI resolution rules as in SendAsync apply to the "Sms/Unsubscribe"
            // path.
            if (!Uri.TryCreate(new Uri(_deliveryServiceEndpoint), "Sms/Unsubscribe", out var serviceEndPoint))
            {
                throw new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
            }

            // The form is built after the endpoint check, so an invalid endpoint throws before any
            // content is created.
            var formContent = new MultipartFormDataContent
            {
                { new StringContent(from ?? string.Empty), "\"From\"" },
                { new StringContent(to), "\"To\"" },
                { new StringContent(message), "\"Message\"" },
                { new StringContent(body ?? string.Empty), "\"Body\"" }
            };

            // Failures come back as Successful = false rather than as exceptions, except for
            // transport errors.
            var response = await client.PostAsync(serviceEndPoint, formContent);
            var contents = await response.Content.ReadAsStringAsync();

            return new ServiceResponse
            {
                Successful = response.IsSuccessStatusCode,
                Message = contents
            };
        }
    }
}
