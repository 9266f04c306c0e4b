/*
 * Shows a 500px popup that lists the selected button's default tracking items as checkboxes, keeps
 * RequestObject.TrackingIds in step with the ticks, and submits through the inherited
 * ExecuteServiceControl. SelectedButton must be set before RenderAsync runs, because RenderAsync
 * rebuilds the id list from each item's IsChecked default and then opens the window. Each checkbox
 * change adds or removes one id through UpdateTrackingItem. Closing the window or a successful run
 * calls OnSuccess, which hides the window and clears SelectedButton, so the item list becomes null
 * and the body renders empty.
 */
using System.Threading.Tasks;
using Jaldalia.Business.Global.Client;
using System.Text.Json;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

public class ServiceControlLetterQueueWithAttachments : SvcBtnBase<CreateTaskRequest>
{
    #region Razor Methods
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The window's own close button calls OnSuccess, so dismissing it also clears
        // SelectedButton; the two-way Visible binding below only updates the flag.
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
            // TrackingItems parses the button data again on every read, so this check and the loop
            // each deserialize it; with no selected button nothing is drawn.
            if (TrackingItems is not null)
            {
                content.OpenElement(9, "div");
                content.AddAttribute(10, "class", "request-info-wrap");
                content.AddMarkupContent(11, "<p class=\"info-title\">A letter will be sent with the following attached:</p>");
                content.OpenElement(12, "ul");
                content.AddAttribute(13, "class", "info-list");
                foreach (var item in TrackingItems)
                {
                    content.OpenElement(14, "li");
                    content.OpenComponent<FtCheckBox>(15);
                    // The tick comes from the id list and not from the item's default, so it
                    // reflects earlier UpdateTrackingItem changes when the component re-renders.
                    content.AddAttribute(16, "Value", RequestObject.TrackingIds.Contains(item.InsuranceAgencyDocumentTrackingDefaultId));
                    content.AddAttribute(17, "Label", item.Label);
                    // A null checkbox value falls back to the item's default IsChecked; for
                    // example, an item that defaults to true is treated as ticked and its id stays
                    // in the list.
                    content.AddAttribute(18, "OnChange", EventCallback.Factory.Create<bool?>(this,
                        (bool? c) => UpdateTrackingItem(c ?? item.IsChecked, item.InsuranceAgencyDocumentTrackingDefaultId)));
                    content.CloseComponent();
                    content.CloseElement();
                }
                content.CloseElement();
                content.OpenComponent<FtButton>(19);
                content.AddAttribute(20, "OnClick", EventCallback.Factory.Create(this, ExecuteServiceControl));
                content.AddAttribute(21, "Label", "Submit");
                content.CloseComponent();
                content.CloseElement();
            }
        }));
        __builder.CloseComponent();
    }
    #endregion


  
    #region Component Variables

    /// <summary>
    /// Recomputed on every access from the DefaultTrackingItems entry of the selected button's
    /// data; null when no button is selected.
    /// </summary>
    DefaultTrackingItem[]? TrackingItems => SelectedButton == null ? null : JsonSerializer.Deserialize<DefaultTrackingItem[]>(SelectedButton.Data["DefaultTrackingItems"]);
    bool _windowIsVisible { get; set; } = false;

    #endregion

    #region Component Methods

    internal override async Task OnSuccess()
    {
        _windowIsVisible = false;
        SelectedButton = null;
        await Task.CompletedTask;
    }

    /// <summary>
    /// Adds the id on a tick only if it is absent and removes it on an untick only if it is
    /// present, so repeating the same state changes nothing; ticking id 7 twice leaves one 7 in the
    /// list.
    /// </summary>
    private void UpdateTrackingItem(bool obj, int trackingId)
    {
        if (obj)
        {
            if (!RequestObject.TrackingIds.Contains(trackingId))
                RequestObject.TrackingIds.Add(trackingId);
        }

        if (!obj)
        {
            if (RequestObject.TrackingIds.Contains(trackingId))
                RequestObject.TrackingIds.Remove(trackingId);
        }
    }

    /// <summary>
    /// Seeds TrackingIds from the default ticks before showing the window. Ids left from an earlier
    /// opening are cleared first.
    /// </summary>
    internal override async Task RenderAsync()
    {
        if (TrackingItems != null)
        {
            RequestObject.TrackingIds.Clear();
            foreach (var existingItem in TrackingItems)
            {
                UpdateTrackingItem(existingItem.IsChecked, existingItem.InsuranceAgencyDocumentTrackingDefaultId);
            }
        }

        // The window opens even when there are no items to parse; the body then stays empty.
        _windowIsVisible = true;
        StateHasChanged();
    }

    #endregion
}
