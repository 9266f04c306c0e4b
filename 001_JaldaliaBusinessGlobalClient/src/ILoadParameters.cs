/*
 * Two flags carried by every parameter object given to a view model's typed LoadAsync.
 */
using Microsoft.AspNetCore.Components;
namespace Jaldalia.Business.Global.Client;

public interface ILoadParameters
{
	bool ForceReload { get; set; }
	bool TriggerOnChanged { get; set; }
}
