using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

/// <summary>
/// A claim set: the products claimed for one event and the people linked to it. Both lists start
/// empty rather than null.
/// </summary>
public class ClaimSet
{
    public int Id { get; set; }

    public int EmployerAccountId { get; set; }

    public DateTime CreatedDateTime { get; set; }

    public string? SubmittedBy { get; set; }

    public List<ClaimSetProduct> ClaimSetProducts { get; set; } = [];

    public List<ClaimSetPerson> ClaimSetPersons { get; set; } = [];

    /// <summary>
    /// The date of event recorded for the first insured person, falling back to the date on that
    /// person's record. Null when the claim set has no insured or no date was given.
    /// </summary>
    public DateTime? GetDateOfEvent()
    {
        var insured = ClaimSetPersons?.FirstOrDefault(f => f.TypeId == (int)ClaimSetPersonTypes.Insured);

        return insured?.DateOfEvent ?? insured?.Person?.DateOfEvent;
    }
}
