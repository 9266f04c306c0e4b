/*
 * Named async and sync callbacks, each taking an optional object argument.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IInvokableFunctions
{
	Dictionary<string, Func<object?, Task>> AsyncFunctions { get; }
	Dictionary<string, Action<object?>> SyncFunctions { get; }
}
