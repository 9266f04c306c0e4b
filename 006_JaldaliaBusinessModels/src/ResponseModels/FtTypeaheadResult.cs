namespace Jaldalia.Business.Models.ResponseModels
{
    /// <summary>
    ///     Model returned by FtTypeahead api endpoint that represents a single entry in a typeahead list.
    /// </summary>
    public class FtTypeaheadResult
    {
        /// <summary>
        /// Lets a serializer create the instance and then fill Value and Text through their
        /// setters.
        /// </summary>
        public FtTypeaheadResult() { }

        public FtTypeaheadResult(string value, string text)
        {
            Value = value;
            Text = text;
        }

        /// <summary>
        ///     The unique value associated with this typeahead entry.  This can be an Id or some other unique value
        ///     used to identify the item the text represents.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        ///     The text associated with this typeahead entry.
        /// </summary>
        public string Text { get; set; }
    }
}
