/*
 * Models manual letters and their templates. A template's replaceable fields each keep one string
 * value with typed views over it. ManualLetterTemplateField inherits PolyFieldValue, which stores
 * StringValue and exposes integer, decimal and date properties that parse that string on every
 * read and rewrite it on set. FormattedValue renders a field for a letter by branching on the
 * field type, which FieldTypeId wraps around the inherited FieldTypeIds enum field. Set the field
 * type before assigning dates, because both date getters and setters choose their format from it.
 */
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Models.BusinessModels
{
public class ManualLetter
    {
        public int LifeWaiverLetterId { get; set; }
        public int ClaimantId { get; set; }
        public int CaseworkerId { get; set; }

        public int? PcfDocumentId { get; set; }

        public int? LifeWaiverComparisonId { get; set; }

        public int? LifeWaiverLetterTemplateId { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string FilePath { get; set; }

        public string SenderAddress { get; set; }

        public string InsideAddress { get; set; }

        public string Salutation { get; set; }

        public string BodyTop { get; set; }

        public string BodyBottom { get; set; }

        public string Closing { get; set; }

        public int StatusId { get; set; }

        public string Reference { get; set; }

        public int? FormLetterId { get; set; }

        public int? ClaimantNoteId { get; set; }

        /// <summary>
        /// Defaults to false; DateSentToThirdParty is a separate nullable time that this flag does
        /// not set.
        /// </summary>
        public bool SentToThirdParty { get; set; } = false;

        public DateTime? DateSentToThirdParty { get; set; }

        public DateTime? DeletedDateTime { get; set; }

        public int? DeletedByCaseworkerId { get; set; }

        public List<InsuranceAgencies.InsuranceAgencyDocumentTrackingDefault> TrackingItems { get; set; }
    }

    /// <summary>
    /// Adds letter text and settings to the summary, so TemplateId, TemplateName and Description
    /// come from the base class.
    /// </summary>
    public class ManualLetterTemplate : ManualLetterTemplateSummary
    {
        public int CarrierProductId { get; set; }
        public int InsuranceAgencyId { get; set; }
        public string SenderAddress { get; set; }
        public string InsideAddress { get; set; }
        public string Salutation { get; set; }
        public string BodyTop { get; set; }
        public string BodyBottom { get; set; }
        public string Closing { get; set; }
        public bool Enabled { get; set; }
        public string Reference { get; set; }
        public int? PolicyHolderId { get; set; }

        public int? RenderMethod { get; set; }

        public int? LetterTemplateStatusId { get; set; }
        public int? DefaultTaskId { get; set; }
        public bool OverrideApproval { get; set; }
        public string Version { get; set; }
        public int? InsuranceAgencyGroupId { get; set; }
        public int LanguageId { get; set; }

        public bool? LimitToDefaultTaskId { get; set; }

        /// <summary>
        /// System.Text.Json reads and writes this list under the key ReplacementTemplate, not
        /// TemplateFields.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("ReplacementTemplate")]
        public List<ManualLetterTemplateField> TemplateFields { get; set; }
        public List<InsuranceAgencies.InsuranceAgencyDocumentTrackingDefault> DocumentTrackings { get; set; }
        public List<int> SelectedDocumentTrackings { get; set; }
    }

    public class ManualLetterTemplateField : PolyFieldValue
    {
        public int? TemplateReplacementId { get; set; }
        public string ReplacementKey { get; set; }
        public string ValueIdentifier { get; set; }
        public string Hint { get; set; }
        /// <summary>
        /// Integer view of the inherited FieldTypeIds field. Null maps to null both ways, and any
        /// other int is cast to the enum unchecked, since C# enum casts accept values with no named
        /// member.
        /// </summary>
        public int? FieldTypeId
        {
            get => (int?)FieldTypeIds;
            set => FieldTypeIds = value == null ? null : (Global.Enumerators.FieldTypeIds?)value;
        }
        public string DisplayName { get; set; }
        public int TemplateTypeId { get; set; }
        public string Expression { get; set; }
        public string Variable { get; set; }
        public string Variable2 { get; set; }
        public string Default { get; set; }
        public int? SortNumber { get; set; }
        public bool? ReplacementEnabled { get; set; }
        /// <summary>
        /// A public field that starts as an empty list, which FormattedValue renders as
        /// &lt;ul&gt;&lt;li&gt;&lt;/li&gt;&lt;/ul&gt;.
        /// </summary>
        public List<InsuranceAgencies.InsuranceAgencyDocumentTrackingDefault> DocumentTrackingItems = new List<InsuranceAgencies.InsuranceAgencyDocumentTrackingDefault>() { };

        /// <summary>
        /// Chooses a rendering by FieldTypeId. Numbers and dates come from parsing StringValue at
        /// read time, and unknown or null types return StringValue unchanged.
        /// </summary>
        public string FormattedValue
        {
            get
            {
                string ret;
                switch (FieldTypeId)
                {
                    case (int)Global.Enumerators.FieldTypeIds.DecimalFormatting:
                        // DecimalValue is null when StringValue does not parse, and string.Format
                        // then gives an empty string, while the currency case gives null. Under an
                        // en-US culture, 1234.5 renders as 1,234.50.
                        ret = string.Format("{0:n}", DecimalValue);
                        break;
                    case (int)Global.Enumerators.FieldTypeIds.BooleanValue:
                        // Reads ReplacementEnabled, not StringValue, and gives True, False or
                        // null.
                        ret = ReplacementEnabled?.ToString();
                        break;
                    case (int)Global.Enumerators.FieldTypeIds.DateFormatting:
                        ret = DateTimeValue?.ToString("MM/dd/yyyy");
                        break;
                    case (int)Global.Enumerators.FieldTypeIds.Currency:
                        ret = DecimalValue?.ToString("C");
                        break;
                    case (int)Global.Enumerators.FieldTypeIds.Ssn:
                        ret = StringValue?.ToFormattedSsn();
                        break;
                    case (int)Global.Enumerators.FieldTypeIds.InsuranceAgencyDocumentTrackingItems:
                        string listStart = "<ul><li>";
                        string itemSeparator = "</li><li>";
                        string listEnd = "</li></ul>";

                        // Wraps each tracking item's Text as a list item, so items A and B give
                        // <ul><li>A</li><li>B</li></ul>.
                        ret = listStart + string.Join(itemSeparator, DocumentTrackingItems?.Select  (x => x.Text)) + listEnd;
                        break;
                    default:
                        ret = StringValue;
                        break;
                }
                return ret;
            }
        }
    }
    /// <summary>
    /// Keeps every value in StringValue. All five value properties carry JsonIgnore, so none of
    /// them appears in System.Text.Json output.
    /// </summary>
    public class PolyFieldValue
    {
        public Global.Enumerators.FieldTypeIds? FieldTypeIds;
        [System.Text.Json.Serialization.JsonIgnore]
        public string StringValue { get; set; }
        [System.Text.Json.Serialization.JsonIgnore]
        public int? IntegerValue
        {
            get
            {
                if (int.TryParse(StringValue, out int ret)) return ret;
                else return null;
            }
            set
            {
                // Assigning null keeps the old StringValue; to clear the value, set StringValue
                // itself.
                StringValue = value.HasValue ? value.ToString() : StringValue;
            }
        }
        [System.Text.Json.Serialization.JsonIgnore]
        public decimal? DecimalValue
        {
            get
            {
                if (decimal.TryParse(StringValue, out decimal ret)) return ret;
                else return null;
            }
            set
            {
                StringValue = value.HasValue ? value.ToString() : StringValue;
            }
        }
        [System.Text.Json.Serialization.JsonIgnore]
        public DateTime? DateTimeValue
        {
            get
            {
                // DateFormatting parses the whole string, DateRangeText parses the text before the
                // first dash, and any other type gives null. A range part written as yyyy-MM-dd
                // would be cut at its own dash, so ranges rely on the dash-free short date the
                // setters write.
                if (DateTime.TryParse(FieldTypeIds == Global.Enumerators.FieldTypeIds.DateFormatting ? StringValue : FieldTypeIds == Global.Enumerators.FieldTypeIds.DateRangeText ? StringValue?.Split('-')[0] : null, out DateTime ret)) return ret;
                else return null;
            }
            set
            {
                // For a range, this rewrites start-end and keeps the current end, so with no end
                // the result is the start followed by a bare dash. Null, or a type other than the
                // two date types, leaves StringValue as it was.
                StringValue = value.HasValue ? (FieldTypeIds == Global.Enumerators.FieldTypeIds.DateFormatting ? value.Value.ToString("d") : FieldTypeIds == Global.Enumerators.FieldTypeIds.DateRangeText ? $"{value:d}-{DateTimeValue2:d}" : StringValue) : StringValue;
            }
        }
        [System.Text.Json.Serialization.JsonIgnore]
        public DateTime? DateTimeValue2
        {
            get
            {
                // Reads the part after the dash, so a range string with no dash returns default.
                if (DateTime.TryParse(FieldTypeIds == Global.Enumerators.FieldTypeIds.DateRangeText ? StringValue?.Split('-').ElementAtOrDefault(1) : null, out DateTime ret)) return ret;
                else return default;
            }
            set
            {
                // Under DateFormatting this overwrites the whole string, exactly as DateTimeValue
                // does. For a range with no start it writes -end, and DateTimeValue then reads
                // null from the empty first part.
                StringValue = value.HasValue ? (FieldTypeIds == Global.Enumerators.FieldTypeIds.DateFormatting ? value.Value.ToString("d") : FieldTypeIds == Global.Enumerators.FieldTypeIds.DateRangeText ? $"{DateTimeValue:d}-{value:d}" : StringValue) : StringValue;
            }
        }
    }
}
