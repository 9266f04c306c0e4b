/*
 * Searches claims for the current application. It awaits the application task, maps the
 * application id to a route prefix, escapes the query and requests an array of results. If the
 * wrapped API call throws, the exception is logged and the same endpoint is fetched again with a
 * plain GET, and the body is read as JSON. An unsuccessful response on either path yields null. An
 * application id with no route throws ServiceEndpointNotDefinedException before any request is
 * sent.
 */
using Jaldalia.Business.Global.Client.Exceptions;
using Serilog;
using Jaldalia.Business.Models.BusinessModels.EmployerModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Models.BusinessModels;
using System.Net.Http.Json;
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global.Client.Services
{
    public class ClaimSearchService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        ILogger<ClaimSearchService> logger)
        : BaseService(
            clientFactory,
            HttpClientNames.Authorized,
            applicationTask),
          IServiceMarker,
          ISearchService<SearchResult>
    {
        private readonly ILogger<ClaimSearchService> _logger = logger;
        
        /// <summary>
        /// For the Employer application and q "a b", this yields "Employer/Claim/Search?q=a%20b".
        /// </summary>
        private const string SearchRouteTemplate = "{0}/Claim/Search?q={1}";

        public async Task<IEnumerable<SearchResult>> Search(string q)
        {
            var application = await ApplicationTask;
            
            var baseRoute = GetBaseRoute(application.ApplicationId);
            
            // Escaping keeps characters such as '&' or '#' in the query from splitting or
            // truncating the query string.
            var endpoint = string.Format(SearchRouteTemplate, baseRoute, Uri.EscapeDataString(q));

            try
            {
                var response = await Client.GetFromApiAsync<SearchResult[]>(endpoint);
            
                if (response.Successful)
                {
                    // A response that is not Successful but does not throw skips the fallback and
                    // falls through to return null.
                    return response.Result; 
                }
            }
            catch (Exception e)
            {
                // WebAssembly applications may fail to deserialize some collection
                // responses through the API wrapper, so fall back to reading the
                // raw response content directly.
                
                _logger.LogError(e, "Unable to deserialize, going back to old method.");
              
                // This second request sits outside any try, so if it throws, the exception reaches
                // the caller.
                var response = await Client.GetAsync(endpoint);
            
                if (response.IsSuccessStatusCode)
                {
                    var results = await response.Content.ReadFromJsonAsync<SearchResult[]>();

                    return results;    
                }
            }
        
            return null;
        }

        /// <summary>
        /// Provider shares the Examiner prefix, so both applications search the same route.
        /// </summary>
        private string GetBaseRoute(Global.Enumerators.ApplicationIds applicationId) =>
            applicationId switch
            {
                Global.Enumerators.ApplicationIds.Employer => "Employer",
                Global.Enumerators.ApplicationIds.Examiner or Global.Enumerators.ApplicationIds.Provider => "Examiner",
                Global.Enumerators.ApplicationIds.Claimant => "Claimant",
                _ => throw new ServiceEndpointNotDefinedException(applicationId)
            };
    }
}
