using Microsoft.AspNetCore.Components;

namespace Jaldalia.Business.Global.RazorComponents;


// Purpose of this component is to let us auto focus on an input.
// Query this component, get the input element of an input
// And use this on a component to focus on the right input.
public class AutoFocus : ComponentBase
{
    /// <summary>
    /// Required; every render throws without it, not just the first.
    /// </summary>
    [Parameter]
    public Func<ElementReference>? GetControl { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (GetControl == null)
        {
            throw new ArgumentNullException(nameof(GetControl));
        }

        if (firstRender)
        {
            // Focus is set only after the first render, when the element exists; later renders
            // leave focus alone.
            await GetControl().FocusAsync();
        }
    }
}
