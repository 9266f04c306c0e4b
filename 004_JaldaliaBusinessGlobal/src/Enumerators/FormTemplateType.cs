namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Defines one form template type, Settlement, valued 1.
    /// </summary>
    public enum FormTemplateType
    {
        Settlement = 1,
    }
}
