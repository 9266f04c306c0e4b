/*
 * Email service that gets all its HTTP handling from BaseService, configured with the Authorized
 * client name.
 */
using System.Net.Http;

namespace Jaldalia.Business.Global.Client.Services;

public class EmailService(IHttpClientFactory clientFactory, Task<ClientApplicationInformation> applicationTask)
    : BaseService(clientFactory, HttpClientNames.Authorized, applicationTask), IServiceMarker;
