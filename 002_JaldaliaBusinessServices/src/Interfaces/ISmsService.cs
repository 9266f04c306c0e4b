using Jaldalia.Business.Services.Models;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.Interfaces;

/// <summary>
/// SMS contract. Each sync method mirrors an async one with the same parameters.
/// </summary>
public interface ISmsService : IJaldaliaService
{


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
    ServiceResponse Send(int insuranceAgencyId, int recipientLoginAccountId, string from, string to
        , string message);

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
    Task<ServiceResponse> SendAsync(int insuranceAgencyId, int recipientLoginAccountId, string from, string to
        , string message);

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
    ServiceResponse Unsubscribe(int insuranceAgencyId, int recipientLoginAccountId, string from, string to
        , string message, string body);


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
    Task<ServiceResponse> UnsubscribeAsync(int insuranceAgencyId, int recipientLoginAccountId, string from, string to
        , string message, string body);
}
