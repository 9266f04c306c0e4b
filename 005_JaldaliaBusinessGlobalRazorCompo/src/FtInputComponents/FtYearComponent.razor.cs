/*
 * A year picker whose bound Value is a year string. Value is turned into a January 1 DateTime for
 * the picker. The selectable range comes from Min and Max, which are counted as years from today.
 * A selection writes the year back to Value and raises ValueChanged and then OnChange.
 */
using Microsoft.AspNetCore.Components;
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public partial class FtYearComponent : ComponentBase
{
    [Parameter]
    public string? Id { get; set; }

    [Parameter]
    public int? Min { get; set; }

    [Parameter]
    public int? Max { get; set; }

    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }

    [Parameter]
    public EventCallback<string> OnChange { get; set; }

    [Parameter]
    public string? Value { get; set; }

    [Parameter]
    public int DebounceDelay { get; set; } = 300;
    private DateTime? _selectedDate;

    /// <summary>
    /// Min and Max are year offsets from today, not absolute years; for example, Min = 2 gives
    /// today plus two years. A null, zero or negative Min or Max leaves that side unbounded.
    /// </summary>
    private DateTime MinDate => Min > 0 ? DateTime.Today.AddYears(Min.Value) : DateTime.MinValue;
    private DateTime MaxDate => Max > 0 ? DateTime.Today.AddYears(Max.Value) : DateTime.MaxValue;

    protected override async Task OnInitializedAsync()
    {
        // Comparisons with a null operand are false, so this check only applies when both bounds
        // are set; for example, Min 5 and Max 3 throws.
        if (Max < Min)
            throw new ValidationException("Max cannot be less than Min value: FtYearComponent");

        SetDateTime();

        await base.OnInitializedAsync();
    }

    private async Task OnLocalChange(object arg)
    {
        // Arguments that are not DateTime values, including null, are ignored.
        if (!(arg is DateTime)) 
            return;
        
         var selectedDate = (DateTime)arg;

         Value = selectedDate.Year.ToString();
         SetDateTime();

         await ValueChanged.InvokeAsync(selectedDate.Year.ToString());
         await OnChange.InvokeAsync(selectedDate.Year.ToString());
    }

    private void SetDateTime()
    {
        _selectedDate = null;
     
        // A Value that cannot be parsed leaves _selectedDate null. A parsed year y becomes January
        // 1 of y, and a year outside 1 to 9999 makes the DateTime constructor throw.
        if (int.TryParse(Value, out var year)) 
            _selectedDate = new DateTime(year, 1, 1);
    }
}
