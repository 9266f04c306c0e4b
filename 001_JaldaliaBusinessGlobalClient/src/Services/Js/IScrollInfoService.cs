/*
 * Read-only vertical value, registered as a singleton by the view model installer.
 */
namespace Jaldalia.Business.Global.Client.Services.Js;

public interface IScrollInfoService
{
	double YValue { get; }
}
