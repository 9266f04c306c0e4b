/*
 * Asks the user to confirm a status change in a popup and, on Yes, submits the inherited request
 * through ExecuteServiceControl. RenderAsync copies the target status from the selected button's
 * StatusId data into RequestObject before showing the window, so SelectedButton must be set before
 * it is called. The No button, the window's close button and a successful run all call OnSuccess,
 * which hides the window and clears SelectedButton; after that the body renders nothing.
 */
using System.Threading.Tasks;
using Jaldalia.Business.Global.Client;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

public class ServiceControlStatusChange : SvcBtnBase<ChangeStatusRequest>
{
    #region Razor Methods

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<CpWindow>(0);
        __builder.AddAttribute(1, "WindowTitle", SelectedButton?.DisplayDescription);
        __builder.AddAttribute(2, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSuccess));
        __builder.AddAttribute(3, "Width", "500px");
        __builder.AddAttribute(4, "CanMaximize", false);
        __builder.AddAttribute(5, "CanMinimize", false);
        __builder.AddAttribute(6, "Visible", _windowIsVisible);
        __builder.AddAttribute(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, visible => { _windowIsVisible = visible; }));
        __builder.AddAttribute(8, "ChildContent", (RenderFragment)(content =>
        {
            // Checking SelectedButton keeps the prompt empty once OnSuccess has cleared it.
            if (SelectedButton != null)
            {
                content.OpenElement(9, "div");
                content.AddAttribute(10, "class", "request-info-wrap");
                content.AddMarkupContent(11, "<p class=\"info-title\">Are you sure you would like to change the status?</p>");
                content.OpenElement(12, "div");
                content.AddAttribute(13, "class", "svc-ctl-button-wrap");
                content.OpenComponent<FtButton>(14);
                content.AddAttribute(15, "OnClick", EventCallback.Factory.Create(this, ExecuteServiceControl));
                content.AddAttribute(16, "Label", "Yes");
                content.AddAttribute(17, "ClassName", "medium");
                content.CloseComponent();
                content.OpenComponent<FtButton>(18);
                // No sends nothing; it only hides the window and drops the selection.
                content.AddAttribute(19, "OnClick", EventCallback.Factory.Create(this, OnSuccess));
                content.AddAttribute(20, "Label", "No");
                content.AddAttribute(21, "ClassName", "medium");
                content.AddAttribute(22, "StyleType", FtButton.ButtonType.Secondary);
                content.CloseComponent();
                content.CloseElement();
                content.CloseElement();
            }
        }));
        __builder.CloseComponent();
    }

    #endregion



    #region Component Variables

    /// <summary>
    /// Bound two-way to the window's Visible parameter; only RenderAsync sets it to true, and
    /// OnSuccess or the window itself sets it to false.
    /// </summary>
    bool _windowIsVisible { get; set; } = false;

    #endregion

    #region Component Methods


    internal override async Task OnSuccess()
    {
        _windowIsVisible = false;
        SelectedButton = null;
        await Task.CompletedTask;
    }


    internal override async Task RenderAsync()
    {
        _windowIsVisible = true;
        // Requires SelectedButton to be set and to carry a StatusId entry; the id is stored before
        // StateHasChanged, so the request already holds it when Yes is shown.
        RequestObject.StatusId = SelectedButton!.Data["StatusId"].GetValue<int>();
        StateHasChanged();
    }

    #endregion
}
