using Jaldalia.Business.Services.Models;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.Interfaces;

/// <summary>
/// Sends a KofaxRequest together with its file to Kofax intake.
/// </summary>
public interface IKofaxService : IJaldaliaService
{

    /// <summary>
    /// Sends KofaxRequest and FileContents to Kofax
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received and is queued for Kofax
    /// </code>
    /// </remarks>
    /// <param name="insuranceAgencyId">InsuranceAgencyId</param>
    /// <param name="loginAccountId">LoginAccountId of sender</param>
    /// <param name="message">KofaxRequest to send</param>
    /// <param name="deliveryFile">DeliveryFile to Send</param>
    ServiceResponse SendIntake(int insuranceAgencyId, int loginAccountId, KofaxRequest message, DeliveryFile deliveryFile);

    /// <summary>
    /// Sends KofaxRequest and FileContents to Kofax
    /// </summary>
    /// <remarks>
    /// Calls this on success
    /// <code>
    /// Your message was successfully received and is queued for Kofax
    /// </code>
    /// </remarks>
    /// <param name="insuranceAgencyId">InsuranceAgencyId</param>
    /// <param name="loginAccountId">LoginAccountId of sender</param>
    /// <param name="message">KofaxRequest to send</param>
    /// <param name="deliveryFile">DeliveryFile to Send</param>
    Task<ServiceResponse> SendIntakeAsync(int insuranceAgencyId, int loginAccountId, KofaxRequest message, DeliveryFile deliveryFile);
}
