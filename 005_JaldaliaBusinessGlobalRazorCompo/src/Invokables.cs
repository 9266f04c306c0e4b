using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client.ViewModels;

namespace Jaldalia.Business.Global.RazorComponents;

/*
Invokables is a single component which houses all of our c#/blazor/interop actions.

When we [JSInvokable] we have to provide a method to call from JS. 
This doesn't allow us to pass in a reference to our blazor components..
so we have a global component, which can setup multiple invokable actions,as our actions roll in.

Key points
1) Each case, must have a distinct name
2) Each function or class, must be instantiated, on create with a global action
*/
public class Invokables : ComponentBase
{
    [Inject]
    private IInvokableFunctions InvokableFunctions { get; set; }

    [Inject]
    private ILogger<Invokables> Logger { get; set; }

    [Inject]
    private ICustomCarrierDocumentViewer Viewer { get; set; }

    [Inject]
    private IFtPdfViewerRenderer PdfViewer { get; set; }

    /// <summary>
    /// Static so the static script entry points can reach this instance; the last Invokables
    /// instance initialised replaces any earlier handlers.
    /// </summary>
    private static Func<string, Task>? _render;
    private static Func<string, int, int, string, string, Task>? _invokeIndexKeyWatch;



    protected override void OnInitialized()
    {
        // Until this runs, script calls return without doing anything.
        _render = InternalRenderCustomCarrierDocument;
        _invokeIndexKeyWatch = InternalIndexKeyWatchEvent;
        base.OnInitialized();
    }


    /// <summary>
    /// This is meant to display CCDs
    /// </summary>
    /// <param name="lookup"></param>
    /// <returns></returns>
    private async Task InternalRenderCustomCarrierDocument(string lookup)
    {
        Logger.LogDebug("Attempting to fetch CCD {lookup}", lookup);
        await Viewer.DisplayCustomCarrierDocumentAsync(lookup);
    }

    private async Task InternalIndexKeyWatchEvent(string id, int charStartIndex, int charEndIndex,
        string value, string key)
    {
        // The end index is exclusive, so start 3 and end 8 give a count of 5.
        var args = new
        {
            CharStartIndex = charStartIndex,
            CharCount = charEndIndex - charStartIndex,
            KeyName = key,
            WordText = value
        };

        // There are two types of actions you can register:
        // AsyncFunctions, which are awaited
        if (InvokableFunctions.AsyncFunctions.TryGetValue(id, out var asyncFunction))
        {
            // Both dictionaries are checked, so one id registered in both runs the async handler
            // first and then the sync one.
            await asyncFunction(args);
        }

        // SyncFunctions, which are invoked directly
        if (InvokableFunctions.SyncFunctions.TryGetValue(id, out var action))
        {
            action(args);
        }
    }
    
    // these are *calls* to the methods in this component as a general public facing interface
    [JSInvokable("renderCustomCarrierDocument")]
    public static async Task RenderCustomCarrierDocument(string lookup)
    {
        // Script calls arriving before the component initialises are dropped silently.
        if (_render is not null) await _render(lookup);
    }

    [JSInvokable("indexKeyWatchEvent")]
    public static async Task IndexKeyWatchEvent(string id, int charStartIndex, int charEndIndex,
        string value, string key)
    {
        if (_invokeIndexKeyWatch != null)
        {
            await _invokeIndexKeyWatch(id, charStartIndex, charEndIndex, value, key);
        }
    }
}
