/*
 * Letter format for a carrier, with a format type id, label, description, lookup string, file name
 * and enabled flag.
 */
namespace Jaldalia.Business.Models.BusinessModels.Letter;

public class LetterFormat
{
    public int LetterFormatId { get; set; }
    public int LetterFormatTypeId { get; set; }
    public int CarrierId { get; set; }
    public string Label { get; set; }
    public string Description { get; set; }
    public string LookUp { get; set; }
    public string FileName { get; set; }
    public bool Enabled { get; set; }
}
