/*
 * Plain data record linking an insurance agency to a classification result string, a form type
 * lookup and display text.
 */
namespace Jaldalia.Business.Models.BusinessModels.Feed;

public class KofaxFormClassification
{
    public int KofaxFormClassificationId { get; set; }
    public int InsuranceAgencyId { get; set; }
    public string Label { get; set; }
    public string Description { get; set; }
    public string KtmClassificationResult { get; set; }
    public string FormTypeLookup { get; set; }
}
