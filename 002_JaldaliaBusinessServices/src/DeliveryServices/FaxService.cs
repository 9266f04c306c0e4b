using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using static Jaldalia.Business.Services.Helpers.AsyncHelper;
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.DeliveryServices;

/// <summary>
/// Sends a single PDF to a fax number through the delivery API and queries fax job status.
/// </summary>
public class FaxService : IFaxService
{
    private readonly IJaldaliaServiceConfiguration _config;

    /// <summary>
    /// Delivery API endpoint.
    /// </summary>
    private string _deliveryServiceEndpoint;

    private readonly IServiceLogger _logger;

    /// <summary>
    /// Reads the delivery endpoint at construction, so a missing setting fails here rather than at
    /// first send.
    /// </summary>
    public FaxService( IJaldaliaServiceConfiguration configuration )
    {
        _config = configuration;
        _logger = _config.GetServiceLogger();
        ConfigureService();
    }

    /// <summary>
    /// Configures the initial service.
    /// </summary>
    public void ConfigureService()
    {
        _deliveryServiceEndpoint = _config.GetServiceEndpoint( JaldaliaServices.Delivery );
        // Only null or empty is rejected here. A malformed value fails later, when new Uri parses
        // it.
        if ( String.IsNullOrEmpty( _deliveryServiceEndpoint ) )
        {
            throw new ArgumentNullException( nameof( _deliveryServiceEndpoint ), "{0} does not have a valid value. Please ensure it is properly configured." );
        }
    }

    /// <summary>
    /// Common usage is to call Send, instead of SendAsync. Wraps a Task within synchronous execution for static use.
    /// </summary>
    public static ServiceResponse Send(IJaldaliaServiceConfiguration configuration, int insuranceAgencyId, int loginAccountId, string fax, DeliveryFile deliveryFile) => RunSync(() => SendAsync(configuration, insuranceAgencyId, loginAccountId, fax, deliveryFile));

    /// <summary>
    /// Fax delivery service instance that uses Async to asynchronously send a fax.
    /// </summary>
    public static async Task<ServiceResponse> SendAsync(IJaldaliaServiceConfiguration configuration, int insuranceAgencyId, int loginAccountId, string fax, DeliveryFile deliveryFile)
    {
        // Each static call builds a new instance and reads the configuration again.
        FaxService instance = new FaxService(configuration);
        return await instance.SendAsync(insuranceAgencyId, loginAccountId, fax, deliveryFile);
    }

    /// <summary>
    /// Common usage is to call Send, instead of SendAsync. Wraps a Task within synchronous execution.
    /// </summary>
    public ServiceResponse Send(int insuranceAgencyId, int loginAccountId, string fax, DeliveryFile deliveryFile) => RunSync(() => SendAsync(insuranceAgencyId, loginAccountId, fax, deliveryFile));


    /// <summary>
    /// Common usage is to call JobStatus, instead of JobStatusAsync. Wraps a Task within synchronous execution.
    /// </summary>
    public static ServiceResponse JobStatus(IJaldaliaServiceConfiguration configuration, string jobId)
        => RunSync(() => JobStatusAsync(configuration, jobId));


    /// <summary>
    /// Fax delivery service instance that uses Async to asynchronously query the status of a fax job.
    /// </summary>
    public static async Task<ServiceResponse> JobStatusAsync(IJaldaliaServiceConfiguration configuration, string jobId)
    {
        // Each status query through the static method also builds a new instance from
        // configuration.
        FaxService instance = new FaxService(configuration);
        return await instance.JobStatusAsync(jobId);
    }

    /// <summary>
    /// Common usage is to call JobStatus, instead of JobStatusAsync. Wraps a Task within synchronous execution.
    /// </summary>
    public ServiceResponse JobStatus(string jobId)
        => RunSync(() => JobStatusAsync(jobId));


    /// <summary>
    /// Fax delivery service instance that uses Async to asynchronously send a fax.
    /// </summary>
    public async Task<ServiceResponse> SendAsync(int insuranceAgencyId, int loginAccountId, string recipientFaxNumber, DeliveryFile deliveryFile)
    {
        // The agency id is sent twice: once as a form field here, and once as a header below.
        var formContent = new MultipartFormDataContent
        {
            { new StringContent(recipientFaxNumber), "\"RecipientFaxNumber\"" },
            { new StringContent(insuranceAgencyId.ToString()), "\"InsuranceAgencyId\"" }
        };


        // Length requires a seekable stream. An empty file stops the send before any request is
        // made.
        if (deliveryFile.Stream.Length == 0) throw new FileLoadException($"Unable to fax file, {deliveryFile} has no content.");
        // The file is accepted if any dot-separated segment of its name equals "pdf", ignoring
        // case. The matched segment, such as "PDF", is then passed to the MIME lookup.
        var ext = deliveryFile.FileName.Split('.').FirstOrDefault(x => x.ToLower().Equals("pdf"));
        if(ext == null) throw new FileNotFoundException($"Unable to attach file to fax, {deliveryFile} has invalid extension (pdf only).");

        // The stream is read during the post. The caller must keep it open and at position zero
        // until then.
        StreamContent content = new StreamContent(deliveryFile.Stream);
        content.Headers.ContentType = MediaTypeHeaderValue.Parse(FileHelper.GetMimeType(ext));
        formContent.Add(content, "files", deliveryFile.FileName);


        using ( IHttpClient client = _config.GetHttpClient() )
        {
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", loginAccountId.ToString());

            // "Fax" is resolved relative to the endpoint. Without a trailing slash on the base,
            // its last path segment is replaced.
            if ( !Uri.TryCreate( new Uri( _deliveryServiceEndpoint ), "Fax", out Uri serviceEndPoint ) )
            {
                throw new ArgumentNullException( "serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured." );
            }

            // HTTP failures are returned as Successful = false with the response body, not thrown.
            HttpResponseMessage response = await client.PostAsync( serviceEndPoint, formContent );
            string messages = await response.Content.ReadAsStringAsync();

            return new ServiceResponse
            {
                Successful = response.IsSuccessStatusCode,
                Message = messages
            };
        }
    }

    /// <summary>
    /// Fax delivery service instance that uses Async to asynchronously query the status of a fax job.
    /// </summary>
    public async Task<ServiceResponse> JobStatusAsync(string jobId)
    {
        // Status queries send no agency or login account headers.
        using ( IHttpClient client = _config.GetHttpClient() )
        {
            if ( !Uri.TryCreate( new Uri( _deliveryServiceEndpoint ), "Fax/Status", out Uri serviceEndPoint ) )
            {
                throw new ArgumentNullException( "serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured." );
            }

            // The job id is inserted into the URL as given.
            HttpResponseMessage response = await client.GetAsync( $"{serviceEndPoint}?jobId={jobId}" );
            string messages = await response.Content.ReadAsStringAsync();

            return new ServiceResponse
            {
                Successful = response.IsSuccessStatusCode,
                Message = messages
            };
        }
    }

}
