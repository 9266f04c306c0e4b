namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps three EAV report templates, one of them for California, to the integers 1 through 3.
    /// </summary>
    public enum EAVReportTemplateTypes
    {
        Default = 1,
        NoMatches = 2,
        California = 3,
    }
}
