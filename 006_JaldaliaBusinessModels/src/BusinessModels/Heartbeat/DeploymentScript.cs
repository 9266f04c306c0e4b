/*
 * Two data records: a deployment script with its optional sprint and its generation state, and one
 * execution of a script against a named database at a given time.
 */
namespace Jaldalia.Business.Models.BusinessModels.Heartbeat;

public class DeploymentScript
{
    public int Id { get; set; }
    public int? SprintId { get; set; }
    public string Ticket { get; set; }
    public string Description { get; set; }
    public string SqlGenerationUri { get; set; }
    public string AssigneeEmailAddress { get; set; }
    public bool Generated { get; set; }
}

public class DeploymentScriptExecution
{
    public int Id { get; set; }
    public int DeploymentScriptId { get; set; }
    public string DatabaseName { get; set; }
    public DateTime ExecutionTime { get; set; }
}
