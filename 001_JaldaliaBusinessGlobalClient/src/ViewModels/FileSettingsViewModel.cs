/*
 * Supplies upload limits from SecurityConfiguration, parsing each configured string and falling
 * back to built-in defaults when it has no value.
 */
using Microsoft.Extensions.Options;
using Jaldalia.Business.Utilities.Helpers;
using Telerik.DataSource.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class FileSettingsViewModel(IOptions<SecurityConfiguration> config) : IFileSettingViewModel, IViewModel
{
    private readonly IOptions<SecurityConfiguration> _config = config;

    /// <summary>
    /// Reports itself as loaded from the start because nothing is fetched.
    /// </summary>
    public bool IsLoaded { get; } = true;

    public long GetMaxFileSize()
    {
        long outputSize = 5119990;
        var value = this._config.Value.MaxFileSize;
        // A non-numeric setting makes long.Parse throw a FormatException rather than fall back to
        // the default.
        if (value.HasValue())
            outputSize = long.Parse(value);
        return outputSize;
    }

    public int GetMaxAllowedFiles()
    {
        int value = 3;
        var val = this._config.Value.MaxAllowedFile;
        if (val.HasValue())
            value = int.Parse(val);
        return value;
    }

    public Action OnChange { get; set; }
    public bool IsLoading { get; }
}
