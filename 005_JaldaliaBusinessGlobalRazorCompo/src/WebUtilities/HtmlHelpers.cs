using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.WebUtilities;

/// <summary>
/// Builds Bulma CSS class names.
/// </summary>
public static class BulmaHtmlHelper
{
    /// <summary>
    /// The column size that fits the given number of columns in one row of Bulma's twelve, e.g.
    /// "is-3" for four columns; more than twelve columns share the narrowest size.
    /// </summary>
    public static string GetColSizeCss(int columns)
    {
        return columns <= 0 ? string.Empty : $"is-{Math.Max(1, 12 / columns)}";
    }
}

/// <summary>
/// Builds the CSS class that colours a document's status.
/// </summary>
public static class DocumentStatusHtmlHelper
{
    /// <summary>
    /// The status in kebab case, e.g. "pending-review"; "none" without a status.
    /// </summary>
    public static string GetStatusCssClass(DocumentStatusIds? status)
    {
        var name = (status ?? DocumentStatusIds.None).ToString();
        return string.Concat(name.Select((c, i) => char.IsUpper(c) && i > 0 ? $"-{char.ToLowerInvariant(c)}" : char.ToLowerInvariant(c).ToString()));
    }
}
