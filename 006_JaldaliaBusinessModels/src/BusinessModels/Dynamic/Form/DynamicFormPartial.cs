/*
 * Pairs a partial id with its view name.
 */
namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form;

public class DynamicFormPartial
{
    public int DynamicFormPartialId { get; set; }

    public string PartialView { get; set; }
}
