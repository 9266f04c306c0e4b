using Jaldalia.Business.Services.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.Interfaces;

/// <summary>
/// Sends email through the delivery service, with optional delivery file attachments.
/// </summary>
public interface IEmailService : IJaldaliaService
{

    /// <summary>
    /// Send Email to recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="loginAccountId">Sender LoginAccountId</param>
    /// <param name="emailMessageRequest">EmailMessageRequest containing To, Subject, Body, etc</param>
    /// <param name="deliveryFiles">Optional. DeliveryFiles to attachment to the message.  We will move them to the Attachment guid prefix folder for O365</param>
    /// <returns></returns>
    ServiceResponse Send(int insuranceAgencyId, int loginAccountId, EmailMessageRequest emailMessageRequest
        , IEnumerable<DeliveryFile> deliveryFiles = null);

    /// <summary>
    /// Send Email to recipient
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received by O365 and is queued to be sent to the carrier. Please check Logs for further updates.
    /// </code>
    /// </remarks>
    /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
    /// <param name="loginAccountId">Sender LoginAccountId</param>
    /// <param name="emailMessageRequest">EmailMessageRequest containing To, Subject, Body, etc</param>
    /// <param name="deliveryFiles">Optional. DeliveryFiles to attachment to the message.  We will move them to the Attachment guid prefix folder for O365</param>
    /// <returns></returns>
    Task<ServiceResponse> SendAsync(int insuranceAgencyId, int loginAccountId, EmailMessageRequest emailMessageRequest
        , IEnumerable<DeliveryFile> deliveryFiles = null);


    /// <summary>
    /// Adds recipient entries to an existing multipart form under the given type name.
    /// </summary>
    void CreateKeyValueFormContent(List<EmailRecipient> data, string type, MultipartFormDataContent formContent);
}
