namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// A criteria that a document field value can be recorded under, as listed by the server.
/// </summary>
public class DocumentFieldCriteriaBase
{
    public int Id { get; set; }

    public string Name { get; set; } = string.Empty;
}
