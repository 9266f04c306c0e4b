namespace Jaldalia.Business.Global.Client;

/// <summary>
/// Contravariant, so a view model that accepts a base parameter type also accepts derived ones.
/// </summary>
public interface ITransientViewModel<in TInitParam> : ITransientViewModel
	where TInitParam : ILoadParameters
{
	Task LoadAsync(TInitParam param);
}
