/*
 * Two components build the same profile window: a CpWindow holding a left-side Telerik tab strip
 * with Profile, Notification History and Preferences tabs. A parent opens UserProfile through its
 * public OpenWindow, which shows the window and dispatches a GetProfile Fluxor action.
 * UserProfileComponent renders its own menu button that opens the window, initializes
 * IProfileViewModel during initialization, and appends a style for that button. In both
 * components, a private flag holds visibility and is kept in sync with the window through Visible
 * and VisibleChanged.
 */
using Jaldalia.Business.Global.Client.Store.Profiles;
using Jaldalia.Business.Global.Client.ViewModels.Profile;
using Fluxor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace Jaldalia.Business.Global.RazorComponents.Profile;
public class UserProfile:ComponentBase
{
    private const string ScopeId = "b-id7mamfm6b";
    private const string TabSeparator = "\r\n            ";

    [Inject]
    private IDispatcher Dispatcher { get; set; }
    
    /// <summary>
    /// The flag is set true by OpenWindow and set false through VisibleChanged when the window
    /// closes itself.
    /// </summary>
    private bool _windowIsVisible;
    

    /// <summary>
    /// This is called from outside the component's own event handlers, so Blazor will not re-render
    /// on its own; StateHasChanged queues the render that shows the window. GetProfile is
    /// dispatched after that, so the profile data loads while the window opens.
    /// </summary>
    public void OpenWindow()
    {
        _windowIsVisible = true;
        StateHasChanged();
        Dispatcher.Dispatch(new GetProfile());
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CpWindow>(0);
        builder.AddComponentParameter(1, "Height", "675px");
        builder.AddComponentParameter(2, "Width", "1100px");
        builder.AddComponentParameter(3, "WindowTitle", "Profile");
        builder.AddComponentParameter(4, "CanMinimize", false);
        builder.AddComponentParameter(5, "CanMaximize", false);
        builder.AddComponentParameter(6, "IsModal", false);
        builder.AddComponentParameter(7, "Visible", _windowIsVisible);
        // The receiver is this component, so after the window reports a change, this component
        // re-renders and passes the updated flag back as Visible.
        builder.AddComponentParameter(8, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _windowIsVisible = value; }));
        builder.AddAttribute(9, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(10, "div");
            content.AddAttribute(11, "class", "settings-wrap");
            content.AddAttribute(12, ScopeId);
            content.OpenComponent<TelerikTabStrip>(13);
            content.AddComponentParameter(14, "Width", "100%");
            content.AddComponentParameter(15, "Class", "menu");
            content.AddComponentParameter(16, "TabPosition", TabPosition.Left);
            content.AddAttribute(17, "ChildContent", (RenderFragment)(tabs =>
            {
                // Each tab uses four sequences in AddTab, and its content starts four numbers
                // later. For example, the Profile tab uses 18 to 21, its content uses 22, and the
                // separator uses 23.
                AddTab(tabs, 18, "Profile", tab =>
                {
                    tab.OpenComponent<EditProfile>(22);
                    tab.CloseComponent();
                });
                tabs.AddMarkupContent(23, TabSeparator);
                AddTab(tabs, 24, "Notification History", tab =>
                {
                    tab.OpenComponent<ReadMessagesList>(28);
                    tab.CloseComponent();
                });
                tabs.AddMarkupContent(29, TabSeparator);
                AddTab(tabs, 30, "Preferences", tab =>
                {
                    tab.OpenComponent<EditPreferences>(34);
                    tab.CloseComponent();
                });
            }));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Uses sequence through sequence + 3. Callers number the tab's content from sequence + 4, so
    /// the numbers never overlap.
    /// </summary>
    private static void AddTab(RenderTreeBuilder builder, int sequence, string title, RenderFragment tabContent)
    {
        builder.OpenComponent<TabStripTab>(sequence);
        builder.AddComponentParameter(sequence + 1, "Class", "profile-tabstrip-item");
        builder.AddComponentParameter(sequence + 2, "Title", title);
        builder.AddAttribute(sequence + 3, "ChildContent", tabContent);
        builder.CloseComponent();
    }
}

/// <summary>
/// Like UserProfile, but it carries its own open button and loads its data through an injected view
/// model instead of dispatching an action.
/// </summary>
public class UserProfileComponent : ComponentBase
{
    private const string ScopeId = "b-djiknvyt84";
    private const string TabSeparator = "\r\n            ";
    /// <summary>
    /// Inserted as raw markup, so the scope attribute inside the string applies as written.
    /// </summary>
    private const string MenuItemStyle = "<style b-djiknvyt84>\r\n    .menuItem {\r\n        width: 178px;\r\n        padding: 2px;\r\n        justify-content: left;\r\n        margin-top: 7px;\r\n        margin-left: 11px;\r\n    }\r\n</style>";

    [Inject]
    private IProfileViewModel VM { get; set; }
    
    private bool _windowIsVisible { get; set; }

    /// <summary>
    /// Both properties are empty while VM.IsUpdating is false; otherwise they return "active" and
    /// "spin".
    /// </summary>
    private string ShowClass => !VM.IsUpdating ? string.Empty : "active";
    private string SpinClass => !VM.IsUpdating ? string.Empty : "spin";

    protected override async Task OnInitializedAsync()
    {
        // The view model is initialized before base initialization runs. Blazor may render once
        // while this await is pending.
        await VM.InitAsync();
        await base.OnInitializedAsync();
    }
    /// <summary>
    /// Runs from the button's click callback. Unlike UserProfile.OpenWindow, it dispatches no
    /// action.
    /// </summary>
    private void OpenWindow()
    {
        _windowIsVisible = true;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikButton>(0);
        builder.AddComponentParameter(1, "Class", "menuItem");
        builder.AddComponentParameter(2, "Icon", (FontIcon)488);
        // Clicking the button opens the window, with the button acting as its trigger.
        builder.AddComponentParameter(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenWindow));
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(label => label.AddContent(5, "Profile")));
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n\r\n");

        builder.OpenComponent<CpWindow>(7);
        builder.AddComponentParameter(8, "Height", "600px");
        builder.AddComponentParameter(9, "Width", "1100px");
        builder.AddComponentParameter(10, "WindowTitle", "Profile");
        builder.AddComponentParameter(11, "CanMinimize", false);
        builder.AddComponentParameter(12, "CanMaximize", false);
        builder.AddComponentParameter(13, "IsModal", false);
        builder.AddComponentParameter(14, "Visible", _windowIsVisible);
        // Closing the window sets the flag back to false, so the next click opens it again.
        builder.AddComponentParameter(15, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _windowIsVisible = value; }));
        builder.AddAttribute(16, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(17, "div");
            content.AddAttribute(18, "class", "settings-wrap");
            content.AddAttribute(19, ScopeId);
            content.OpenComponent<TelerikTabStrip>(20);
            content.AddComponentParameter(21, "Width", "100%");
            content.AddComponentParameter(22, "Class", "menu");
            content.AddComponentParameter(23, "TabPosition", TabPosition.Left);
            content.AddAttribute(24, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTab(tabs, 25, "Profile", tab =>
                {
                    // Rendered as child components; they render their own markup.
                    tab.OpenComponent<EditProfile>(29);
                    tab.CloseComponent();
                });
                // The same step-of-six layout as in UserProfile, offset by 7: the tabs start at
                // 25, 32 and 38.
                tabs.AddMarkupContent(31, TabSeparator);
                AddTab(tabs, 32, "Notification History", tab =>
                {
                    tab.OpenComponent<ReadMessagesList>(36);
                    tab.CloseComponent();
                });
                tabs.AddMarkupContent(37, TabSeparator);
                AddTab(tabs, 38, "Preferences", tab =>
                {
                    tab.OpenComponent<EditPreferences>(42);
                    tab.CloseComponent();
                });
            }));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.CloseComponent();

        // Sequences 44 and 45 come after the highest number used inside the tab strip (42),
        // keeping every sequence in this method unique.
        builder.AddMarkupContent(44, "\r\n\r\n\r\n");
        builder.AddMarkupContent(45, MenuItemStyle);
    }

    private static void AddTab(RenderTreeBuilder builder, int sequence, string title, RenderFragment tabContent)
    {
        builder.OpenComponent<TabStripTab>(sequence);
        builder.AddComponentParameter(sequence + 1, "Class", "profile-tabstrip-item");
        builder.AddComponentParameter(sequence + 2, "Title", title);
        builder.AddAttribute(sequence + 3, "ChildContent", tabContent);
        builder.CloseComponent();
    }
}
