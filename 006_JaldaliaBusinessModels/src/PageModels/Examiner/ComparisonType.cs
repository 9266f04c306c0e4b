/*
 * Five comparison operators; values are implicit, so LessThan is 0 and GreaterThanOrEqualTo is 4.
 */
namespace Jaldalia.Business.Models.PageModels.Examiner;

public enum ComparisonType
{
    LessThan,
    LessThanOrEqualTo,
    EqualTo,
    GreaterThan,
    GreaterThanOrEqualTo
}
