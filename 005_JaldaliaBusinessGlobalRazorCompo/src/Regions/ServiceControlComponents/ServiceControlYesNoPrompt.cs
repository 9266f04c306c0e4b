/*
 * Shows the selected button's description as a yes/no question in a popup and, on Yes, runs the
 * inherited ExecuteServiceControl, with a loader replacing the buttons while Executing is true.
 * The title comes from DisplayName and the body from DisplayDescription, one paragraph per line.
 * RenderAsync only opens the window. The No button, the close button and a successful run all call
 * OnSuccess, which hides the window and clears SelectedButton.
 */
using System.Threading.Tasks;
using Jaldalia.Business.Global.Client;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

public class ServiceControlYesNoPrompt : SvcBtnBase<CreateTaskRequest>
{
    #region Razor Methods

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<CpWindow>(0);
        __builder.AddAttribute(1, "WindowTitle", SelectedButton?.DisplayName);
        __builder.AddAttribute(2, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSuccess));
        __builder.AddAttribute(3, "Width", "500px");
        __builder.AddAttribute(4, "CanMaximize", false);
        __builder.AddAttribute(5, "CanMinimize", false);
        __builder.AddAttribute(6, "Visible", _windowIsVisible);
        __builder.AddAttribute(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, visible => { _windowIsVisible = visible; }));
        __builder.AddAttribute(8, "ChildContent", (RenderFragment)(content =>
        {
            // While Executing is true, only the loader is drawn; the check below keeps the prompt
            // and buttons hidden during the run.
            if (Executing)
            {
                content.OpenComponent<Loader>(9);
                content.CloseComponent();
            }

            if (SelectedButton != null && !Executing)
            {
                content.OpenElement(10, "div");
                content.AddAttribute(11, "class", "request-info-wrap");
                // Splitting on Environment.NewLine makes the separator depend on the platform; a
                // description with two lines gives two paragraphs.
                foreach (var line in SelectedButton?.DisplayDescription.Split(Environment.NewLine))
                {
                    content.OpenElement(12, "p");
                    content.AddAttribute(13, "class", "info-title");
                    content.AddContent(14, line);
                    content.CloseElement();
                }
                content.CloseElement();

                content.OpenElement(15, "div");
                content.AddAttribute(16, "class", "button-wrap");
                content.OpenComponent<FtButton>(17);
                // Yes sends RequestObject as it stands; nothing in this class sets fields on it.
                content.AddAttribute(18, "OnClick", EventCallback.Factory.Create(this, ExecuteServiceControl));
                content.AddAttribute(19, "Label", "Yes");
                content.CloseComponent();
                content.OpenComponent<FtButton>(20);
                content.AddAttribute(21, "OnClick", EventCallback.Factory.Create(this, OnSuccess));
                content.AddAttribute(22, "Label", "No");
                content.AddAttribute(23, "StyleType", FtButton.ButtonType.Secondary);
                content.CloseComponent();
                content.CloseElement();
            }
        }));
        __builder.CloseComponent();
    }

    #endregion



    #region Component Variables

    bool _windowIsVisible { get; set; } = false;

    #endregion

    #region Component Methods


    /// <summary>
    /// Also handles No and the close button, so declining and succeeding leave the component in the
    /// same state.
    /// </summary>
    internal override async Task OnSuccess()
    {
        _windowIsVisible = false;
        SelectedButton = null;
        await Task.CompletedTask;
    }


    /// <summary>
    /// Reads nothing from the button here; the render tree reads SelectedButton directly on each
    /// render.
    /// </summary>
    internal override async Task RenderAsync()
    {
        _windowIsVisible = true;
        StateHasChanged();
    }

    #endregion
}
