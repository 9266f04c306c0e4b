/*
 * Razor component code-behind that receives a region, its key, an optional selected button and a
 * cascaded Hashids instance. InvokeOnServiceControlExecute passes the component itself to
 * OnAfterExecute, so the handler can read these same parameters.
 */
using System.Threading.Tasks;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.ClaimSet;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Global.RazorComponents.Notes;
using Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;
using Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Zalnodex;
using Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Dalbetix;
using Jaldalia.Business.Models.ComponentModels.Notes;
using Jaldalia.Business.Models.RequestModels.Examiner;

namespace Jaldalia.Business.Global.RazorComponents.Regions;

public partial class FtRegionServiceControl : ComponentBase
{
	/// <summary>
	/// Filled from an ancestor's cascading value rather than an attribute; default! only silences
	/// the nullable warning.
	/// </summary>
	[CascadingParameter]
    public IHashids Hashids { get; set; } = default!;
    [Parameter]
    public RegionServiceControlButton? SelectedButton { get; set; }
    [Parameter, EditorRequired]
    public BusinessRegion Region { get; set; }
    [Parameter, EditorRequired]
    public string RegionKey { get; set; } = null!;
    [Parameter]
    public EventCallback<FtRegionServiceControl> OnAfterExecute { get; set; }

    public async Task InvokeOnServiceControlExecute()
    {
        // With no handler bound, the default EventCallback's InvokeAsync returns a completed task
        // and nothing runs.
        await OnAfterExecute.InvokeAsync(this);
    }
}
