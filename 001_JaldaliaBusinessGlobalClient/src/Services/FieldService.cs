using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.BusinessModels.Feed;
using Jaldalia.Business.Models.BusinessModels.Heartbeat;
using Jaldalia.Business.Models.BusinessModels.Region;

namespace Jaldalia.Business.Global.Client.Services;

/// <summary>
/// Design-time admin calls for fields, field data maps and region fields, all on the Athena
/// client. Getters and creates return null on failure; updates and deletes report only success.
/// Ids go raw in "?id=" queries, as in the other Athena routes.
/// </summary>
public class FieldService(
    IHttpClientFactory clientFactory,
    Task<ClientApplicationInformation> applicationTask,
    IFtNotification notification)
        : BaseService(
            clientFactory,
            HttpClientNames.AthenaUnauthorized,
            applicationTask),
          IServiceMarker
{
    private readonly IFtNotification _notification = notification;

    #region Fields

    public async Task<List<FieldBase>?> GetFields()
    {
        var response = await Client.GetFromApiAsync<List<FieldBase>>("Field");

        return response.Successful ? response.Result : null;
    }

    public async Task<IEnumerable<DocumentFieldCriteriaBase>?> GetFieldCriteria()
    {
        var response = await Client.GetFromApiAsync<List<DocumentFieldCriteriaBase>>("Field/Criteria");

        return response.Successful ? response.Result : null;
    }

    /// <summary>
    /// The caller assigns the new Id before sending. Returns the server's copy, or null.
    /// </summary>
    public async Task<FieldBase?> CreateFieldAsync(FieldBase field)
    {
        var response = await Client.PostToApiAsync<FieldBase, FieldBase>("Field", field);

        return response.Successful ? response.Result : null;
    }

    public async Task<bool> UpdateFieldAsync(FieldBase field)
    {
        var response = await Client.PutToApiAsync("Field", field);

        return response.Successful;
    }

    /// <summary>
    /// Typed without a nullable mark because callers cache the task in a Lazy; null still means
    /// failure.
    /// </summary>
    public async Task<List<KofaxFormClassification>> GetKofaxFormClassificationsAsync()
    {
        var response = await Client.GetFromApiAsync<List<KofaxFormClassification>>("Field/KofaxFormClassifications");

        return response.Successful ? response.Result : null!;
    }

    #endregion Fields

    #region Field data maps

    public async Task<List<FieldDataMap>?> GetFieldDataMapsAsync()
    {
        var response = await Client.GetFromApiAsync<List<FieldDataMap>>("FieldDataMap");

        return response.Successful ? response.Result : null;
    }

    public async Task<FieldDataMap?> CreateFieldDataMapAsync(FieldDataMap fieldDataMap)
    {
        var response = await Client.PostToApiAsync<FieldDataMap, FieldDataMap>("FieldDataMap", fieldDataMap);

        return response.Successful ? response.Result : null;
    }

    public async Task<bool> UpdateFieldDataMapAsync(FieldDataMap fieldDataMap)
    {
        var response = await Client.PutToApiAsync("FieldDataMap", fieldDataMap);

        return response.Successful;
    }

    public async Task<bool> DeleteFieldDataMapAsync(int id)
    {
        var response = await Client.DeleteToApiAsync($"FieldDataMap?id={id}");

        return response.Successful;
    }

    /// <summary>
    /// A null agency id is sent as an empty query value, meaning every agency. The script text, or
    /// null on failure.
    /// </summary>
    public async Task<string> GenerateFieldDataMapSqlScript(int? insuranceAgencyId)
    {
        var response = await Client.GetFromApiAsync<string>($"FieldDataMap/Sql?insuranceAgencyId={insuranceAgencyId}");

        return response.Successful ? response.Result : null!;
    }

    /// <summary>
    /// On failure the server message is shown as an error and null is returned.
    /// </summary>
    public Task<string> QueueFieldDataMapSqlScript(int? insuranceAgencyId, DeploymentScript script)
    {
        return QueueSqlScriptAsync("FieldDataMap/Sql/Queue",
            new
            {
                insuranceAgencyId,
                script.SprintId,
                script.Ticket,
                script.Description,
                script.SqlGenerationUri,
                script.AssigneeEmailAddress
            });
    }

    #endregion Field data maps

    #region Region fields

    public async Task<List<RegionFieldEdit>?> GetRegionFieldsAsync()
    {
        var response = await Client.GetFromApiAsync<List<RegionFieldEdit>>("RegionField");

        return response.Successful ? response.Result : null;
    }

    public async Task<List<RegionFieldGroup>?> GetRegionFieldGroupsAsync()
    {
        var response = await Client.GetFromApiAsync<List<RegionFieldGroup>>("RegionField/Groups");

        return response.Successful ? response.Result : null;
    }

    public async Task<RegionFieldEdit?> CreateRegionFieldAsync(RegionFieldEdit field)
    {
        var response = await Client.PostToApiAsync<RegionFieldEdit, RegionFieldEdit>("RegionField", field);

        return response.Successful ? response.Result : null;
    }

    public async Task<bool> UpdateRegionFieldAsync(RegionFieldEdit field)
    {
        var response = await Client.PutToApiAsync("RegionField", field);

        return response.Successful;
    }

    public async Task<bool> DeleteRegionFieldAsync(int id)
    {
        var response = await Client.DeleteToApiAsync($"RegionField?id={id}");

        return response.Successful;
    }

    public async Task<RegionFieldGroup?> CreateRegionFieldGroupAsync(RegionFieldGroup group)
    {
        var response = await Client.PostToApiAsync<RegionFieldGroup, RegionFieldGroup>("RegionField/Group", group);

        return response.Successful ? response.Result : null;
    }

    public async Task<bool> UpdateRegionFieldGroupAsync(RegionFieldGroup group)
    {
        var response = await Client.PutToApiAsync("RegionField/Group", group);

        return response.Successful;
    }

    public async Task<bool> DeleteRegionFieldGroupAsync(int id)
    {
        var response = await Client.DeleteToApiAsync($"RegionField/Group?id={id}");

        return response.Successful;
    }

    /// <summary>
    /// Null ids are sent as empty query values, meaning every agency or every region. The script
    /// text, or null on failure.
    /// </summary>
    public async Task<string> GenerateRegionFieldSqlScript(int? insuranceAgencyId, int? businessRegionId)
    {
        var response = await Client.GetFromApiAsync<string>(
            $"RegionField/Sql?insuranceAgencyId={insuranceAgencyId}&businessRegionId={businessRegionId}");

        return response.Successful ? response.Result : null!;
    }

    /// <summary>
    /// On failure the server message is shown as an error and null is returned.
    /// </summary>
    public Task<string> QueueRegionFieldSqlScript(int? insuranceAgencyId, int? businessRegionId,
        DeploymentScript script)
    {
        return QueueSqlScriptAsync("RegionField/Sql/Queue",
            new
            {
                insuranceAgencyId,
                businessRegionId,
                script.SprintId,
                script.Ticket,
                script.Description,
                script.SqlGenerationUri,
                script.AssigneeEmailAddress
            });
    }

    #endregion Region fields

    /// <summary>
    /// Queues a generated script; on failure the server message is shown as an error and null is
    /// returned.
    /// </summary>
    private async Task<string> QueueSqlScriptAsync(string route, object request)
    {
        var response = await Client.PostToApiAsync<object, string>(route, request);

        if (response.Successful)
        {
            return response.Result;
        }

        _notification.Show(response.Message, "error");

        return null!;
    }
}
