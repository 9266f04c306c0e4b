using System.Collections.Generic;
using System.Threading.Tasks;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.Interfaces
{
    /// <summary>
    /// Sends delivery files to print. By default the whole batch is reverted if any file fails.
    /// </summary>
    public interface IPrintService : IJaldaliaService
    {
        /// <summary>
        /// Sends DeliveryFiles to print.
        /// </summary>
        /// <remarks>
        /// Calls this on success
        /// <code>
        /// Your message was successfully received and is queued for prinitng
        /// </code>
        /// </remarks>
        /// <param name="insuranceAgencyId">InsuranceAgencyId</param>
        /// <param name="loginAccountId">LoginAccountId of sender</param>
        /// <param name="deliveryFiles">DeliveryFiles to print</param>
        ServiceResponse Print(int insuranceAgencyId, int loginAccountId, IEnumerable<DeliveryFile> deliveryFiles, bool revertAllOnFailure = true); 

        /// <summary>
        /// Sends DeliveryFiles to print.
        /// </summary>
        /// <remarks>
        /// Calls this on success
        /// <code>
        /// Your message was successfully received and is queued for prinitng
        /// </code>
        /// </remarks>
        /// <param name="insuranceAgencyId">InsuranceAgencyId</param>
        /// <param name="loginAccountId">LoginAccountId of sender</param>
        /// <param name="deliveryFiles">DeliveryFiles to print</param>
        Task<ServiceResponse> PrintAsync(int insuranceAgencyId, int loginAccountId, IEnumerable<DeliveryFile> deliveryFiles, bool revertAllOnFailure = true);
    }
}
