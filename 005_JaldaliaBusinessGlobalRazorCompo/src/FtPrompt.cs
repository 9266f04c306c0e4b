/*
 * Renders a centered modal Telerik window driven by an FtPromptViewModel. The title, message,
 * button labels, shortcut classes and visibility are read from ViewModel, and every user action is
 * written back to it. The window shows the message, then three filter dropdowns when the view
 * model carries prompt details with filtering turned on, then two buttons. The title-bar Close
 * action calls CloseWindow, and the two buttons call InternalButton1Clicked and
 * InternalButton2Clicked, so the view model decides what each choice does. The OnViewModelChange
 * override adds no reaction of its own.
 */
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Telerik.Blazor;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;


namespace Jaldalia.Business.Global.RazorComponents;

public partial class FtPrompt : ComponentViewModelBase<FtPromptViewModel>
{
    /// <summary>
    /// Each builder call takes a sequence number that is fixed for its position in the tree, so the
    /// renderer can match frames between renders. Keep them unique and unchanged when editing, and
    /// never compute them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Telerik.Blazor.Components.TelerikWindow>(0);
        __builder.AddComponentParameter(1, "Class", (object)"ft-telerik-window-custom");
        __builder.AddComponentParameter(2, "Width", (object)"auto");
        __builder.AddComponentParameter(3, "Height", (object)"auto");
        // Centered and Modal are constant true, so the prompt is always shown modal and centered
        // while it is visible.
        __builder.AddComponentParameter(4, "Centered", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
        __builder.AddComponentParameter(5, "Modal", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
        // Visible and VisibleChanged form a two-way binding. When the window changes its own
        // visibility, the callback stores the new value in ViewModel.WindowVisible, which keeps
        // the view model and the window in step.
        __builder.AddComponentParameter(6, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ViewModel.WindowVisible));
        __builder.AddComponentParameter(7, "VisibleChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<bool>((object)this, __value => ViewModel.WindowVisible = __value, ViewModel.WindowVisible))));
        // The title fragment adds PromptTitle as text content, so any markup in it is encoded
        // rather than interpreted.
        __builder.AddAttribute(8, "WindowTitle", (MulticastDelegate)new RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            __builder2.OpenElement(9, "strong");
            __builder2.AddAttribute(10, "b-ynmrmhq1em");
            __builder2.AddContent(11, ViewModel.PromptTitle);
            __builder2.CloseElement();
        }));
        // A single Close action sits in the title bar. Its click runs CloseWindow, which is
        // wrapped as a plain Action and so receives no mouse event arguments.
        __builder.AddAttribute(12, "WindowActions", (MulticastDelegate)new RenderFragment(__builder2 => {
            __builder2.OpenComponent<Telerik.Blazor.Components.WindowAction>(13);
            __builder2.AddComponentParameter(14, "Name", (object)"Close");
            __builder2.AddComponentParameter(15, "OnClick", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>((object)this, new Action(ViewModel.CloseWindow))));
            __builder2.CloseComponent();
        }));
        // The content fragment holds the message span, the optional filter block and then the
        // button row, all inside one wrapper div.
        __builder.AddAttribute(16, "WindowContent", (RenderFragment)((__builder2) => {
            __builder2.OpenElement(17, "div");
            __builder2.AddAttribute(18, "class", "prompt-content-wrap");
            __builder2.AddAttribute(19, "b-ynmrmhq1em");
            __builder2.OpenElement(20, "span");
            __builder2.AddAttribute(21, "b-ynmrmhq1em");
            __builder2.AddContent(22, ViewModel.Message);
            __builder2.CloseElement();
            // PromptDetails is read once into pd for the check. When it is null or HasFiltering is
            // false, the whole filter block is skipped and sequence numbers 23 to 48 produce no
            // output.
            var pd = ViewModel.PromptDetails;
            if (pd is not null && pd.HasFiltering)
            {
                __builder2.OpenElement(23, "div");
                __builder2.AddAttribute(24, "class", "prompt-filter-wrap");
                __builder2.AddAttribute(25, "b-ynmrmhq1em");
                // Each of the three dropdowns binds one pair: DropdownFilter1 supplies the
                // key-to-text options and Filter1 holds the selected key. The second and third
                // dropdowns repeat this with their 2 and 3 members.
                __builder2.OpenComponent<FtDictionarySelectList<object>>(26);
                __builder2.AddComponentParameter(27, "Width", (object)"100%");
                __builder2.AddComponentParameter(28, "Filterable", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                // All three dropdowns use the same fixed filter operator value and are always
                // filterable at full width.
                __builder2.AddComponentParameter(29, "FilterOperator", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<StringFilterOperator>((StringFilterOperator)2));
                __builder2.AddComponentParameter(30, "Data", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.Dictionary<object, string>>(ViewModel.PromptDetails.DropdownFilter1));
                __builder2.AddComponentParameter(31, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(ViewModel.PromptDetails.Filter1));
                // The inferred callback assigns the chosen key straight into
                // PromptDetails.Filter1, so the view model holds the selection as soon as the user
                // picks it, before any button is pressed.
                __builder2.AddComponentParameter(32, "ValueChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<object>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<object>((object)this, __value => ViewModel.PromptDetails.Filter1 = __value, ViewModel.PromptDetails.Filter1))));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(33, "\r\n                    ");
                __builder2.OpenComponent<FtDictionarySelectList<object>>(34);
                __builder2.AddComponentParameter(35, "Width", (object)"100%");
                __builder2.AddComponentParameter(36, "Filterable", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder2.AddComponentParameter(37, "FilterOperator", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<StringFilterOperator>((StringFilterOperator)2));
                __builder2.AddComponentParameter(38, "Data", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.Dictionary<object, string>>(ViewModel.PromptDetails.DropdownFilter2));
                __builder2.AddComponentParameter(39, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(ViewModel.PromptDetails.Filter2));
                __builder2.AddComponentParameter(40, "ValueChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<object>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<object>((object)this, __value => ViewModel.PromptDetails.Filter2 = __value, ViewModel.PromptDetails.Filter2))));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(41, "\r\n                    ");
                __builder2.OpenComponent<FtDictionarySelectList<object>>(42);
                __builder2.AddComponentParameter(43, "Width", (object)"100%");
                __builder2.AddComponentParameter(44, "Filterable", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder2.AddComponentParameter(45, "FilterOperator", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<StringFilterOperator>((StringFilterOperator)2));
                __builder2.AddComponentParameter(46, "Data", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.Dictionary<object, string>>(ViewModel.PromptDetails.DropdownFilter3));
                __builder2.AddComponentParameter(47, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(ViewModel.PromptDetails.Filter3));
                __builder2.AddComponentParameter(48, "ValueChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<object>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<object>((object)this, __value => ViewModel.PromptDetails.Filter3 = __value, ViewModel.PromptDetails.Filter3))));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            // The button row is rendered whether or not the filter block appears.
            __builder2.OpenElement(49, "div");
            __builder2.AddAttribute(50, "class", "prompt-button-wrap");
            __builder2.AddAttribute(51, "b-ynmrmhq1em");
            // Button 1 is styled Primary and button 2 Secondary. Each gets a class from the view
            // model that is named for a keyboard shortcut, and each shows a label taken from the
            // view model.
            __builder2.OpenComponent<FtButton>(52);
            __builder2.AddComponentParameter(53, "ClassName", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.Button1KeyboardShortcutClass));
            // Because the handler is created with this as the receiver, the component re-renders
            // after the returned task finishes, so changes the handler makes, such as to
            // WindowVisible, show up.
            __builder2.AddComponentParameter(54, "OnClick", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new Func<Task>(ViewModel.InternalButton1Clicked))));
            __builder2.AddComponentParameter(55, "Label", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.Button1Label));
            __builder2.AddComponentParameter(56, "StyleType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<FtButton.ButtonType>(FtButton.ButtonType.Primary));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(57, "\r\n                ");
            __builder2.OpenComponent<FtButton>(58);
            __builder2.AddComponentParameter(59, "ClassName", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.Button2KeyboardShortcutClass));
            __builder2.AddComponentParameter(60, "OnClick", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new Func<Task>(ViewModel.InternalButton2Clicked))));
            __builder2.AddComponentParameter(61, "Label", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.Button2Label));
            __builder2.AddComponentParameter(62, "StyleType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<FtButton.ButtonType>(FtButton.ButtonType.Secondary));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Empty override: nothing extra happens here when the view model reports a change.
    /// </summary>
    public override void OnViewModelChange()
    {

    }
}
