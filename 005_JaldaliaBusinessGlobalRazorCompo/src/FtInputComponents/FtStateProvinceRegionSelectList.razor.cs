using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public partial class FtStateProvinceRegionSelectList : ComponentViewModelBase<GeographyViewModel>
{
    [Parameter]
    public string? Id { get; set; }

    [Parameter]
    public string? DefaultValue { get; set; }

    [Parameter]
    public int? FilteredCountryId { get; set; }

    [Parameter]
    public bool UsaEnabled { get; set; } = true;

    [Parameter]
    public string? Value { get; set; } //your value we are binding (Two Way Binding)

    [Parameter]
    public EventCallback<string?> ValueChanged { get; set; } //event triggered when the binded variable changes

    [Parameter]
    public EventCallback<string?> OnChange { get; set; } //event that is triggered after value changes and uses a method that you declare on the page you are referencing this component on that can hook it to a method like onclick in html we just do onchange

 

    private Dictionary<string, string>? _data;

    protected override void OnInitialized()
    {
        // DefaultValue only applies when the caller bound no value, and only once at
        // initialization.
        Value ??= DefaultValue;
        BindDropDown();
        base.OnInitialized();
    }

    /// <summary>
    /// Here OnChange fires before ValueChanged, so an OnChange handler may still see the old bound
    /// value.
    /// </summary>
    protected async Task OnValueChanged(string value)
    {
        Value = value;
        await OnChange.InvokeAsync(value);
        await ValueChanged.InvokeAsync(value);
    }

    /// <summary>
    /// Rebuilds the list whenever the view model changes, so data loaded after the first render
    /// reaches the dropdown.
    /// </summary>
    public override void OnViewModelChange()
    {
        BindDropDown();
    }


    //this binds the state/province/region list to the drop down list component
    private void BindDropDown()
    {
        // The list is recomputed from FilteredCountryId only at initialization and on view model
        // changes, not when that parameter alone changes.
        _data = ViewModel.GetCountryStateProvinceRegionDictionary(FilteredCountryId);
    }
}
