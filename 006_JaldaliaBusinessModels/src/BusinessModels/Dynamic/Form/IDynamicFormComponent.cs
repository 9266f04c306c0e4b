namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form
{
    /// <summary>
    /// Marks the parts of a dynamic form (form, section, group, field, layout, state modifier) that
    /// the form editor can open, close and delete.
    /// </summary>
    public interface IDynamicFormComponent
    {
    }
}
