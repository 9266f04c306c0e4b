/*
 * Razor component code-behind whose only input is one region field.
 */
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Region;

namespace Jaldalia.Business.Global.RazorComponents.Regions;

public partial class RegionFieldDisplay : ComponentBase
{
    /// <summary>
    /// null! only silences the nullable warning; callers must supply Field.
    /// </summary>
    [Parameter]
    public RegionField Field { get; set; } = null!;
}
