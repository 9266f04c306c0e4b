/*
 * Wraps the HTTP calls a client application makes for documents: downloading attachments and
 * custom carrier documents, and reading and editing custom carrier document fields, checkboxes and
 * SQL scripts. Legacy downloads go through the inherited Client and put ids in the path after
 * encoding them with the hashids object. The other calls go through a second client, created in
 * the constructor, via API extension helpers whose responses carry Successful, Result and Message.
 * Most failures come back as null or false; some also show an error notification.
 * GetDocumentUploadRoute sends no request and only builds a relative route from the current
 * application id.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.BusinessModels.Heartbeat;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities;
using Jaldalia.Business.Utilities.Extensions;
using Task = System.Threading.Tasks.Task;

namespace Jaldalia.Business.Global.Client.Services;

public class DocumentService : BaseService, IServiceMarker
{
    private readonly HttpClient _athenaHttpClient;
    private readonly ILogger<DocumentService> _logger;
    /// <summary>
    /// Kept as an unawaited task and awaited inside each method that encodes ids, so a slow task
    /// delays those calls and a faulted one makes each of them throw.
    /// </summary>
    private readonly Task<IFtHashids> _hashidsTask;
    private readonly IFtNotification _notification;

    public DocumentService(IHttpClientFactory clientFactory, Task<ClientApplicationInformation> applicationTask,
        Task<IFtHashids> hashidsTask, IFtNotification notification, ILogger<DocumentService> logger) :
        base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
        _hashidsTask = hashidsTask;
        _notification = notification;
        _logger = logger;
        // Created once and reused for every call in the Athena region; the inherited Client serves
        // only the Legacy region.
        _athenaHttpClient = clientFactory.CreateClient(HttpClientNames.AthenaUnauthorized);
    }

    #region Legacy

    /// <summary>
    ///     Downloads the attachment content.
    /// </summary>
    /// <param name="attachmentId">The attachment identifier.</param>
    /// <returns>System.Byte[].</returns>
    public async Task<byte[]> DownloadAttachment(int attachmentId)
    {
        var hashids = await _hashidsTask;
        // The integer id is encoded before it goes into the path, so the raw database id never
        // appears in the URL.
        var hashedId = hashids.Encode(attachmentId);

        var response = await Client.GetAsync($"/Document/Attachment/{hashedId}");

        if (!response.IsSuccessStatusCode)
        {
            // The response body becomes the notification text; callers get null and must check for
            // it before using the bytes.
            _notification.Show(await response.Content.ReadAsStringAsync(), "error");
            return null;
        }

        // The whole body is buffered into memory as one array.
        return await response.Content.ReadAsByteArrayAsync();
    }

    public async Task<byte[]> DownloadCustomCarrierDocument(string lookup)
    {
        var hashids = await _hashidsTask;
        // A string lookup uses EncodeString rather than Encode, but the failure handling matches
        // DownloadAttachment.
        var hashedId = hashids.EncodeString(lookup);

        var response = await Client.GetAsync($"/CustomCarrierDocument/{hashedId}");

        if (!response.IsSuccessStatusCode)
        {
            _notification.Show(await response.Content.ReadAsStringAsync(), "error");
            return null;
        }

        return await response.Content.ReadAsByteArrayAsync();
    }

    public async Task<AttachmentResponse> FetchAttachmentHttpResponseAsync(int attachmentId, string attachmentName)
    {
        var hashids = await _hashidsTask;
        var hashedId = hashids.Encode(attachmentId);

        var response = await Client.GetAsync($"/Document/Attachment/{hashedId}");

        if (!response.IsSuccessStatusCode)
        {
            _notification.Show(await response.Content.ReadAsStringAsync(), "error");
            return null;
        }

        // ContentType is taken from the response headers and may be null if the server sends none;
        // attachmentName is passed through unchanged for the caller's later use.
        return new AttachmentResponse
        {
            ByteArray = await response.Content.ReadAsByteArrayAsync(),
            ContentType = response.Content.Headers.ContentType,
            AttachmentName = attachmentName
        };
    }

    #endregion Legacy

    #region Athena

    public async Task<List<CustomCarrierDocumentBase>> GetCustomCarrierDocumentsAsync()
    {
        // A failed call yields null, while a successful call with no documents yields an empty
        // list, so callers can tell the two apart.
        var response = await _athenaHttpClient.GetFromApiAsync<List<CustomCarrierDocumentBase>>("CustomCarrierDocument");

        if (response.Successful)
        {
            return response.Result;
        }

        return null;
    }

    public async Task<List<CustomCarrierDocumentField>> GetCustomCarrierDocumentFieldsAsync(int customCarrierDocumentId)
    {
        var response =
            await _athenaHttpClient.GetFromApiAsync<List<CustomCarrierDocumentField>>(
                $"CustomCarrierDocument/Fields?customCarrierDocumentId={customCarrierDocumentId}");

        if (response.Successful)
        {
            return response.Result;
        }

        return null;
    }

    public async Task<byte[]> GetSamplePdfRender(int customCarrierDocumentId, bool renderPdfGrid)
    {
        // The using declaration keeps the timer until the method returns, so it spans both the
        // request and the reading of the PDF bytes.
        using var _ = new LoggingTimer<DocumentService>(_logger, LogLevel.Debug, nameof(GetSamplePdfRender));
        // Interpolating the bool writes "True" or "False", so passing true produces
        // "...&grid=True".
        var response =
            await _athenaHttpClient.GetAsync(
                $"CustomCarrierDocument/Sample?customCarrierDocumentId={customCarrierDocumentId}&grid={renderPdfGrid}");

        // Unlike the legacy downloads, a failure here shows no notification and simply returns
        // null.
        if (response.IsSuccessStatusCode)
        {
            return await response.Content.ReadAsByteArrayAsync();
        }

        return null;
    }

    public async Task<CustomCarrierDocumentField> CreateCustomCarrierDocumentFieldAsync(
        CustomCarrierDocumentField field)
    {
        var response =
            await _athenaHttpClient
                .PostToApiAsync<CustomCarrierDocumentField, CustomCarrierDocumentField>(
                    "CustomCarrierDocument/Field", field);

        if (response.Successful)
        {
            return response.Result;
        }

        return null;
    }

    public async Task<bool> UpdateCustomCarrierDocumentFieldAsync(CustomCarrierDocumentField field)
    {
        // Only the success flag is returned; any body the server sends back is ignored.
        var response =
            await _athenaHttpClient
                .PutToApiAsync("CustomCarrierDocument/Field", field);
        return response.Successful;
    }

    public async Task<bool> DeleteCustomCarrierDocumentFieldAsync(int id)
    {
        // The id goes in the query string, not the path.
        var response
            = await _athenaHttpClient.DeleteToApiAsync($"CustomCarrierDocument/Field?id={id}");
        return response.Successful;
    }

    public async Task<CustomCarrierDocumentFieldCheckbox> CreateCustomCarrierDocumentCheckboxAsync(
        CustomCarrierDocumentFieldCheckbox cb)
    {
        var response =
            await _athenaHttpClient
                .PostToApiAsync<CustomCarrierDocumentFieldCheckbox, CustomCarrierDocumentFieldCheckbox>(
                    "CustomCarrierDocument/FieldCheckbox", cb);

        if (response.Successful)
        {
            return response.Result;
        }

        return null;
    }

    public async Task<bool> UpdateCustomCarrierDocumentCheckboxAsync(
        CustomCarrierDocumentFieldCheckbox cb)
    {
        var response =
            await _athenaHttpClient
                .PutToApiAsync("CustomCarrierDocument/FieldCheckbox", cb);
        return response.Successful;
    }

    public async Task<bool> DeleteCustomCarrierDocumentCheckboxAsync(int customCarrierDocumentCheckboxId)
    {
        var response
            = await _athenaHttpClient.DeleteToApiAsync(
                $"CustomCarrierDocument/FieldCheckbox?id={customCarrierDocumentCheckboxId}");
        return response.Successful;
    }

    public async Task<string> GetCustomCarrierDocumentFieldsSqlScriptAsync(int? customCarrierDocumentId)
    {
        // Result is returned without checking Successful. A null id interpolates as an empty
        // string, giving "CustomCarrierDocument/Sql?customCarrierDocumentId=".
        var response =
            await _athenaHttpClient
                .GetFromApiAsync<string>(
                    $"CustomCarrierDocument/Sql?customCarrierDocumentId={customCarrierDocumentId}");
        return response.Result;
    }

    public async Task<string> QueueCustomCarrierDocumentFieldsSqlScriptAsync(int? customCarrierDocumentId,
        DeploymentScript script)
    {
        // The payload is an anonymous object, so its property names form the wire contract;
        // AssigneeEmailAddress is sent under the name CodeReviewEmailAddress. A null script throws
        // before any request is made.
        var response = await _athenaHttpClient.PostToApiAsync<object, string>("CustomCarrierDocument/Sql/Queue",
            new
            {
                CustomCarrierDocumentId = customCarrierDocumentId,
                SprintId = script.SprintId,
                Ticket = script.Ticket,
                Description = script.Description,
                SqlGenerationUri = script.SqlGenerationUri,
                CodeReviewEmailAddress = script.AssigneeEmailAddress
            });

        if (response.Successful)
        {
            return response.Result;
        }

        // The server's message is surfaced to the user before returning null.
        _notification.Show(response.Message, "error");

        return null;
    }

    public async Task<IEnumerable<CustomCarrierDocumentBase>> GetRelatedCustomCarrierDocumentsAsync(int? documentFieldId)
    {
        // A null documentFieldId leaves an empty path segment:
        // "CustomCarrierDocument/DocumentField//Stamped".
        var response =
            await _athenaHttpClient
                .GetFromApiAsync<List<CustomCarrierDocumentBase>>(
                    $"CustomCarrierDocument/DocumentField/{documentFieldId}/Stamped");
        return response.Successful ? response.Result : null;
    }

    public async Task<string> GetDocumentUploadRoute(int insuranceAgencyDocumentTrackingDefaultId, int? claimSetId = null,
        int? claimantCarrierProductId = null)
    {
        var hashids = await _hashidsTask;
        // The application information comes from the base class and decides which role prefix the
        // route gets.
        var application = await ApplicationTask;

        // A valid claimant carrier product id takes precedence, so when both ids are valid the
        // claim route is built and claimSetId is ignored.
        if (claimantCarrierProductId.IsValidId())
        {
            var hashedClaimantCarrierProductId = hashids.Encode(claimantCarrierProductId!.Value);

            // If the application is null, the switch falls through to the discard arm and throws.
            // Admin and Examiner share the Examiner prefix. For example, Employer with product id
            // 5 and default id 12 gives "Employer/Claim/{hash of 5}/SupportingDocumentUpload/12",
            // where the tracking default id stays unencoded.
            return application?.ApplicationId switch
            {
                ApplicationIds.Claimant =>
                    $"Claimant/Claim/{hashedClaimantCarrierProductId}/SupportingDocumentUpload/{insuranceAgencyDocumentTrackingDefaultId}",
                ApplicationIds.Employer =>
                    $"Employer/Claim/{hashedClaimantCarrierProductId}/SupportingDocumentUpload/{insuranceAgencyDocumentTrackingDefaultId}",
                ApplicationIds.Admin or ApplicationIds.Examiner =>
                    $"Examiner/Claim/{hashedClaimantCarrierProductId}/SupportingDocumentUpload/{insuranceAgencyDocumentTrackingDefaultId}",
                _ => throw new ApplicationException("Unknown upload route.")
            };
        }

        if (claimSetId.IsValidId())
        {
            // Same mapping as above, but with ClaimSet in the path and the encoded claim set id.
            var hashedClaimSetId = hashids.Encode(claimSetId!.Value);
            return application?.ApplicationId switch
            {
                ApplicationIds.Claimant =>
                    $"Claimant/ClaimSet/{hashedClaimSetId}/SupportingDocumentUpload/{insuranceAgencyDocumentTrackingDefaultId}",
                ApplicationIds.Employer =>
                    $"Employer/ClaimSet/{hashedClaimSetId}/SupportingDocumentUpload/{insuranceAgencyDocumentTrackingDefaultId}",
                ApplicationIds.Admin or ApplicationIds.Examiner =>
                    $"Examiner/ClaimSet/{hashedClaimSetId}/SupportingDocumentUpload/{insuranceAgencyDocumentTrackingDefaultId}",
                _ => throw new ApplicationException("Unknown upload route.")
            };
        }

        // Reached only when neither optional id passes IsValidId, including when both are omitted.
        throw new ApplicationException("Unknown upload route for document.");
    }

    #endregion Athena
}
