/*
 * Shows one drop-down for each item described in the selected button's Values data and collects
 * the picks into RequestObject.Values, keyed by each item's DictionaryKey, before submitting
 * through the inherited ExecuteServiceControl. RenderAsync parses the item list and opens the
 * window; if parsing fails, the error is logged and the window still opens. Rendering both reads
 * and writes the same dictionary, and an item with exactly one option is chosen automatically on
 * every render. OnSuccess hides the window, clears SelectedButton and replaces the request object.
 */
using System;
using System.Threading.Tasks;
using Jaldalia.Business.Global.Client;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

public class ServiceControlValueSelector : SvcBtnBase<SelectValueRequest>
{

    #region DI

    /// <summary>
    /// Used only to log a failed parse of the item list in RenderAsync.
    /// </summary>
    [Inject] private ILogger<ServiceControlValueSelector> Logger { get; set; }

    #endregion

    #region Razor Methods

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<CpWindow>(0);
        __builder.AddAttribute(1, "WindowTitle", SelectedButton?.DisplayDescription);
        __builder.AddAttribute(2, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSuccess));
        __builder.AddAttribute(3, "CanMaximize", false);
        __builder.AddAttribute(4, "CanMinimize", false);
        __builder.AddAttribute(5, "Width", "500px");
        __builder.AddAttribute(6, "Visible", _windowIsVisible);
        __builder.AddAttribute(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, visible => { _windowIsVisible = visible; }));
        __builder.AddAttribute(8, "ChildContent", (RenderFragment)(content =>
        {
            // Both checks are needed because the items stay null until RenderAsync parses them.
            if (SelectedButton != null && _selectorItems != null)
            {
                content.OpenElement(9, "div");
                content.AddAttribute(10, "class", "request-info-wrap");
                foreach (var item in _selectorItems)
                {
                    // A single-option item is written into the request during rendering, so it
                    // counts as chosen without a change event; for options {"A":"Alpha"}, "A" is
                    // stored under the item's key.
                    if (item.Values.Count == 1)
                        RequestObject.Values[item.DictionaryKey] = item.Values.First().Key;

                    content.OpenElement(11, "span");
                    content.AddAttribute(12, "class", "info-title");
                    content.AddContent(13, item.Label);
                    content.CloseElement();

                    content.OpenComponent<FtDictionarySelectList<string>>(14);
                    content.AddAttribute(15, "Data", item.Values);
                    // A missing key gives null, so the list shows no choice until the user picks
                    // one.
                    content.AddAttribute(16, "Value", RequestObject.Values.ContainsKey(item.DictionaryKey) ? RequestObject.Values[item.DictionaryKey] : null);
                    // Each pick overwrites the entry for this item's key, so there is at most one
                    // entry per item.
                    content.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<string>(this, (string v) => { RequestObject.Values[item.DictionaryKey] = v; }));
                    content.CloseComponent();

                    content.OpenComponent<Spacer>(18);
                    content.AddAttribute(19, "Size", Spacer.SpacerSize.Small);
                    content.CloseComponent();
                }

                content.OpenComponent<FtButton>(20);
                content.AddAttribute(21, "OnClick", EventCallback.Factory.Create(this, ExecuteServiceControl));
                content.AddAttribute(22, "Label", "Submit");
                content.CloseComponent();

                content.CloseElement();
            }
        }));
        __builder.CloseComponent();
    }

    #endregion

    #region Component Variables
    bool _windowIsVisible { get; set; } = false;
    /// <summary>
    /// Null until the first successful parse; a failed parse leaves whatever list was there before.
    /// </summary>
    private List<ServiceControlValueSelectorItem>? _selectorItems;

    #endregion

    #region Component Methods

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // Values starts as an empty dictionary, so the render tree's ContainsKey checks and
        // indexer writes have a dictionary to work on from the first render.
        RequestObject.Values = new Dictionary<string, string>();
    }

    internal override async Task OnSuccess()
    {
        _windowIsVisible = false;
        SelectedButton = null;
        // Starts a fresh request so picks from one button do not leak into the next, while the one
        // sent keeps its picks for OnAfterExecute.
        RequestObject = new SelectValueRequest();
        await Task.CompletedTask;
    }

    internal override async Task RenderAsync()
    {
        _windowIsVisible = true;

        try
        {
            // The null-forgiving operator means SelectedButton must already be set when this runs.
            _selectorItems = JsonSerializer.Deserialize<List<ServiceControlValueSelectorItem>>(SelectedButton!.Data["Values"]);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "ServiceControlValueSelector.razor : Render");
        }

        StateHasChanged();
    }

    /// <summary>
    /// Shape of one entry in the Values data: a caption, the key it fills in RequestObject.Values,
    /// and its options as a string dictionary whose keys are the stored values.
    /// </summary>
    public class ServiceControlValueSelectorItem
    {
        public string Label { get; set; }
        public string DictionaryKey { get; set; }
        public Dictionary<string, string> Values { get; set; }
    }
    #endregion
}
