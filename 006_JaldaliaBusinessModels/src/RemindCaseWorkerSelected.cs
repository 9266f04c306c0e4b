/*
 * Extends RemindCaseWorker with a Selected flag that starts false and a LastNameFirst kept out of
 * JSON.
 */
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.RequestModels.Examiner.ClaimSet;

public class RemindCaseWorkerSelected : RemindCaseWorker
{
    [JsonIgnore] public string? LastNameFirst { get; set; }

    public bool? Selected { get; set; } = false;
}
