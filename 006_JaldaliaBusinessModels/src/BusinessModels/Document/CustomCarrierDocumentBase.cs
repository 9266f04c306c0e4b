namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// A carrier PDF template as listed, without its mapped fields.
/// </summary>
public class CustomCarrierDocumentBase
{
    public int CustomCarrierDocumentId { get; set; }
}
