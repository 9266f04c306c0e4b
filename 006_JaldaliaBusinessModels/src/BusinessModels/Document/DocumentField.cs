namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// An entry in the document field catalogue. Dynamic form fields refer to it by Name, stamped
/// carrier document fields by Id.
/// </summary>
public class DocumentField
{
    public int Id { get; set; }

    public string Name { get; set; } = string.Empty;
}
