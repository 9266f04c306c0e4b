/*
 * Fetches connection strings and configuration values over HTTP from the endpoint configured for
 * the Configuration service. Construction reads that endpoint and derives two absolute URIs, one
 * ending in ConnectionString and one in Configuration. It throws if the endpoint is empty or
 * either URI cannot be built. Each Get method then sends a GET to its URI with key and
 * applicationId in the query and the agency and login ids as headers, and returns the status and
 * raw body. Static overloads build a fresh instance per call, and every synchronous method wraps
 * its async counterpart through AsyncHelper.RunSync.
 */
using System;
using System.Net.Http;
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services
{
    public class ConfigurationService : IConfigurationService, IJaldaliaService
    {
        private readonly IJaldaliaServiceConfiguration _config;
        private string _configurationServiceEndpoint;
        /// <summary>
        /// These two URIs are set once by ConfigureService, and GetConnectionStringAsync and
        /// GetConfigurationAsync need them to be non-null, so ConfigureService must run first; the
        /// constructor makes sure it does.
        /// </summary>
        private Uri _connectionStringEndpoint;
        private Uri _configurationEndpoint;
        private readonly IServiceLogger _logger;

        public ConfigurationService(IJaldaliaServiceConfiguration configuration)
        {
            _config = configuration;
            // The logger may be null; the debug line in ConfigureService uses a null-conditional
            // call, so a missing logger just skips logging.
            _logger = _config.GetServiceLogger();
            ConfigureService();
        }

        public void ConfigureService()
        {
            _configurationServiceEndpoint = _config.GetServiceEndpoint(JaldaliaServices.Configuration);
            _logger?.LogDebug("Service Endpoint returned from config:{Endpoint}", _configurationServiceEndpoint);

            if (string.IsNullOrEmpty(_configurationServiceEndpoint))
            {
                throw new ArgumentNullException(nameof(_configurationServiceEndpoint),
                    "{0} does not have a valid value. Please ensure it is properly configured.");
            }

            // Relative resolution follows URI rules: a base ending in /cfg/ yields
            // /cfg/ConnectionString, while a base ending in /cfg replaces the last segment and
            // yields /ConnectionString, so the configured value needs its trailing slash. The
            // inner new Uri throws UriFormatException by itself if the string is not an absolute
            // URI.
            if (!Uri.TryCreate(new Uri(_configurationServiceEndpoint), "ConnectionString",
                out var connectionStringEndpoint))
            {
                throw new ArgumentNullException(nameof(_configurationServiceEndpoint),
                    "Unable to create URI endpoint with value {0}. Please ensure it is properly configured.");
            }

            _connectionStringEndpoint = connectionStringEndpoint;

            if (!Uri.TryCreate(new Uri(_configurationServiceEndpoint), "Configuration", out var configurationEndpoint))
            {
                throw new ArgumentNullException(nameof(_configurationServiceEndpoint),
                    "Unable to create URI endpoint with value {0}. Please ensure it is properly configured.");
            }

            _configurationEndpoint = configurationEndpoint;
        }

        /// <summary>
        /// Each static overload constructs a new ConfigurationService, so the endpoint is re-read
        /// and re-validated on every call, and configuration errors surface as exceptions from this
        /// call.
        /// </summary>
        public static ServiceResponse GetConnectionString(IJaldaliaServiceConfiguration configuration,
            int insuranceAgencyId, int loginAccountId, string key, int applicationId)
        {
            return AsyncHelper.RunSync(() =>
                GetConnectionStringAsync(configuration, insuranceAgencyId, loginAccountId, key, applicationId));
        }

        public static async System.Threading.Tasks.Task<ServiceResponse> GetConnectionStringAsync(
            IJaldaliaServiceConfiguration configuration, int insuranceAgencyId, int loginAccountId, string key,
            int applicationId)
        {
            var service = new ConfigurationService(configuration);
            return await service.GetConnectionStringAsync(insuranceAgencyId, loginAccountId, key, applicationId);
        }

        public ServiceResponse GetConnectionString(int insuranceAgencyId, int loginAccountId, string key,
            int applicationId)
        {
            return AsyncHelper.RunSync(() =>
                GetConnectionStringAsync(insuranceAgencyId, loginAccountId, key, applicationId));
        }

        public async System.Threading.Tasks.Task<ServiceResponse> GetConnectionStringAsync(int insuranceAgencyId,
            int loginAccountId, string key, int applicationId)
        {
            // Assigning Query replaces any query already on the endpoint; for key Main and
            // applicationId 7 the request goes to the ConnectionString URI with
            // ?key=Main&applicationId=7.
            var builder = new UriBuilder(_connectionStringEndpoint)
            {
                Query = $"key={key}&applicationId={applicationId}"
            };

            using var client = _config.GetHttpClient();
            // Ids travel as request headers, not in the query, formatted as plain decimal strings
            // such as 42.
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", loginAccountId.ToString());

            var response = await client.GetAsync(builder.ToString());
            var content = await response.Content.ReadAsStringAsync();

            // The body is returned in Message whether or not the call succeeded, so on success
            // Message holds the fetched value and on failure the server's error text; callers must
            // check Successful to tell them apart.
            return new ServiceResponse
            {
                Successful = response.IsSuccessStatusCode,
                Message = content
            };
        }

        public static ServiceResponse GetConfiguration(IJaldaliaServiceConfiguration configuration, int insuranceAgencyId,
            int loginAccountId, string key, int applicationId)
        {
            return AsyncHelper.RunSync(() =>
                GetConfigurationAsync(configuration, insuranceAgencyId, loginAccountId, key, applicationId));
        }

        public static async System.Threading.Tasks.Task<ServiceResponse> GetConfigurationAsync(
            IJaldaliaServiceConfiguration configuration, int insuranceAgencyId, int loginAccountId, string key,
            int applicationId)
        {
            var service = new ConfigurationService(configuration);
            return await service.GetConfigurationAsync(insuranceAgencyId, loginAccountId, key, applicationId);
        }

        public ServiceResponse GetConfiguration(int insuranceAgencyId, int loginAccountId, string key, int applicationId)
        {
            return AsyncHelper.RunSync(() =>
                GetConfigurationAsync(insuranceAgencyId, loginAccountId, key, applicationId));
        }

        /// <summary>
        /// Same request shape as GetConnectionStringAsync, differing only in targeting the
        /// Configuration URI.
        /// </summary>
        public async System.Threading.Tasks.Task<ServiceResponse> GetConfigurationAsync(int insuranceAgencyId,
            int loginAccountId, string key, int applicationId)
        {
            var builder = new UriBuilder(_configurationEndpoint)
            {
                Query = $"key={key}&applicationId={applicationId}"
            };

            using var client = _config.GetHttpClient();
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", loginAccountId.ToString());

            var response = await client.GetAsync(builder.ToString());
            var content = await response.Content.ReadAsStringAsync();

            return new ServiceResponse
            {
                Successful = response.IsSuccessStatusCode,
                Message = content
            };
        }
    }
}
