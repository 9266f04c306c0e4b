/*
 * Sends a set of files to the delivery API's "Print" path as one multipart form, together with a
 * RevertAllOnFailure flag. Construction runs ConfigureService, which reads the delivery endpoint
 * and throws when it is empty. Each exception this class raises is first passed to the logger,
 * when one exists, and then thrown. The static Print and PrintAsync create a new instance per
 * call, and both Print overloads pass the async work to RunSync.
 */
using System;
using System.Collections.Generic;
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

public class PrintService : IPrintService
{
    private readonly IJaldaliaServiceConfiguration _config;

    /// <summary>
    /// Delivery API endpoint.
    /// </summary>
    private string _deliveryServiceEndpoint;

    private readonly IServiceLogger _logger;

    /// <summary>
    /// ConfigureService reads from _config, so it has to follow the assignments above; it also
    /// needs _logger set so a missing endpoint can be logged.
    /// </summary>
    public PrintService( IJaldaliaServiceConfiguration configuration )
    {
        _config = configuration;
        _logger = _config.GetServiceLogger();
        ConfigureService();
    }

    /// <summary>
    /// Common usage is to call Print, instead of PrintAsync. Wraps a Task within synchronous execution for static use.
    /// </summary>
    public static ServiceResponse Print(IJaldaliaServiceConfiguration configuration,
        int insuranceAgencyId,
        int loginAccountId,
        IEnumerable<DeliveryFile> deliveryFiles,
        bool revertAllOnFailure = true)
        => RunSync(() => PrintAsync(configuration, insuranceAgencyId, loginAccountId, deliveryFiles, revertAllOnFailure));

    /// <summary>
    /// Print delivery service instance to asynchronously print files.
    /// </summary>
    public static async Task<ServiceResponse> PrintAsync(IJaldaliaServiceConfiguration configuration,
        int insuranceAgencyId,
        int loginAccountId,
        IEnumerable<DeliveryFile> deliveryFiles,
        bool revertAllOnFailure = true)
    {
        // A fresh instance per static call repeats the endpoint lookup and its empty check on
        // every call.
        PrintService instance = new PrintService(configuration);
        return await instance.PrintAsync(insuranceAgencyId, loginAccountId, deliveryFiles, revertAllOnFailure);
    }

    /// <summary>
    /// Common usage is to call Print, instead of PrintAsync. Wraps a Task within synchronous execution.
    /// </summary>
    public ServiceResponse Print(int insuranceAgencyId,
        int loginAccountId,
        IEnumerable<DeliveryFile> deliveryFiles,
        bool revertAllOnFailure = true)
        => RunSync(() => PrintAsync(insuranceAgencyId, loginAccountId, deliveryFiles, revertAllOnFailure));


    /// <summary>
    /// Configures the initial service.
    /// </summary>
    public void ConfigureService()
    {
        _deliveryServiceEndpoint = _config.GetServiceEndpoint( JaldaliaServices.Delivery );
        if ( String.IsNullOrEmpty( _deliveryServiceEndpoint ) )
        {
            // The exception is built first so the same object is both logged and thrown; with a
            // null _logger only the throw happens.
            var ex = new ArgumentNullException(nameof(_deliveryServiceEndpoint), "{0} does not have a valid value. Please ensure it is properly configured.");
            _logger?.LogError(ex);
            throw ex;
        }
    }

    /// <summary>
    /// Print delivery service instance to asynchronously print files.
    /// </summary>
    public async Task<ServiceResponse> PrintAsync(int insuranceAgencyId,
        int loginAccountId,
        IEnumerable<DeliveryFile> deliveryFiles,
        bool revertAllOnFailure = true)
    {
        // The flag defaults to true and is sent as "True" or "False" under a quoted part name.
        MultipartFormDataContent formContent = new MultipartFormDataContent
        {
            { new StringContent(revertAllOnFailure.ToString()), "\"RevertAllOnFailure\"" }
        };

        // deliveryFiles is enumerated directly, so a null collection throws
        // NullReferenceException, while an empty one posts a form holding only the flag.
        foreach (DeliveryFile deliveryFile in deliveryFiles)
        {
            // Files are validated in order before any request is made, so the first empty or
            // non-PDF file stops the whole print job.
            if (deliveryFile.Stream.Length == 0)
            {
                var ex = new FileLoadException($"Unable to print file, {deliveryFile.FileName} has no content.");
                _logger?.LogError(ex);
                throw ex;
            }
            // Any dot-separated part of the name equal to pdf in any case is accepted; "Form.PDF"
            // gives ext "PDF", which is handed to GetMimeType.
            var ext = deliveryFile.FileName.Split('.').FirstOrDefault(x => x.ToLower().Equals("pdf"));
            if (ext == null)
            {
                var ex = new FileNotFoundException($"Unable to print file, {deliveryFile} has invalid extension (pdf only).");
                _logger?.LogError(ex);
                throw ex;
            }

            StreamContent content = new StreamContent(deliveryFile.Stream);
            content.Headers.ContentType = MediaTypeHeaderValue.Parse(FileHelper.GetMimeType(ext));
            // All files share the part name "files", and the form keeps them in the order they
            // were enumerated.
            formContent.Add(content, "files", deliveryFile.FileName);
        }

        using ( IHttpClient client = _config.GetHttpClient() )
        {
            client.AddHeader("InsuranceAgencyId", insuranceAgencyId.ToString());
            client.AddHeader("LoginAccountId", loginAccountId.ToString());

            if ( !Uri.TryCreate( new Uri( _deliveryServiceEndpoint ), "Print", out Uri serviceEndPoint ) )
            {
                var ex = new ArgumentNullException("serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
                _logger?.LogError(ex);
                throw ex;
            }

            // A non-success status is returned as Successful false rather than thrown, and the
            // body is kept in Message either way.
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
