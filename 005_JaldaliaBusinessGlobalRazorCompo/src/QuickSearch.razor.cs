/*
 * Debounced search box. Each key release clears the current results and disposes any pending
 * timer. If the typed text is long enough, it then starts a one-shot timer that calls the injected
 * search service after DebounceDelay milliseconds. Results appear in a window that is visible
 * whenever the result field is non-null. The window holds either a grid, with columns taken from a
 * TGridRenderDefinition instance, or a "No results found" message. Clicking a row that is an
 * ILinkRoute navigates and clears the search; closing the window also clears it. While the service
 * call runs, a loader replaces the search icon.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents;

/// <summary>
/// TGridRenderDefinition needs a parameterless constructor because the column definition is created
/// in a field initializer.
/// </summary>
public class QuickSearch<TSearchService, TResultType, TGridRenderDefinition> : ComponentBase
    where TSearchService : ISearchService<TResultType>
    where TGridRenderDefinition : IGridRenderDefinition, new()
{
    [Inject]
    private LinkRouteManager _linkRouteManager { get; set; }
    [Inject]
    private TSearchService _searchService { get; set; }
    [Inject]
    private ILogger<QuickSearch<TSearchService, TResultType, TGridRenderDefinition>> _logger { get; set; }

    /// <summary>
    /// Text shorter than this count does not schedule a search; the default is 3.
    /// </summary>
    [Parameter]
    public int MinimumCharacterCount { get; set; } = 3;
    /// <summary>
    /// Milliseconds the timer waits after a key release before searching; default 1000. A key
    /// pressed within that second replaces the pending search.
    /// </summary>
    [Parameter]
    public int DebounceDelay { get; set; } = 1000;



    // Locals
    private IGridRenderDefinition _gridRenderDefinition = new TGridRenderDefinition();
    
    private string? _searchWord;
    private IEnumerable<TResultType>? _searchResults;
    /// <summary>
    /// One-shot debounce timer, disposed and replaced on every key release that passes the length
    /// check.
    /// </summary>
    private Timer _timer;
    private bool _isLoading;



    /// <summary>
    /// The window opens as soon as results are non-null, even when they are empty, which is how the
    /// "No results found" message becomes visible. Setting results back to null hides the window.
    /// </summary>
    private bool ResultWindowVisible => _searchResults != null;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "search-wrap");
        __builder.AddAttribute(2, "b-uj335komlo");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "search");
        __builder.AddAttribute(5, "b-uj335komlo");
        __builder.OpenElement(6, "input");
        __builder.AddAttribute(7, "type", "text");
        __builder.AddAttribute(8, "placeholder", "Employee Search");
        // The input event updates the bound word before keyup fires, so Search sees the text
        // including the key just released.
        __builder.AddAttribute(9, "onkeyup", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<KeyboardEventArgs>((object) this, new Func<Task>(Search)));
        __builder.AddAttribute(10, "value", BindConverter.FormatValue(_searchWord));
        __builder.AddAttribute(11, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder((object) this, new Action<string>((__value) => _searchWord = __value), _searchWord));
        __builder.SetUpdatesAttributeName("value");
        __builder.AddAttribute(12, "b-uj335komlo");
        __builder.CloseElement();
        if (_isLoading)
        {
            __builder.OpenComponent<global::Jaldalia.Business.Global.RazorComponents.Loader>(13);
            __builder.CloseComponent();
        }
        else
        {
            __builder.AddMarkupContent(14, "<span class=\"material-icons-round search-icon\" b-uj335komlo>search</span>");
        }
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(15, "\r\n\r\n");
        __builder.OpenComponent<global::Jaldalia.Business.Global.RazorComponents.CpWindow>(16);
        __builder.AddComponentParameter(17, "OnCloseClick", (object) Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>((object) this, new Action(CloseResultWindow)));
        __builder.AddComponentParameter(18, "CanMaximize", (object) false);
        __builder.AddComponentParameter(19, "CanMinimize", (object) false);
        __builder.AddComponentParameter(20, "WindowTitle", (object) "Quick Search Results");
        __builder.AddComponentParameter(21, "Height", (object) "60vh");
        __builder.AddComponentParameter(22, "Width", (object) "83vw");
        __builder.AddComponentParameter(23, "Visible", (object) ResultWindowVisible);
        __builder.AddAttribute(24, "ChildContent", (RenderFragment) ((__builder2) =>
        {
            // An empty result collection falls through to the message below.
            if (_searchResults?.Any() == true)
            {
                __builder2.OpenComponent<TelerikGrid<TResultType>>(25);
                __builder2.AddComponentParameter(26, "Data", (object) _searchResults);
                __builder2.AddComponentParameter(27, "Height", (object) "100%");
                __builder2.AddComponentParameter(28, "Width", (object) "100%");
                __builder2.AddComponentParameter(29, "OnRowClick", (object) Microsoft.AspNetCore.Components.EventCallback.Factory.Create<GridRowClickEventArgs>((object) this, new Func<GridRowClickEventArgs, Task>(Navigate)));
                __builder2.AddComponentParameter(30, "OnRowRender", (object) new Action<GridRowRenderEventArgs>(OnRowRender));
                __builder2.AddAttribute(31, "GridColumns", (RenderFragment) ((__builder3) =>
                {
                    // Columns with a Template render that template's output for each row item.
                    // Other columns bind by property name and title only.
                    foreach (var column in _gridRenderDefinition.GetColumns())
                    {
                        if (column.Template != null)
                        {
                            __builder3.OpenComponent<global::Telerik.Blazor.Components.GridColumn>(32);
                            __builder3.AddComponentParameter(33, "Field", (object) column.PropertyName);
                            __builder3.AddComponentParameter(34, "Title", (object) column.Title);
                            __builder3.AddAttribute(35, "Template", (RenderFragment<object>) ((context) => (__builder4) =>
                            {
                                if (context is TResultType item)
                                {
                                    // The template's string is cast to MarkupString, so it is
                                    // inserted as HTML rather than as encoded text.
                                    __builder4.AddContent(36, (MarkupString) column.Template(item));
                                }
                            }));
                            __builder3.CloseComponent();
                        }
                        else
                        {
                            __builder3.OpenComponent<global::Telerik.Blazor.Components.GridColumn>(37);
                            __builder3.AddComponentParameter(38, "Field", (object) column.PropertyName);
                            __builder3.AddComponentParameter(39, "Title", (object) column.Title);
                            __builder3.CloseComponent();
                        }
                    }
                }));
                __builder2.CloseComponent();
                return;
            }
            __builder2.AddMarkupContent(40, "<p b-uj335komlo>No results found</p>");
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Hides the loader and drops old results, then disposes the pending timer so an earlier word
    /// is not searched. Example with defaults: after typing "ab" it stops at the length check.
    /// Typing "abc" schedules a search for "abc" 1000 ms later; another key within that time
    /// disposes that timer and schedules a new one.
    /// </summary>
    private async Task Search()
    {
        _isLoading = false;
        StateHasChanged();
        _searchResults = null;

        if (_timer != null)
            await _timer.DisposeAsync();

        if (_searchWord?.Length < MinimumCharacterCount)
            return;


        // The word is passed as the timer state, so the callback searches the text as it was when
        // scheduled. A period of Timeout.Infinite makes the timer fire only once.
        _timer = new Timer(async (e) => await SearchEndpoint((string)e), _searchWord, DebounceDelay, Timeout.Infinite);
    }

    /// <summary>
    /// Shows the loader and awaits the service for the given word. It then stores the results,
    /// which makes the window visible, and hides the loader.
    /// </summary>
    private async Task SearchEndpoint(string state)
    {
        try
        {
            _isLoading = true;
            StateHasChanged();

            // An exception from the service is logged below, and the loader is then hidden.
            _searchResults = await _searchService.Search(state);
            _isLoading = false;
            StateHasChanged();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Quick search failed.");
            _isLoading = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Only rows whose item implements ILinkRoute navigate. Clearing afterwards hides the window
    /// and empties the input.
    /// </summary>
    private async Task Navigate(GridRowClickEventArgs obj)
    {
        if(obj.Item is ILinkRoute linkRoute)
        {
            await _linkRouteManager.NavigateToAsync(linkRoute);
            ClearSearch();
        }
    }

    /// <summary>
    /// Nulling the results closes the window through ResultWindowVisible, and nulling the word
    /// empties the bound input.
    /// </summary>
    private void ClearSearch()
    {
        _searchResults = null;
        _searchWord = null;
    }
    /// <summary>
    /// Items implementing IDynamicClass supply their own row CSS class; other rows keep the grid's
    /// default.
    /// </summary>
    private void OnRowRender(GridRowRenderEventArgs obj)
    {
        if (obj.Item is IDynamicClass dynamicClass)
        {
            obj.Class = dynamicClass.GetClass();
        }
    }
    
    /// <summary>
    /// Wired to the result window's close button.
    /// </summary>
    private void CloseResultWindow()
    {
        ClearSearch();
        StateHasChanged();
    }
}
