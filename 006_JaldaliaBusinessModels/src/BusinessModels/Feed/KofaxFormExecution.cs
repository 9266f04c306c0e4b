/*
 * Plain data record that ties a form classification to a carrier product and a default task with
 * an optional task option, plus type, class and parameter strings.
 */
namespace Jaldalia.Business.Models.BusinessModels.Feed;

public class KofaxFormExecution
{
    public int KofaxFormExecutionId { get; set; }
    public int KofaxFormClassificationId { get; set; }
    public int CarrierProductId { get; set; }
    public int DefaultLifeWaiverTaskId { get; set; }
    public int? DefaultLifeWaiverTaskOptionId { get; set; }
    public string FullyQualifiedTypeName { get; set; }
    public string UpdateClass { get; set; }
    public string UpdateParameter { get; set; }
}
