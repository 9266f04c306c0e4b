namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// A carrier PDF template with the fields stamped onto it. Fields starts empty rather than null.
/// </summary>
public class CustomCarrierDocument : CustomCarrierDocumentBase
{
    public List<CustomCarrierDocumentField> Fields { get; set; } = [];
}
