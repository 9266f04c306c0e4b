/*
 * Passes each phone value change to the two-way binding callback and then to OnChange, both as the
 * string form of the incoming object.
 */
using Microsoft.AspNetCore.Components;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public partial class FtPhoneNumber : ComponentBase
{
    [Parameter]
    public string? Id { get; set; }

    [Parameter]
    public bool IsEnabled { get; set; } = true;

    [Parameter]
    public string? Value { get; set; }

    [Parameter]
    public EventCallback<string> ValueChanged { get; set; } //event triggered when the binded variable changes

    [Parameter]
    public EventCallback<string> OnChange { get; set; }

    private async Task LocalOnChange(object obj)
    {      
        // ValueChanged runs before OnChange, so the bound variable is already updated when the
        // OnChange handler runs.
        await ValueChanged.InvokeAsync(obj.ToString());
        await OnChange.InvokeAsync(obj.ToString());
    }
}
