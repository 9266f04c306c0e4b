/*
 * Loads a list of tab records as JSON from the EndPoint address and shows them in a Telerik panel
 * bar. OnInitializedAsync fetches the records with the unauthorized named client and gives each
 * record that lacks an Id a fresh one. It then flattens every record into a header item plus one
 * child item holding its content. The flat list is kept in _panelBarData, which the render tree
 * passes as the panel bar's Data, and the header template writes each item's Text as raw markup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Models.ComponentModels.Claimant;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;


namespace Jaldalia.Business.Global.RazorComponents;

public partial class FtPanelBar : ComponentBase
{
    [Parameter]
    public string EndPoint { get; set; }

    [Inject]
    private IHttpClientFactory _clientFactory { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // A null JSON body becomes an empty list, so the later ForEach and SelectMany run over
        // nothing and the panel bar shows no items.
        List<TabComponent> panelBarItems =
            await _clientFactory
                .CreateClient(HttpClientNames.Unauthorized)
                .GetFromJsonAsync<List<TabComponent>>(EndPoint) ?? new List<TabComponent>();

        // Ids must exist before flattening, because each child's Id and ParentId are built from
        // its header's Id; the "N" format gives 32 hex digits with no hyphens.
        panelBarItems.ForEach(f => f.Id ??= Guid.NewGuid().ToString("N"));

        // Example: a record with Id "a1", Title null, Label "Notes" and Content "Body" yields
        // header {Id "a1", Text "Notes", HasChildren true} and child {Id "a1_child", Text "Body",
        // ParentId "a1", HasChildren false}.
        _panelBarData = panelBarItems
            .SelectMany(s =>
                new[]
                {
                    new PanelBarItem()
                    {
                        Id = s.Id,
                        Text = s.Title ?? s.Label,
                        HasChildren = true
                    },
                    new PanelBarItem()
                    {
                        Id = $"{s.Id}_child",
                        Text = s.Content,
                        ParentId = s.Id,
                        HasChildren = false
                    }
                })
            .ToList();
    }

    /// <summary>
    /// Null until the fetch completes, and a render can happen while the awaited request is still
    /// pending.
    /// </summary>
    List<PanelBarItem> _panelBarData;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "ft-panel-bar");
        __builder.AddAttribute(2, "b-rkxp4jizrc");
        __builder.OpenComponent<Telerik.Blazor.Components.TelerikPanelBar>(3);
        __builder.AddComponentParameter(4, "Data", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<object>>(_panelBarData));
        __builder.AddComponentParameter(5, "ExpandMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Telerik.Blazor.Components.PanelBarExpandMode>((Telerik.Blazor.Components.PanelBarExpandMode)0));
        __builder.AddAttribute(6, "PanelBarBindings", (MulticastDelegate)new RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            __builder2.OpenComponent<Telerik.Blazor.Components.PanelBarBinding>(7);
            __builder2.AddComponentParameter(8, "ItemsField", (object)"Items");
            __builder2.AddAttribute(9, "HeaderTemplate", (MulticastDelegate)new RenderFragment<object>((object context) => {
                return new RenderFragment((__builder3) => {
                        // The template receives the item typed as object, so it is cast back; a
                        // null Text renders as an empty string.
                        var item = context as PanelBarItem;

                        __builder3.OpenElement(10, "span");
                        __builder3.AddAttribute(11, "class", "k-panelbar-item-text k-link  k-selected");
                        __builder3.AddAttribute(12, "b-rkxp4jizrc");
                        __builder3.AddContent(13, (MarkupString)(item.Text ?? ""));
                        __builder3.CloseElement();
                    });
                }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    /// <summary>
    /// Flat item shape: a child is linked to its header only through ParentId.
    /// </summary>
    public class PanelBarItem
    {
        public string Id { get; set; }

        public string Text { get; set; }

        public string ParentId { get; set; }

        public bool HasChildren { get; set; }

        public bool Disabled { get; set; }
    }
}
