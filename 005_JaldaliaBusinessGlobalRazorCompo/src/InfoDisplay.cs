/*
 * Renders each entry of the CardInfo dictionary as a field showing the key, a colon and then the
 * value, and renders nothing when CardInfo is null. Values whose text parses as a date are shown
 * as short dates, and all others are shown through ToString.
 */
using System;
using System.Collections.Generic;
using Jaldalia.Business.Global.Client.ViewModels;
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

public partial class InfoDisplay : ComponentBase
{
    [Inject]
    private IMessageContainer _messageContainer { get; set; }

    [Parameter] public Dictionary<string, object> CardInfo { get; set; }

    [Inject]
    private IHttpClientFactory _clientFactory { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (CardInfo is not null)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "about-card");
            __builder.AddAttribute(2, "b-kllpqkastr");
            // Fields appear in the dictionary's enumeration order. Every iteration reuses the same
            // sequence numbers, which is allowed inside loops.
            foreach (var pair in CardInfo)
            {
                __builder.OpenElement(3, "div");
                __builder.AddAttribute(4, "class", "field");
                __builder.AddAttribute(5, "b-kllpqkastr");
                __builder.OpenElement(6, "p");
                __builder.AddAttribute(7, "b-kllpqkastr");
                __builder.AddContent(8, pair.Key);
                __builder.AddContent(9, ":");
                __builder.CloseElement();
                // DateTime.TryParse uses the current culture, so any value whose text reads as a
                // date under that culture is reformatted without its time, whatever its type. A
                // null value fails the parse and renders an empty paragraph.
                if (DateTime.TryParse(pair.Value?.ToString(), out var dtValue))
                {
                    __builder.OpenElement(10, "p");
                    __builder.AddAttribute(11, "b-kllpqkastr");
                    __builder.AddContent(12, dtValue.ToShortDateString());
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(13, "p");
                    __builder.AddAttribute(14, "b-kllpqkastr");
                    __builder.AddContent(15, pair.Value?.ToString());
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
    }
}
