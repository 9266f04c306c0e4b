/*
 * A Telerik text box that always carries the ft-input-wrap class, appending it to any CssClass
 * given.
 */
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public class FtTextBox : TelerikTextBox
{
	public FtTextBox()
	{
		Class = "ft-input-wrap";
	}

	[Microsoft.AspNetCore.Components.Parameter]
	public string CssClass
	{
		get => Class;
		set => Class = value + " ft-input-wrap";
	}

}
