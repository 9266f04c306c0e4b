/*
 * Form letter layout section with a label, a sort order, a required flag and a read-only
 * collection of replacement tag fields.
 */
namespace Jaldalia.Business.Models.BusinessModels.Letter;

using Services.Interfaces;

public class FormLetterLayout : IFormLetterLayout
{
    public int Id { get; set; }
    public string Label { get; set; }
    public int SortOrder { get; set; }
    public bool Required { get; set; }
    public IReadOnlyCollection<IReplacementTag> Fields { get; set; }
}
