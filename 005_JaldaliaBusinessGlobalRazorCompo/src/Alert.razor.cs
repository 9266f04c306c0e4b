/*
 * Renders a fixed alert box: a medium heading that always reads Alert beside an icon, then a
 * coloured indicator next to the message text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

 
    public class Alert : ComponentBase
    {
        [Parameter]
        public string Icon { get; set; }
        
        [Parameter]
        public string Message { get; set; }
        
        [Parameter]
        public string Color { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // Color does double duty: it is appended here as a CSS class and passed below as the
            // Indicator's Color parameter, so one value themes both.
            builder.AddAttribute(1, "class", "alert " + Color);

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "alert-header");
            builder.OpenComponent<Heading>(4);
            builder.AddAttribute(5, "Size", (Heading.HeaderSize?)Heading.HeaderSize.Medium);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(content => content.AddContent(7, "Alert")));
            builder.CloseComponent();
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "icon material-icons-round");
            // The icon is drawn from text in the Material Icons Round font, so Icon is a ligature
            // name such as search, not markup.
            builder.AddContent(10, Icon);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "message");
            builder.OpenComponent<Indicator>(13);
            builder.AddAttribute(14, "Color", Color);
            builder.CloseComponent();
            builder.OpenElement(15, "p");
            // Message is added as text content, so any markup in it is escaped rather than
            // rendered.
            builder.AddContent(16, Message);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
