/*
 * Maps integer keys to replacement text. The dictionary starts empty, so it is not null by
 * default.
 */
namespace Jaldalia.Business.Models.RequestModels;

public class FormLetterRequest
{
    public Dictionary<int, string> TemplateReplacementValues { get; set; } = new();
}
