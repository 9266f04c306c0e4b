using System.Threading.Tasks;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.Interfaces
{
    /// <summary>
    /// Faxes a delivery file and checks the status of the job that handles the fax request.
    /// </summary>
    public interface IFaxService : IJaldaliaService
    {
        /// <summary>
        /// Sends a DeliveryFileId.
        /// </summary>
        /// <remarks>
        /// Calls this on success
        /// <code>
        /// Your message was successfully received and is queued for prinitng
        /// </code>
        /// </remarks>
        /// <param name="insuranceAgencyId">InsuranceAgencyId</param>
        /// <param name="loginAccountId">LoginAccountId of sender</param>
        /// <param name="fax">Fax Number to recieve file</param>
        /// <param name="deliveryFile">DeliveryFile to Fax</param>
        ServiceResponse Send(int insuranceAgencyId, int loginAccountId, string fax
            , DeliveryFile deliveryFile);

        /// <summary>
        /// Sends a DeliveryFileId.
        /// </summary>
        /// <remarks>
        /// Calls this on success
        /// <code>
        /// Your message was successfully received and is queued for prinitng
        /// </code>
        /// </remarks>
        /// <param name="insuranceAgencyId">InsuranceAgencyId</param>
        /// <param name="loginAccountId">LoginAccountId of sender</param>
        /// <param name="recipientFaxNumber">Fax Number to recieve file</param>
        /// <param name="deliveryFile">DeliveryFile to Fax</param>
        Task<ServiceResponse> SendAsync(int insuranceAgencyId, int loginAccountId, string recipientFaxNumber, DeliveryFile deliveryFile);



        /// <summary>
        /// Checks the Job Status of a fax
        /// </summary>
        /// <param name="jobId">Not to be confused with a faxes jobid, this is the job that handles the fax request</param>
        /// <returns></returns>
        ServiceResponse JobStatus(string jobId);

        /// <summary>
        /// Checks the Job Status of a fax
        /// </summary>
        /// <param name="jobId">Not to be confused with a faxes jobid, this is the job that handles the fax request</param>
        /// <returns></returns>
        Task<ServiceResponse> JobStatusAsync(string jobId);


    }

}
