/*
 * Product type ids, with Life as 1 and ADAndD as 2.
 */
namespace Jaldalia.Business.Models.BusinessModels;

public enum ProductTypeIds
{
    Life = 1,
    ADAndD = 2
}
