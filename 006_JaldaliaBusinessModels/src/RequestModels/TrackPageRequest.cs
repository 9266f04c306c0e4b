namespace Jaldalia.Business.Models.RequestModels;

using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Records a page visit by a login account.
/// </summary>
public class TrackPageRequest
{
    /// <summary>
    /// Gets or sets the VisitorLoginAccountId.
    /// </summary>
    public int VisitorLoginAcctId { get; set; }

    /// <summary>
    /// Gets or sets the PageId.
    /// </summary>
    public int PageId { get; set; }

    /// <summary>
    /// Gets or sets the ReferenceId (if page is dynamic, the page itself also has a reference to the entity to which it belongs).
    /// </summary>
    public int ReferenceId { get; set; }

    /// <summary>
    /// Gets or sets the referrer.
    /// </summary>
    public string Referrer { get; set; }
}
