/*
 * Gives API services one named HttpClient, made by the factory at construction and reused, plus
 * the shared application-information task.
 */
namespace Jaldalia.Business.Global.Client.Services
{
    public abstract class BaseService
    {
        protected readonly HttpClient Client;

        public Task<ClientApplicationInformation> ApplicationTask { get; }

        protected BaseService(IHttpClientFactory clientFactory, string clientName, Task<ClientApplicationInformation> applicationTask)
        {
            ApplicationTask = applicationTask;
            Client = clientFactory.CreateClient(clientName);
        }
    }
}
