/*
 * Gets and sets the text of XML elements chosen by their "Name" attribute, ignoring case by
 * default. The overloads cover plain XmlNode sequences and, in LINQ to XML, only DOCUMENTINDEX
 * elements. The getters return null when nothing matches.
 */
using System.Xml;
using System.Xml.Linq;

namespace Jaldalia.Business.Utilities.Extensions;

public static class XmlExtensions
{
    public static string? GetKofaxValue(this IEnumerable<XmlNode> nodes, string name, StringComparison comparison = StringComparison.OrdinalIgnoreCase) =>
        nodes.FirstOrDefault(f => name.Equals(f.Attributes?["Name"]?.Value, comparison))?.InnerText;

    public static void SetKofaxValue(this IEnumerable<XmlNode> nodes, string name, string value, StringComparison comparison = StringComparison.OrdinalIgnoreCase)
    {
        // Only the first matching node is updated; when nothing matches, the call silently does
        // nothing.
        XmlNode? found = nodes.FirstOrDefault(f => name.Equals(f.Attributes?["Name"]?.Value, comparison));
        if (found != null)
        {
            found.InnerText = value;
        }
    }

    public static string? GetKofaxValue(this XDocument d, string key, StringComparison comparison = StringComparison.OrdinalIgnoreCase) =>
        d.Descendants("DOCUMENTINDEX").FirstOrDefault(elem => key.Equals(elem.Attribute("Name")?.Value, comparison))?.Value;

    public static void SetKofaxValue(this XDocument d, string key, string value, StringComparison comparison = StringComparison.OrdinalIgnoreCase)
    {
        var xkeys = d.Descendants("DOCUMENTINDEX");
        // Unlike the XmlNode overload, this loop updates every matching DOCUMENTINDEX element.
        foreach (XElement f in xkeys)
        {
            if (key.Equals(f.Attribute("Name")?.Value, comparison))
            {
                f.Value = value;
            }
        }
    }
}
