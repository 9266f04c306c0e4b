/*
 * Holds named async and sync callbacks that other code can register and invoke by key. IsLoaded
 * always reports false.
 */
namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class InvokableFunctionsViewModel : IInvokableFunctions
    {
        public Action OnChange { get; set; }
        public bool IsLoaded => false;
        public bool IsLoading => false;

        public Dictionary<string, Func<object, Task>> AsyncFunctions { get; } = new ();
        public Dictionary<string, Action<object>> SyncFunctions { get; } = new ();
    }
}
