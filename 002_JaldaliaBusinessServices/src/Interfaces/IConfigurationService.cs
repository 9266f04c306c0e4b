using Jaldalia.Business.Services.Models;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.Interfaces
{
    /// <summary>
    /// Looks up configuration values and connection strings, scoped by agency, login account and
    /// application id.
    /// </summary>
    public interface IConfigurationService : IJaldaliaService
    {

        /// <summary>
        /// Returns the resolved connection string for the named connection
        /// </summary>
        /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
        /// <param name="loginAccountId">Sender LoginAccountId</param>
        /// <param name="key">Connection String key/name</param>
        /// <param name="applicationId">ApplicationId this name belongs too</param>
        /// <returns>ServieResponse with Data containing Connection string</returns>
        ServiceResponse GetConnectionString(int insuranceAgencyId, int loginAccountId, string key, int applicationId);

        /// <summary>
        /// Returns the resolved connection string for the named connection
        /// </summary>
        /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
        /// <param name="loginAccountId">Sender LoginAccountId</param>
        /// <param name="key">Connection String key/name</param>
        /// <param name="applicationId">ApplicationId this name belongs too</param>
        /// <returns>ServieResponse with Data containing Connection string</returns>
        Task<ServiceResponse> GetConnectionStringAsync(int insuranceAgencyId, int loginAccountId, string key, int applicationId);


        /// <summary>
        /// Gets a Configuration value.  Uses Application? AppSetting values
        /// </summary>
        /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
        /// <param name="loginAccountId">Sender LoginAccountId</param>
        /// <param name="key">AppSetting key or applicationId</param>
        /// <param name="applicationId">ApplicationId this name belongs too.</param>
        /// <returns>ServieResponse with Data containing Application? Configuration string</returns>
        ServiceResponse GetConfiguration(int insuranceAgencyId, int loginAccountId, string key, int applicationId);


        /// <summary>
        /// Gets a Configuration value.  Uses Application? AppSetting values
        /// </summary>
        /// <param name="insuranceAgencyId">Sender InsuranceAgencyId</param>
        /// <param name="loginAccountId">Sender LoginAccountId</param>
        /// <param name="key">AppSetting key or applicationId</param>
        /// <param name="applicationId">ApplicationId this name belongs too.</param>
        /// <returns>ServieResponse with Data containing Application? Configuration string</returns>
        Task<ServiceResponse> GetConfigurationAsync(int insuranceAgencyId, int loginAccountId, string key, int applicationId);
    }
}
