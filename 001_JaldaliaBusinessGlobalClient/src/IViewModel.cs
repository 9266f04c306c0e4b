/*
 * Adds a typed LoadAsync to IViewModel, restricted to parameter types implementing
 * ILoadParameters.
 */
namespace Jaldalia.Business.Global.Client;

public interface IViewModel<in TInitParam> : IViewModel where TInitParam : ILoadParameters
{
	Task LoadAsync(TInitParam param);
}
