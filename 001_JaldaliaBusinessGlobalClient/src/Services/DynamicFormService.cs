/*
 * Wraps HTTP calls to the DynamicForm API endpoints for reading, building and submitting dynamic
 * forms. Reads and writes of form structure (layouts, sections, groups, fields, field values,
 * state modifiers, SQL scripts) go through one client created once from the AthenaUnauthorized
 * name. Lookups by name, carrier stamping and dynamic values go through one created from the
 * Unauthorized name. Loading, validating and submitting a form pick the Authorized or Unauthorized
 * client on each call from the current authentication state. Failure handling differs by method:
 * some throw ApplicationException or Exception, some return null, false or an empty collection,
 * one shows a notification, and some return Result without checking Successful.
 */
using System.Net.Http;
using System.Net.Http.Json;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.Heartbeat;
using Jaldalia.Business.Utilities.Extensions;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global.Client.Services;

/// <summary>
/// Apart from the two clients built in the constructor it keeps no per-call state, and most methods
/// await a single request; GetDynamicFormIdAsync may make two.
/// </summary>
public class DynamicFormService : IServiceMarker
{
    private readonly IHttpClientFactory _clientFactory;
    private readonly AuthenticationStateProvider _authenticationStateProvider;
    private readonly ILogger<DynamicFormService> _logger;
    private readonly IFtNotification _notification;
    /// <summary>
    /// Created once and reused by every structure-editing call; all paths are relative, so the
    /// named client must be registered with a base address.
    /// </summary>
    private readonly HttpClient _athenaHttpClient;
    /// <summary>
    /// Uses the same client name as the clients GetDynamicFormId creates on each call, but this one
    /// lives as long as the service.
    /// </summary>
    private readonly HttpClient _zeusHttpClient;

    public DynamicFormService(
        IHttpClientFactory clientFactory,
        AuthenticationStateProvider authenticationStateProvider,
        ILogger<DynamicFormService> logger,
        IFtNotification notification)
    {
        this._clientFactory = clientFactory;
        this._authenticationStateProvider = authenticationStateProvider;
        this._logger = logger;
        this._notification = notification;
        // Both shared clients are created here, so their named configuration is read once per
        // service instance rather than once per request.
        this._athenaHttpClient = clientFactory.CreateClient(HttpClientNames.AthenaUnauthorized);
        this._zeusHttpClient = clientFactory.CreateClient(HttpClientNames.Unauthorized);
    }

    /// <summary>
    /// True only when the id from GetDynamicFormId passes IsValidId; a null documentTypeName is
    /// passed on as is, and both the ArgumentException and any HttpRequestException from
    /// GetFromJsonAsync propagate instead of yielding false.
    /// </summary>
    public async Task<bool> DynamicFormExists(string classificationLabel, string formName, string? documentTypeName = null)
    {
        var id = await GetDynamicFormId(classificationLabel, formName, documentTypeName);
        return id.IsValidId();
    }

    /// <summary>
    /// Creates a fresh Unauthorized client on each call and prefers formName: formName "Intake"
    /// queries GetFormByName whatever documentTypeName is, while an empty formName with
    /// documentTypeName "Claim" queries GetFormByType; because the method is not async, the
    /// ArgumentException is thrown at the call itself, before any Task exists.
    /// </summary>
    public Task<int> GetDynamicFormId(string classificationLabel, string formName, string documentTypeName)
    {
        var httpClient = this._clientFactory.CreateClient(HttpClientNames.Unauthorized);
        if (formName.HasContent())
        {
            // GetFromJsonAsync throws on a non-success status, and the body must deserialize as a
            // bare int.
            return httpClient.GetFromJsonAsync<int>($"DynamicForm/GetFormByName?formName={formName}&classificationLabel={classificationLabel}");
        }
        
        if (documentTypeName.HasContent())
        {
            return httpClient.GetFromJsonAsync<int>($"DynamicForm/GetFormByType?documentTypeName={documentTypeName}&classificationLabel={classificationLabel}");
        }

        throw new ArgumentException("You must provide either a Form Name, or Document Type Name.");
    }

    public async Task<Models.BusinessModels.Dynamic.Form.DynamicForm> GetDynamicFormAsync(
        int? dynamicFormId,
        int? claimantCarrierProductId,
        int? documentKeyId)
    {
        // The client is chosen on every call, so an anonymous user or a missing Identity gets the
        // Unauthorized client, and a sign-in takes effect on the next call.
        var authState = await _authenticationStateProvider.GetAuthenticationStateAsync();
        var clientName = authState.User.Identity?.IsAuthenticated == true
            ? HttpClientNames.Authorized
            : HttpClientNames.Unauthorized;

        var client = this._clientFactory.CreateClient(clientName);

        // Null ids interpolate as empty text: dynamicFormId 5 with the other two null gives
        // DynamicForm?dynamicFormId=5&claimantCarrierProductId=&documentKeyId=.
        var response = await client.GetFromApiAsync<Models.BusinessModels.Dynamic.Form.DynamicForm>($"DynamicForm?dynamicFormId={dynamicFormId}&claimantCarrierProductId={claimantCarrierProductId}&documentKeyId={documentKeyId}");

        // Result is returned without checking Successful.
        return response.Result;
    }

    public async Task<List<Models.BusinessModels.Dynamic.Form.DynamicFormBase>?> GetAllRelatedDynamicForms(int dynamicFormFieldId)
    {
        var response = await this._athenaHttpClient.GetFromApiAsync<List<Models.BusinessModels.Dynamic.Form.DynamicFormBase>>($"DynamicForm/Field/{dynamicFormFieldId}/Forms");
        // An unsuccessful response yields null, which callers must tell apart from an empty list
        // of related forms.
        return response.Successful ? response.Result : null;
    }

    public async Task<List<Models.BusinessModels.Dynamic.Form.DynamicFormPartial>> GetDynamicFormPartials()
    {
        var dynamicFormPartials = await this._athenaHttpClient
            .GetFromApiAsync<List<Models.BusinessModels.Dynamic.Form.DynamicFormPartial>>(
                "DynamicForm/Partials");

        return dynamicFormPartials.Result;
    }

    public async Task<string> GetDynamicFormSqlScriptAsync(int? dynamicFormId)
    {
        // A null id is sent as "id=" with no value, and Result is returned unchecked.
        var script = await this._athenaHttpClient.GetFromApiAsync<string>($"DynamicForm/Sql?id={dynamicFormId}");
        return script.Result;
    }

    public async Task<string?> QueueDynamicFormSqlScriptAsync(int? dynamicFormId, DeploymentScript script)
    {
        // The anonymous object's member names (dynamicFormId plus the five script properties) set
        // the posted property names, subject to the serializer's naming policy, so renaming the
        // parameter or those DeploymentScript properties changes the request body.
        var response = await this._athenaHttpClient.PostToApiAsync<object, string>("DynamicForm/Sql/Queue",
            new
            {
                dynamicFormId,
                script.SprintId,
                script.Ticket,
                script.Description,
                script.SqlGenerationUri,
                script.AssigneeEmailAddress
            });

        if (response.Successful)
        {
            return response.Result;
        }

        // On failure the server's message is shown as an error notification and null is returned,
        // so callers need not report the failure again.
        this._notification.Show(response.Message, "error");
        return null;
    }

    public async Task<List<Models.BusinessModels.Dynamic.Form.DynamicFormLayout>?> LayoutsAsync(int? dynamicFormId)
    {
        // Unlike GetDynamicFormLayoutsAsync, a null id is still sent, as an empty dynamicFormId
        // value.
        var layouts = await this._athenaHttpClient.GetFromApiAsync<List<Models.BusinessModels.Dynamic.Form.DynamicFormLayout>>(
            $"DynamicForm/Layouts?dynamicFormId={dynamicFormId}");
        return layouts.Result;
    }

    public async Task<List<Models.BusinessModels.Dynamic.Form.DynamicFormLayoutStateModifier>> GetStateModifiersAsync(int? dynamicFormId)
    {
        var stateModifiers = await this._athenaHttpClient.GetFromApiAsync<List<Models.BusinessModels.Dynamic.Form.DynamicFormLayoutStateModifier>>(
            $"DynamicForm/StateModifiers?dynamicFormId={dynamicFormId}");
        return stateModifiers.Result;
    }

    public async Task<List<Models.BusinessModels.Dynamic.Form.DynamicFormLayout>?> GetDynamicFormLayoutsAsync(int? dynamicFormId)
    {
        // A null id returns null without making a request.
        if (dynamicFormId is null) { return null; }

        var layout = await this._athenaHttpClient.GetFromApiAsync<List<Models.BusinessModels.Dynamic.Form.DynamicFormLayout>>(
            $"DynamicForm/Layouts?dynamicFormId={dynamicFormId}");
        return layout.Result;
    }

    public async Task<Models.BusinessModels.Dynamic.Form.DynamicFormLayout> AddLayoutAsync(Models.BusinessModels.Dynamic.Form.DynamicFormLayout layout)
    {
        // Runs the group id through ZeroToNull before posting; because it assigns back to the
        // argument, the caller's layout object changes too.
        layout.DynamicFormFieldGroupId = layout.DynamicFormFieldGroupId.ZeroToNull();
        
        var response = await this._athenaHttpClient.PostToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormLayout, Models.BusinessModels.Dynamic.Form.DynamicFormLayout>(
            "DynamicForm/Layout", layout);

        // Returns null on failure, while the section, group and state-modifier create methods
        // throw instead.
        return response.Successful ? response.Result : null;
    }

    public async Task UpdateLayoutAsync(Models.BusinessModels.Dynamic.Form.DynamicFormLayout layout)
    {
        var response = await this._athenaHttpClient.PutToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormLayout>("DynamicForm/Layout", layout);

        if (!response.Successful)
        {
            // The exception text carries the server's message, so the cause reaches whoever
            // catches it.
            throw new ApplicationException($"Error updating layout. {response.Message}");
        }
    }

    public async Task DeleteLayoutAsync(int id)
    {
        // Deletes use the raw HttpClient.DeleteAsync, so success is judged by the HTTP status
        // code, and the exception carries only that code, not a server message.
        var response = await this._athenaHttpClient.DeleteAsync($"DynamicForm/Layout?id={id}");

        if (!response.IsSuccessStatusCode)
        {
            throw new ApplicationException($"Error deleting layout. {response.StatusCode}");
        }
    }

    /// <summary>
    /// Returns the server's copy rather than the argument, so callers should continue with the
    /// returned section.
    /// </summary>
    public async Task<Models.BusinessModels.Dynamic.Form.DynamicFormSection> CreateSectionAsync(Models.BusinessModels.Dynamic.Form.DynamicFormSection section)
    {
        var response = await this._athenaHttpClient.PostToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormSection, Models.BusinessModels.Dynamic.Form.DynamicFormSection>(
            "DynamicForm/Section", section);

        if (!response.Successful)
        {
            throw new ApplicationException($"Error adding section. {response.Message}");
        }

        return response.Result;
    }

    public async Task UpdateSectionAsync(Models.BusinessModels.Dynamic.Form.DynamicFormSection section)
    {
        var response = await this._athenaHttpClient.PutToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormSection>("DynamicForm/Section", section);

        if (!response.Successful)
        {
            throw new ApplicationException($"Error adding section. {response.Message}");
        }
    }

    public async Task<Models.BusinessModels.Dynamic.Form.DynamicFormFieldGroup> CreateGroupAsync(Models.BusinessModels.Dynamic.Form.DynamicFormFieldGroup group)
    {
        var response = await this._athenaHttpClient.PostToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormFieldGroup, Models.BusinessModels.Dynamic.Form.DynamicFormFieldGroup>(
            "DynamicForm/Group", group);

        if (!response.Successful)
        {
            throw new ApplicationException($"Error adding section. {response.Message}");
        }

        return response.Result;
    }

    /// <summary>
    /// Reports failure as false instead of throwing; the PUT's generic type is inferred from
    /// fieldGroup.
    /// </summary>
    public async Task<bool> UpdateGroupAsync(Models.BusinessModels.Dynamic.Form.DynamicFormFieldGroup fieldGroup)
    {
        var response = await this._athenaHttpClient.PutToApiAsync(
            "DynamicForm/Group", fieldGroup);
        return response.Successful;
    }

    public async Task DeleteGroupAsync(int groupId)
    {
        var response = await this._athenaHttpClient.DeleteAsync(
            $"DynamicForm/Group?id={groupId}");

        if (!response.IsSuccessStatusCode)
        {
            throw new ApplicationException($"Error adding section. {response.StatusCode}");
        }
    }

    public async Task DeleteSectionAsync(int dynamicFormSectionId)
    {
        var response = await this._athenaHttpClient.DeleteAsync($"DynamicForm/Section?id={dynamicFormSectionId}");

        if (!response.IsSuccessStatusCode)
        {
            throw new ApplicationException($"Error deleting layout. {response.StatusCode}");
        }
    }

    public async Task DeleteDynamicFormLayoutStateModifierAsync(Models.BusinessModels.Dynamic.Form.DynamicFormLayoutStateModifier dynamicFormLayoutStateModifier)
    {
        // Only the modifier's Id reaches the server; its other properties are ignored.
        var response = await this._athenaHttpClient.DeleteAsync($"DynamicForm/StateModifier?id={dynamicFormLayoutStateModifier.Id}");

        if (!response.IsSuccessStatusCode)
        {
            throw new ApplicationException($"Error deleting state modifier. {response.StatusCode}");
        }
    }

    public async Task<Models.BusinessModels.Dynamic.Form.DynamicFormLayoutStateModifier> AddDynamicFormLayoutStateModifierAsync(Models.BusinessModels.Dynamic.Form.DynamicFormLayoutStateModifier dynamicFormLayoutStateModifier)
    {
        var response = await this._athenaHttpClient.PostToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormLayoutStateModifier, Models.BusinessModels.Dynamic.Form.DynamicFormLayoutStateModifier>(
            "DynamicForm/StateModifier", dynamicFormLayoutStateModifier);

        if (!response.Successful)
        {
            throw new ApplicationException($"Error creating state modifier. {response.Message}");
        }

        return response.Result;
    }

    public async Task UpdateDynamicFormLayoutStateModifierAsync(Models.BusinessModels.Dynamic.Form.DynamicFormLayoutStateModifier dynamicFormLayoutStateModifier)
    {
        var response = await this._athenaHttpClient.PutToApiAsync(
            "DynamicForm/StateModifier", dynamicFormLayoutStateModifier);

        if (!response.Successful)
        {
            throw new ApplicationException($"Error updating state modifier. {response.Message}");
        }
    }

    public async Task<Models.BusinessModels.Dynamic.Form.DynamicFormFieldBase> AddFieldAsync(Models.BusinessModels.Dynamic.Form.DynamicFormFieldBase field)
    {
        // Failure throws a plain Exception whose text omits the server message, unlike the
        // ApplicationException thrown by the layout and section methods.
        var response = await this._athenaHttpClient.PostToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormFieldBase, Models.BusinessModels.Dynamic.Form.DynamicFormFieldBase>(
            "DynamicForm/Field", field);

        if (!response.Successful)
        {
            throw new Exception("Unable to add field");
        }

        return response.Result;

    }

    public async Task EditFieldAsync(Models.BusinessModels.Dynamic.Form.DynamicFormFieldBase field)
    {
        var response = await this._athenaHttpClient.PutToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormFieldBase>(
            "DynamicForm/Field", field);

        if (!response.Successful)
        {
            throw new Exception("Unable to update field");
        }
    }

    public async Task<Models.BusinessModels.Dynamic.Form.DynamicFormBase> CreateDynamicFormAsync(Models.BusinessModels.Dynamic.Form.DynamicFormBase form)
    {
        // Returns the server's copy of the form rather than the argument.
        var response = await this._athenaHttpClient.PostToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormBase, Models.BusinessModels.Dynamic.Form.DynamicFormBase>(
            "DynamicForm", form);

        if (!response.Successful)
        {
            throw new Exception("Unable to add form");
        }

        return response.Result;
    }

    public async Task UpdateDynamicFormAsync(Models.BusinessModels.Dynamic.Form.DynamicFormBase form)
    {
        var response = await this._athenaHttpClient.PutToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormBase>(
            "DynamicForm", form);

        if (!response.Successful)
        {
            throw new Exception("Unable to update field");
        }
    }

    public async Task DeleteFieldAsync(int dynamicFormFieldId)
    {
        var response = await this._athenaHttpClient.DeleteAsync($"DynamicForm/Field?id={dynamicFormFieldId}");

        if (!response.IsSuccessStatusCode)
        {
            throw new ApplicationException($"Error deleting form field. {response.StatusCode}");
        }
    }

    public async Task<List<Models.BusinessModels.Dynamic.Form.DynamicForm>?> GetDynamicFormsAsync()
    {
        // Result is returned without checking Successful, which is why the list is nullable.
        var response = await this._athenaHttpClient.GetFromApiAsync<List<Models.BusinessModels.Dynamic.Form.DynamicForm>>(
            "DynamicForm/All");
        return response.Result;
    }

    public async Task<Models.BusinessModels.Dynamic.Form.DynamicFormFieldValue> AddDynamicFormFieldValueAsync(Models.BusinessModels.Dynamic.Form.DynamicFormFieldValue value)
    {
        var response = await this._athenaHttpClient.PostToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormFieldValue, Models.BusinessModels.Dynamic.Form.DynamicFormFieldValue>(
            "DynamicForm/FieldValue", value);
        // Result is returned without checking Successful.
        return response.Result;
    }

    public async Task<bool> UpdateDynamicFormFieldValueAsync(Models.BusinessModels.Dynamic.Form.DynamicFormFieldValue value)
    {
        var response = await this._athenaHttpClient.PutToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormFieldValue>("DynamicForm/FieldValue", value);
        // Failure is reported as false rather than thrown.
        return response.Successful;
    }

    public async Task DeleteDynamicFormFieldValueAsync(Models.BusinessModels.Dynamic.Form.DynamicFormFieldValue value)
    {
        // Only DynamicFormFieldValueId is read from value.
        var response = await this._athenaHttpClient.DeleteAsync($"DynamicForm/FieldValue?id={value.DynamicFormFieldValueId}");

        if (!response.IsSuccessStatusCode)
        {
            throw new ApplicationException($"Error deleting form field value. {response.StatusCode}");
        }

    }

    public async Task<Models.ComponentModels.Claimant.DynamicFormLayoutEditorComponent> GetEditorComponentsAsync()
    {
        try
        {
            var response = await this._athenaHttpClient.GetFromApiAsync<Models.ComponentModels.Claimant.DynamicFormLayoutEditorComponent>(
                "DynamicForm/EditorComponents");

            return response.Result;
        }
        catch (Exception e)
        {
            // Logs with the endpoint name, then rethrows with a bare throw so the original stack
            // trace is kept.
            this._logger.LogError(e, "Error when calling `DynamicForm/EditorComponents`");
            throw;
        }
    }

    public async Task<Models.BusinessModels.Dynamic.Form.DynamicFormFieldValidationResult> ValidateFieldAsync(Models.BusinessModels.Dynamic.Form.DynamicFormField formField)
    {
        // Chooses its client from the authentication state in the same way as GetDynamicFormAsync.
        var authState = await _authenticationStateProvider.GetAuthenticationStateAsync();
        var clientName = authState.User.Identity?.IsAuthenticated == true
            ? HttpClientNames.Authorized
            : HttpClientNames.Unauthorized;

        var client = this._clientFactory.CreateClient(clientName);

        var response = await client.PostToApiAsync<Models.BusinessModels.Dynamic.Form.DynamicFormField, Models.BusinessModels.Dynamic.Form.DynamicFormFieldValidationResult>(
            "DynamicForm/ValidateField", formField);

        if (!response.Successful)
        {
            // An unsuccessful call throws with the server's message, so a returned object is
            // always a real validation result, never a transport failure.
            throw new ApplicationException(response.Message);
        }

        return response.Result;
    }

    public async Task<Models.ResponseModels.IApiResponse<Models.BusinessModels.Dynamic.Document.DynamicDocument>> SubmitDynamicFormAsync(Models.BusinessModels.Dynamic.Document.DynamicDocument doc)
    {
        var authState = await this._authenticationStateProvider.GetAuthenticationStateAsync();
        var clientName = authState.User.Identity?.IsAuthenticated == true
            ? HttpClientNames.Authorized
            : HttpClientNames.Unauthorized;

        var client = this._clientFactory.CreateClient(clientName);

        // Returns the whole response instead of unwrapping Result, so callers must check its
        // success flag and message themselves.
        return await client.PostToApiAsync<Models.BusinessModels.Dynamic.Document.DynamicDocument>(
            "DynamicForm/SubmitDynamicForm", doc);
    }

    /// <summary>
    /// Takes formName first and classificationLabel second, the reverse of GetDynamicFormId, and
    /// returns null rather than throwing when the response is simply unsuccessful.
    /// </summary>
    public async Task<int?> GetDynamicFormIdAsync(string formName, string classificationLabel)
    {
        var endpoint = $"DynamicForm/GetFormByName?formName={formName}&classificationLabel={classificationLabel}";
        try
        {
            // An unsuccessful response that does not throw falls through to return null without
            // trying the fallback.
            var response = await this._zeusHttpClient.GetFromApiAsync<int?>(endpoint);

            if (response.Successful)
            {
                return response.Result;
            }
        }
        catch (Exception ex)
        {
            this._logger.LogError(ex, "Unable to deserialize, going back to old method.");
            // Only an exception triggers this second, plain GET of the same endpoint, read as
            // int?; an exception from the retry is not caught and propagates.
            var httpResponse = await _zeusHttpClient.GetAsync(endpoint);
            if (httpResponse.IsSuccessStatusCode)
            {
                return await httpResponse.Content.ReadFromJsonAsync<int?>();
            }
        }

        return null;
    }

    public async Task<byte[]?> StampCustomCarrierDocumentAsync(Models.BusinessModels.Dynamic.Document.DynamicDocument request)
    {
        var response = await this._zeusHttpClient.PostToApiAsync<Models.BusinessModels.Dynamic.Document.DynamicDocument, byte[]>(
            "DynamicForm/StampCustomCarrierDocument", request);

        // Returns the stamped document bytes, or null when the call is unsuccessful.
        return response.Successful ? response.Result : null;
    }

    public async Task<IEnumerable<Models.ComponentModels.ILabelValue>> GetDynamicValuesAsync(
        int dynamicFormId, int dynamicFormFieldId, string userInput)
    {
        // Escapes the free text so reserved characters stay inside q: "a&b c" becomes "a%26b%20c".
        var escapedInput = Uri.EscapeDataString(userInput);
        var response = await this._zeusHttpClient.GetFromApiAsync<List<Models.ComponentModels.FieldLabelValue>>(
            $"DynamicForm/{dynamicFormId}/Field/{dynamicFormFieldId}?q={escapedInput}");

        // Yields an empty collection unless Successful is true and Result is non-null, so callers
        // never receive null.
        return response is not { Successful: true, Result: not null }
            ? []
            : response.Result;
    }
}
