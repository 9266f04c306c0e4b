/*
 * Implements IFieldKeyValue as a plain key and value pair of strings.
 */
using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Models.BusinessModels
{
    public class FieldKeyValue : IFieldKeyValue
    {
        #region Constructors

        public FieldKeyValue() {}

        /// <summary>
        /// Stores both arguments as given, with no null or empty checks.
        /// </summary>
        public FieldKeyValue(string fieldKey, string fieldValue)
        {
            FieldKey = fieldKey;
            FieldValue = fieldValue;
        }

        #endregion Constructors

        #region Public Properties

        public string FieldKey { get; set; }
        public string FieldValue { get; set; }

        #endregion Public Properties
    }
}
