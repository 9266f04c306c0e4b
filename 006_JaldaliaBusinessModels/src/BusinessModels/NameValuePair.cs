/*
 * Pairs a text name with a text value, both plain settable strings.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
    public class NameValuePair
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
