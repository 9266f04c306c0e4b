using Microsoft.JSInterop;

namespace Jaldalia.Business.Global.Client.Services.Js;

/// <summary>
/// Reads the window's vertical scroll offset through JS interop each time YValue is read, so the
/// value always matches the page at that moment. Needs the site script to define
/// <c>getScrollY()</c>, returning <c>window.scrollY</c>. The call is synchronous, which only the
/// in-process (WebAssembly) runtime allows; elsewhere, or when the call fails, the last value read
/// is kept (0 at first).
/// </summary>
public class ScrollInfoService(IJSRuntime jsRuntime) : IScrollInfoService
{
    private const string GetScrollYFunction = "getScrollY";

    private double _lastYValue;

    public double YValue
    {
        get
        {
            if (jsRuntime is not IJSInProcessRuntime inProcessRuntime)
            {
                return _lastYValue;
            }

            try
            {
                _lastYValue = inProcessRuntime.Invoke<double>(GetScrollYFunction);
            }
            catch (JSException)
            {
                // A missing or failing script leaves windows at the last known offset instead of
                // breaking their render.
            }

            return _lastYValue;
        }
    }
}
