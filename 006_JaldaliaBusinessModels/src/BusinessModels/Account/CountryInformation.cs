/*
 * Plain country record; AccountAddress prefers its Alpha3 over its own Country text in display
 * lines.
 */
namespace Jaldalia.Business.Models.BusinessModels.Account
{
    public class CountryInformation
    {
        public int Id { get; set; }
        public string CountryName { get; set; }
        public string CountryCode { get; set; }
        public string Alpha2 { get; set; }
        public string Alpha3 { get; set; }
    }
}
