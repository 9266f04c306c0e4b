namespace Jaldalia.Business.Global.Client;

/// <summary>
/// A view model registered as transient: a new instance for each component that injects it.
/// </summary>
public interface ITransientViewModel
{
	Action OnChange { get; set; }
	bool IsLoaded { get; }
	bool IsLoading { get; }
}

/// <summary>
/// Contravariant, so a view model that accepts a base parameter type also accepts derived ones.
/// </summary>
public interface ITransientViewModel<in TInitParam> : ITransientViewModel
	where TInitParam : ILoadParameters
{
	Task LoadAsync(TInitParam param);
}
