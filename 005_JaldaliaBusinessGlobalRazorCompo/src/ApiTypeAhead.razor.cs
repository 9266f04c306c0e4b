/*
 * A generic search box that calls a caller-supplied async API when Enter is pressed and hands the
 * returned items to a caller template in a positioned, closable dropdown. The input's onchange
 * binder stores the typed text in _value. KeyUp clears any shown results on every key, and on
 * Enter it runs ValueChanged, which shows a loader, awaits CallApi, reports empty results and
 * resets the text. The private fields are the state shared between rendering and these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Blazored.SessionStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents;

public class ApiTypeAhead<T> : ComponentBase
{
    
    [Parameter]
    public string PlaceHolder { get; set; }

    [Parameter, EditorRequired]
    public RenderFragment<IEnumerable<T>?> ResultDisplay { get; set; }
    
    [Parameter]
    public Action<string> NoResults { get; set; }
    
    [Parameter]
    public string TopOffset { get; set; } = string.Empty;
    
    [Parameter]
    public string LeftOffset { get; set; } = string.Empty;
    
    [Inject] IFtNotification NotificationComponent { get; set; }
    [Parameter, EditorRequired]
    public Func<string, Task<IEnumerable<T>>> CallApi { get; set; }
    
    private IEnumerable<T>? _results;
    
    private bool? IsLoading { get; set; } = false;
    private string _value;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "type-ahead-wrap");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "search-wrap");
        builder.OpenElement(4, "input");
        builder.AddAttribute(5, "placeholder", PlaceHolder);
        builder.AddAttribute(6, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, KeyUp));
        builder.AddAttribute(7, "value", BindConverter.FormatValue(_value));
        builder.AddAttribute(8, "onchange", EventCallback.Factory.CreateBinder(this, value => _value = value, _value));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        if (IsLoading.GetValueOrDefault())
        {
            builder.OpenComponent<Loader>(9);
            builder.AddAttribute(10, "Size", Loader.LoaderSize.Micro);
            builder.CloseComponent();
        }
        else
        {
            builder.AddMarkupContent(11, "<span class=\"material-icons-round search\">search</span>");
        }
        builder.CloseElement();

        if (_results != null && _results.Any())
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "result-wrap");
            builder.AddAttribute(14, "style", "top: " + TopOffset + "px; left: " + LeftOffset + "px;");
            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "class", "material-icons-round close");
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseResults));
            builder.AddContent(18, "close");
            builder.CloseElement();
            builder.AddContent(19, ResultDisplay(_results));
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    private async Task ValueChanged()
    {
        if (CallApi == null)
        {
            return; 
        }
        
        // Because this runs from a UI event, the component re-renders when the await below yields,
        // so the loader appears and the previous results are hidden while the call is pending.
        IsLoading = true;
        _results = null;
        _results = await CallApi(_value);
        
        if (!_results.Any())
        {
            if (NoResults != null)
            {
                NoResults(_value);
            }
            else
            {
                NotificationComponent?.Show(new NotificationModel() { ThemeColor = "info", Text = $"No results found for '{_value}'" });
            }
        }
        
        IsLoading = false;
        // Clearing _value empties the input after each search, so the next search starts from new
        // text.
        _value = null;
        StateHasChanged();
    }

    private Task KeyUp(KeyboardEventArgs e)
    {
        _results = null;

        // Both the main and keypad Enter keys trigger the search; every other key only hides the
        // dropdown.
        return e.Code switch
        {
            "Enter" or "NumpadEnter" => ValueChanged(),
            _ => Task.CompletedTask // Return a completed Task instead of awaiting
        };
    }

    public void CloseResults()
    {
        _results = null;
    }
}
