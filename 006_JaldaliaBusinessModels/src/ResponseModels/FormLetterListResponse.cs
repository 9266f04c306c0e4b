/*
 * Two lookup tables keyed by int: letter text and letter descriptions.
 */
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.ResponseModels
{
    public class FormLetterListResponse
    {
        public Dictionary<int, string> Letters { get; set; }
        public Dictionary<int, string> LetterDescriptions { get; set; }

        /// <summary>
        /// Both dictionaries start empty, so a new instance never exposes null maps.
        /// </summary>
        public FormLetterListResponse()
        {
            Letters = new Dictionary<int, string>();
            LetterDescriptions = new Dictionary<int, string>();
        }
    }
}
