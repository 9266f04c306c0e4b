/*
 * Extends RegionField with a JSON-ignored working copy of its value options, so edits stay off
 * ValueOptions until a view model copies them back.
 */
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.BusinessModels.Region;
using Jaldalia.Business.Global.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class RegionFieldEdit : RegionField
{
    private List<RegionFieldValueOption> _tempValueOptions;

    /// <summary>
    /// Used for Value Options only when looping through them.
    /// </summary>
    [JsonIgnore]
    public List<RegionFieldValueOption>? TempValueOptions
    {
        get
        {
            // The clone is made on first read, so setting this to null makes the next read clone
            // ValueOptions again.
            _tempValueOptions ??= ValueOptions.JsonClone();
            return _tempValueOptions;
        }
        set => _tempValueOptions = value;
    }
}
