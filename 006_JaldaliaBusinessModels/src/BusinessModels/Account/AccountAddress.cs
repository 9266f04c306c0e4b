/*
 * Holds one postal address and builds display text from it. AddressParts assembles the street
 * lines plus a city, state, zip and country line, and AddressPreview and Completed are built on
 * those parts. Country reads back only while IsForeign is true.
 */
using Jaldalia.Business.Models.PageModels.Examiner;
using Jaldalia.Business.Utilities.Extensions;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels.Account
{
    public class AccountAddress : IAddress
    {
        [JsonIgnore]
        private string _addressPreview;

        [JsonPropertyName("IsForeign")]
        private bool? _isForeign { get;set; }
        private string _country;

        [Key]
        public int AddressId { get; set; }

        [Required(ErrorMessage = "Address is required.")]
        public string Address1 { get; set; }

        public string Address2 { get; set; }
        public string Address3 { get; set; }

        [Required(ErrorMessage = "City is required.")]
        public string City { get; set; }

        [Required(ErrorMessage = "State is required.")]
        public string State { get; set; }

        [RequiredIf(nameof(IsForeign), true, ErrorMessage = "Country is required")]
        public string Country { get => IsForeign ? _country : null; set => _country = value; }

        [Required(ErrorMessage = "Zipcode is required.")]
        public string ZipCode { get; set; }
        public string UpdatedDate { get; set; }

        public bool IsForeign { get => _isForeign ?? false; set => _isForeign = value; }

        public CountryInformation CountryInformation { get; set; }

        /// <summary>
        /// The last part is "City, State ZipCode, X", where X is CountryInformation.Alpha3, else
        /// Country, and commas and spaces are trimmed from both ends. For example, Austin, TX,
        /// 78701 with no country gives "Austin, TX 78701".
        /// </summary>
        public IEnumerable<string> AddressParts =>
            new[] { Address1, Address2, Address3, $"{City}, {State} {ZipCode}, {CountryInformation?.Alpha3 ?? Country}".Trim(new[] { ',', ' ' }) }
            .Where(w => w.HasContent());

        [JsonIgnore]
        public string AddressPreview
        {
            // A preview that was set wins unless EmptyToNull maps it to null; otherwise the parts
            // are joined with single spaces.
            get =>
                _addressPreview.EmptyToNull() ?? string.Join(" ", AddressParts);
            set => _addressPreview = value;
        }

        [JsonIgnore]
        public string AddressDenormalized => $"{Address1}|{Address2}|{Address3}|{City}|{State}|{ZipCode}|{Country}|{IsForeign}";

        [JsonIgnore]
        public bool Completed => AddressParts.Any(a => a.HasContent());

        public DateTime? CreatedDate { get; set; } = DateTime.Now;
    }
}
