using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels
{
    /// <summary>
    ///     Customer model.
    /// </summary>
    public class Person
    {
        /// <summary>
        /// Holds a name set directly; when unset, Name builds one from the first and last names.
        /// </summary>
        private string _name;

        /// <summary>
        ///     Gets or sets the customer identifier.
        /// </summary>
        /// <value>
        ///     The customer identifier.
        /// </value>
        public int PersonId { get; set; }

        /// <summary>
        ///     Gets or sets the memberaddressid.
        /// </summary>
        /// <value>
        ///     The memberaddressid.
        /// </value>
        public int? AddressId { get; set; }
        /// <summary>
        ///     Gets or sets the loginaccountid.
        /// </summary>
        /// <value>
        ///     The loginaccountid.
        /// </value>
        public int LoginAccountId { get; set; }

        /// <summary>
        ///     Gets or sets the dateofdeath.
        ///</summary>
        ///<value>
        ///     The dateofdeath.
        ///</value>
        public DateTime DateOfDeath { get; set; }

        /// <summary>
        ///     Gets or sets the dateofevent.
        ///</summary>
        ///<value>
        ///     The dateofevent.
        ///</value>
        public DateTime? DateOfEvent { get; set; }

        /// <summary>
        ///     Gets or sets the causeofdeath.
        ///</summary>
        ///<value>
        ///     The causeofdeath.
        ///</value>
        public string CauseOfDeath { get; set; }

        /// <summary>
        ///     Gets or sets the mannerofdeath.
        ///</summary>
        ///<value>
        ///     The mannerofdeath.
        ///</value>
        public string MannerOfDeath { get; set; }

        /// <summary>
        ///     Gets or sets the countryofdeath.
        ///</summary>
        ///<value>
        ///     The countryofdeath.
        ///</value>
        public string CountryOfDeath { get; set; }

        /// <summary>
        ///     Gets or sets the firstname.
        ///</summary>
        ///<value>
        ///     The firstname.
        ///</value>
        [Required]
        public string FirstName { get; set; }

        /// <summary>
        ///     Gets or sets the middleinitial.
        ///</summary>
        ///<value>
        ///     The middleinitial.
        ///</value>
        public string MiddleInitial { get; set; }

        /// <summary>
        ///     Gets or sets the lastname.
        ///</summary>
        ///<value>
        ///     The lastname.
        ///</value>
        [Required]
        public string LastName { get; set; }

        /// <summary>
        ///     Gets or sets the dateofbirth.
        ///</summary>
        ///<value>
        ///     The dateofbirth.
        ///</value>
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        ///     Gets or sets the gender.
        ///</summary>
        ///<value>
        ///     The gender.
        ///</value>
        public string Gender { get; set; }

        /// <summary>
        ///     Gets or sets the contact phone.
        ///</summary>
        ///<value>
        ///     The contact phone.
        ///</value>
        public string ContactPhone { get; set; }


        /// <summary>
        /// Nullable; a person may have no address record loaded.
        /// </summary>
        public BusinessModels.Account.AccountAddress? Address { get; set; }

        public string? FaxNumber { get; set; }

        /// <summary>
        ///     Gets or sets the ssn.
        ///</summary>
        ///<value>
        ///     The ssn.
        ///</value>
        [JsonPropertyName("Last4SSN")]
        public string? Last4Ssn { get; set; }
        /// <summary>
        /// Sent as "SSN" in JSON, next to the last four digits sent as "Last4SSN".
        /// </summary>
        [JsonPropertyName("SSN")]
        public string? Ssn { get; set; }

        /// <summary>
        ///     Gets or sets the email address.
        ///</summary>
        ///<value>
        ///     The email address.
        ///</value>
        public string? EmailAddress { get; set; }

        /// <summary>
        ///     Gets the user fullname.
        /// </summary>
        /// <value></value>
        public string Name
        {
            get
            {
                // Built once and cached on first read, so later changes to FirstName or LastName
                // no longer show unless Name is set again; e.g. "Ann" and "Lee" give "Ann Lee".
                return _name ??= (FirstName + " " + LastName);
            }
            set
            {
                // Setting null makes the next read rebuild the name from the first and last names.
                _name = value;
            }
        }
    }
}
