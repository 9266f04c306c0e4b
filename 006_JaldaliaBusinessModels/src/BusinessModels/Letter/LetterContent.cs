/*
 * Labeled content text for a carrier, with a description and a numeric id.
 */
namespace Jaldalia.Business.Models.BusinessModels.Letter;

public class LetterContent
{
    public int LetterContentId { get; set; }
    public int CarrierId { get; set; }
    public string Label { get; set; }
    public string Description { get; set; }
    public string Content { get; set; }
}
