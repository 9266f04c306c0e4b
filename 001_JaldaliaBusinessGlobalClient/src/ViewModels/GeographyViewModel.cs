/*
 * Loads country and state/province reference data once through GeographyService. It keeps the data
 * both as detail lists and as code-to-name dictionaries for dropdowns. InitializeAsync raises
 * OnChange before and after loading. GetCountryStateProvinceRegionDictionary filters the loaded
 * regions and returns null until they are loaded.
 */
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.BusinessModels.Account;
using System.Threading.Tasks;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class GeographyViewModel(GeographyService service) : IViewModel
{
    public Dictionary<string, string> CountryDropDownItems { get; internal set; }
    public Dictionary<string, string> StateProvinceDropDownItems { get; internal set; }

    public IEnumerable<CountryDetail> Countries { get; set; }
    public IEnumerable<StateProvinceRegionDetail> StateProvinceRegions { get; set; }

    public Action OnChange { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }

    public async Task InitializeAsync()
    {
        // Repeated or overlapping calls return at once. A failed load leaves IsLoaded false, so a
        // later call tries again.
        if (IsLoaded || IsLoading)
        {
            return;
        }

        IsLoading = true;

        try
        {
            OnChange?.Invoke();

            Countries = await service.GetCountryDetailsAsync();

            // Keys compare case-insensitively, so two countries whose Alpha3 codes differ only in
            // case make ToDictionary throw.
            CountryDropDownItems = Countries?.ToDictionary(k => k.Alpha3, v => v.CountryName, StringComparer.OrdinalIgnoreCase);

            StateProvinceRegions = await service.GetStateProvinceDetailsAsync();
        
            StateProvinceDropDownItems = StateProvinceRegions?.ToDictionary(k => k.PostalAbbreviation, v => v.FullName, StringComparer.OrdinalIgnoreCase);

            IsLoaded = true;
        }
        finally
        {
            IsLoading = false;
        }

        OnChange?.Invoke();
    }

    /// <summary>
    /// A null countryId compares each region's CountryId with itself, so every region matches. A
    /// countryId of 5 keeps only regions with CountryId 5.
    /// </summary>
    public Dictionary<string, string> GetCountryStateProvinceRegionDictionary(int? countryId) =>
        StateProvinceRegions?.Where(w => w.CountryId == (countryId ?? w.CountryId))
            .ToDictionary(k => k.PostalAbbreviation, v => v.FullName, StringComparer.OrdinalIgnoreCase);
}
