using Jaldalia.Business.Services.Models;
using System;
using System.Net.Http.Headers;

namespace Jaldalia.Business.Services.Interfaces
{
    /// <summary>
    /// Supplies HTTP clients, endpoints, the logger and deserialization to every service.
    /// </summary>
    public interface IJaldaliaServiceConfiguration
    {
        /// <summary>
        /// Gets the IHttpClient
        /// </summary>
        /// <returns>IHttpClient</returns>
        IHttpClient GetHttpClient();

        /// <summary>
        /// Sets the Authentication headers on all requests
        /// </summary>
        /// <param name="func">Func to call each time</param>
        /// <returns>JaldaliaServiceConfiguration</returns>
        IJaldaliaServiceConfiguration SetAuthenticationHeaderValueDelegate(Func<AuthenticationHeaderValue> func);

        /// <summary>
        /// Gets the Service url
        /// </summary>
        /// <param name="func">Func to call each time an endpoint is requested</param>
        /// <returns>JaldaliaServiceConfiguration</returns>
        IJaldaliaServiceConfiguration SetServiceEndpointDelegate(Func<JaldaliaServices, string> func);

        /// <summary>
        /// Gets the service endpoint value
        /// </summary>
        string GetServiceEndpoint(JaldaliaServices service);

        /// <summary>
        /// Returns an instance of the jaldalia service logger configured using _config settings.
        /// </summary>
        /// <returns></returns>
        IServiceLogger GetServiceLogger();
        /// <summary>
        /// Turns a response string into the requested type.
        /// </summary>
        T Deserialize<T>(string resp);
    }
}
