/*
 * Works out the button's tooltip text from Title, IsDisabled and the OnShowToolTip mode, and maps
 * StyleType to a CSS class name. SetTitle runs on every parameter update before the base handler,
 * so the tooltip follows the latest parameter values.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public partial class FtButton : ComponentBase
{
    private string tooltipTitle = string.Empty;

    protected override async Task OnParametersSetAsync()
    {
        SetTitle();
        await base.OnParametersSetAsync();
    }

    private void SetTitle()
    {
        // A null mode is handled the same way as EnabledOrDisabled. For example, in Enabled mode a
        // disabled button gets an empty tooltip, and in Disabled mode an enabled button gets an
        // empty tooltip.
        if (OnShowToolTip is null)
        tooltipTitle = Title ?? string.Empty;
        else
        {
            switch (OnShowToolTip)
            {
                case ShowToolTip.EnabledOrDisabled:
                    tooltipTitle = Title ?? string.Empty;
                    break;
                case ShowToolTip.Enabled:
                    tooltipTitle = IsDisabled ? string.Empty : (Title ?? string.Empty);
                    break;
                case ShowToolTip.Disabled:
                    tooltipTitle = IsDisabled ? (Title ?? string.Empty) : string.Empty;
                    break;
            }
        }
        // Asks for a re-render so the newly computed tooltipTitle is shown.
        StateHasChanged();
    }
    
    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public string? ClassName { get; set; }

    [Parameter]
    public EventCallback OnClick { get; set; }

    /// <summary>
    /// Defaults to EnabledOrDisabled, so the Title shows whether or not the button is disabled.
    /// </summary>
    [Parameter]
    public ShowToolTip? OnShowToolTip { get; set; } = ShowToolTip.EnabledOrDisabled;

    [Parameter]
    public ButtonType StyleType { get; set; }

    [Parameter]
    public bool IsDisabled { get; set; }

    [Parameter]
    public string? Title { get; set; }

    [Parameter]
    public string Type { get; set; } = "button";

    /// <summary>
    /// Only the two declared ButtonType members map to a class; any other value, such as an
    /// out-of-range cast integer, throws when the class is read.
    /// </summary>
    private string Class => StyleType switch
    {
        ButtonType.Primary => "btn-primary",
        ButtonType.Secondary => "btn-secondary",
        _ => throw new ArgumentOutOfRangeException()
    };

    public enum ButtonType
    {
        Primary,
        Secondary
    }

    public enum ShowToolTip
    {
        Enabled,
        Disabled,
        EnabledOrDisabled
    }
}
