/*
 * Links a person to a claim set with the event details recorded for them, storing the role as an
 * int id with a typed view over it.
 */
using System.Text.Json.Serialization;
using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

public class ClaimSetPerson
{
    public int Id { get; set; }
    public int ClaimSetId { get; set; }
    public int PersonId { get; set; }
    public Person? Person { get; set; }

    /// <summary>
    /// Serialized under the name ClaimSetPersonTypeId, and the only form of the type that JSON
    /// carries.
    /// </summary>
    [JsonPropertyName("ClaimSetPersonTypeId")]
    public int TypeId { get; set; }
    public DateTime? DateOfEvent { get; set; }
    public string? CauseOfEvent { get; set; }
    public string? MannerOfEvent { get; set; }
    public string? CountryOfEvent { get; set; }
    public string? InsuredRelationship { get; set; }

    [JsonIgnore]
    public ClaimSetPersonTypes Type
    {
        get => ClaimSetPersonTypes.FromValue(TypeId);
        set => TypeId = value;
    }

    [JsonIgnore]
    public bool? IsChecked { get; set; }
}
