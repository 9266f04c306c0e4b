/*
 * Sends one file with four claim identifiers to the delivery API's "Kofax" path as a multipart
 * form. Construction runs ConfigureService, which reads the delivery endpoint and throws when it
 * is empty. The static SendIntake and SendIntakeAsync create a new instance per call, and both
 * SendIntake overloads pass the async work to RunSync. The instance SendIntakeAsync writes the ids
 * from the KofaxRequest, adds the file, posts with agency and login headers and returns the status
 * and response body as a ServiceResponse.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using static Jaldalia.Business.Services.Helpers.AsyncHelper;
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.DeliveryServices;

public class KofaxService : IKofaxService
{
    private readonly IJaldaliaServiceConfiguration _config;

    /// <summary>
    /// Delivery API endpoint.
    /// </summary>
    private string _deliveryServiceEndpoint;

    private readonly IServiceLogger _logger;

    /// <summary>
    /// ConfigureService must run after _config is assigned, since it reads the endpoint from it; an
    /// empty endpoint makes construction throw.
    /// </summary>
    public KofaxService( IJaldaliaServiceConfiguration configuration )
    {
        _config = configuration;
        _logger = _config.GetServiceLogger();
        ConfigureService();

    }

    /// <summary>
    /// Common usage is to call SendIntake, instead of SendIntakeAsync. Wraps a Task within synchronous execution for static use.
    /// </summary>
    public static ServiceResponse SendIntake(IJaldaliaServiceConfiguration configuration,
        int insuranceAgencyId,
        int loginAccountId,
        KofaxRequest message,
        DeliveryFile deliveryFile)
        => RunSync(() => SendIntakeAsync(configuration, insuranceAgencyId, loginAccountId, message, deliveryFile));

    /// <summary>
    /// Kofax delivery service instance to asynchronous send a message to Kofax for intake.
    /// </summary>
    public static async Task<ServiceResponse> SendIntakeAsync(IJaldaliaServiceConfiguration configuration,
        int insuranceAgencyId,
        int loginAccountId,
        KofaxRequest message,
        DeliveryFile deliveryFile)
    {
        // Each static call builds its own instance, so the endpoint is looked up and checked again
        // every time.
        KofaxService instance = new KofaxService(configuration);
        return await instance.SendIntakeAsync(insuranceAgencyId, loginAccountId, message, deliveryFile);
    }

    /// <summary>
    /// Common usage is to call SendIntake, instead of SendIntakeAsync. Wraps a Task within synchronous execution.
    /// </summary>
    public ServiceResponse SendIntake(int insuranceAgencyId,
        int loginAccountId,
        KofaxRequest message,
        DeliveryFile deliveryFile)
        => RunSync(() => SendIntakeAsync(insuranceAgencyId, loginAccountId, message, deliveryFile));


    /// <summary>
    /// Configures the initial service.
    /// </summary>
    public void ConfigureService()
    {
        _deliveryServiceEndpoint = _config.GetServiceEndpoint( JaldaliaServices.Delivery );
        if ( String.IsNullOrEmpty( _deliveryServiceEndpoint ) )
        {
            throw new ArgumentNullException(nameof(_deliveryServiceEndpoint), "{0} does not have a valid value. Please ensure it is properly configured.");
        }
    }

    /// <summary>
    /// Kofax delivery service instance to asynchronous send a message to Kofax for intake.
    /// </summary>
    public async Task<ServiceResponse> SendIntakeAsync(int insuranceAgencyId,
        int loginAccountId,
        KofaxRequest message,
        DeliveryFile deliveryFile)
    {
        // Each id is sent as its ToString text under a quoted part name, giving
        // name="ApplicationId" and so on in the form.
        MultipartFormDataContent formContent = new MultipartFormDataContent
        {
            { new StringContent(message.ApplicationId.ToString()), "\"ApplicationId\"" },
            { new StringContent(message.ClaimantId.ToString()), "\"ClaimantId\"" },
            { new StringContent(message.ClaimantLifeWaiverTaskTrackingId.ToString()), "\"ClaimantLifeWaiverTaskTrackingId\"" },
            { new StringContent(message.DocumentKeyId.ToString()), "\"DocumentKeyId\"" }
        };



        // Only an empty file is rejected here; there is no PDF-only check as in the email and
        // print services, so any file type is posted.
        if (deliveryFile.Stream.Length == 0) throw new FileLoadException($"Unable to deliver file to Kofax, {deliveryFile.FileName} file has no content.");
        // Path.GetExtension turns "scan.tiff" into ".tiff", trimmed to "tiff"; a name with no
        // extension gives an empty string, which is passed to GetMimeType as it is.
        var ext = Path.GetExtension(deliveryFile.FileName).TrimStart('.');
        StreamContent content = new StreamContent(deliveryFile.Stream);
        content.Headers.ContentType = MediaTypeHeaderValue.Parse(FileHelper.GetMimeType(ext));
        formContent.Add(content, "files", deliveryFile.FileName);

        using ( IHttpClient client = _config.GetHttpClient() )
        {
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", loginAccountId.ToString());

            if ( !Uri.TryCreate( new Uri( _deliveryServiceEndpoint ), "Kofax", out Uri serviceEndPoint ) )
            {
                throw new ArgumentNullException( "serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured." );
            }

            // A non-success status is not thrown; it is returned as Successful false with the body
            // in Message.
            HttpResponseMessage response = await client.PostAsync( serviceEndPoint, formContent );
            string messages = await response.Content.ReadAsStringAsync();

            return new ServiceResponse
            {
                Successful = response.IsSuccessStatusCode,
                Message = messages
            };
        }
    }

}
