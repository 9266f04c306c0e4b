/*
 * Pairs a text label with a text value, both plain settable strings.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
    public class LabelValuePair
    {
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
