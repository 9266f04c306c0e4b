/*
 * Holds an HTML fragment by id, with a LookUp key; only Html is nullable.
 */
namespace Jaldalia.Business.Models.RequestModels.Claimant
{
    public class HtmlSnippet
    {
        public int HtmlSnippetId { get; set; }
        public string? Html { get; set; }
        public string LookUp { get; set; }
    }
}
