/*
 * A Blazor component that opens a popup where the user picks whether a supporting document is for
 * the main insured or a beneficiary, then passes the matching ids to an injected uploader.
 * OnParametersSetAsync builds the dropdown choices from the claim set view model and registers
 * OnRenderControl on the selected button so that clicking it opens the window. Choosing an entry
 * fills the three id fields and enables the upload button. Closing the window or finishing an
 * upload clears those fields and disables the button again.
 */
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.Documents;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Zalnodex;

public class UploadSupportingDocumentComponent : ComponentBase
{
    [Parameter] public BusinessRegion Region { get; set; }
    [Parameter] public string RegionKey { get; set; } = default!;

    [Parameter] public RegionServiceControlButton SelectedButton { get; set; } = default!;

    [Inject] private ISupportingDocumentUploader Uploader { get; set; } = default!;
    [Inject] private ClaimSetViewModel ClaimSetViewModel { get; set; } = null!;

    private IEnumerable<SelectModel> Items { get; set; } = new List<SelectModel>();
    private DocumentTypePopup _documentTypeWindow = default!;


    private string SelectedModel { get; set; } = default!;

    /// <summary>
    /// Starts true so the upload button cannot be clicked before a dropdown choice has filled the
    /// id fields.
    /// </summary>
    private bool _isDisabled = true;
    private bool _showWindow;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<CpWindow>(0);
        __builder.AddComponentParameter(1, "WindowTitle", "Upload Support Documents");
        __builder.AddComponentParameter(2, "Width", "30vw");
        __builder.AddComponentParameter(3, "Height", "20vh");
        __builder.AddComponentParameter(4, "CanMinimize", false);
        __builder.AddComponentParameter(5, "OnCloseClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Action)(() => CloseWindow())));
        __builder.AddComponentParameter(6, "Visible", _showWindow);
        // Writes the window's own visibility changes back into _showWindow so the field stays in
        // step with what is on screen.
        __builder.AddComponentParameter(7, "VisibleChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _showWindow = __value, _showWindow)));
        __builder.AddAttribute(8, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.AddMarkupContent(9, "\r\n\r\n    Select who you are uploading this document for:\r\n    \r\n    \r\n    \r\n    \r\n    ");
            __builder2.OpenComponent<TelerikDropDownList<SelectModel, int>>(10);
            __builder2.AddComponentParameter(11, "TextField", "Label");
            __builder2.AddComponentParameter(12, "ValueField", "Value");
            __builder2.AddComponentParameter(13, "Data", Items);
            __builder2.AddComponentParameter(14, "OnChange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>(this, (System.Action<object>)(value => OnValueChanged(value))));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(15, "\r\n\r\n    ");
            __builder2.OpenElement(16, "button");
            __builder2.AddAttribute(17, "class", "btn-primary micro supporting-doc");
            __builder2.AddAttribute(18, "disabled", _isDisabled);
            __builder2.AddAttribute(19, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
            {
                // Sends the ids as they stand at click time. OnDocumentUploadComplete is handed
                // over as the callback, so a finished upload closes the window and resets the
                // fields.
                Uploader?.ShowUploader(_claimSetId, _claimantCarrierProductId, _carrierProductIds, OnDocumentUploadComplete);
            }));
            __builder2.AddMarkupContent(20, "\r\n        Upload Supporting Document\r\n    ");
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// The dropdown reports its new value as an object. A non-int value only disables the button,
    /// and any ids from an earlier choice are left in place.
    /// </summary>
    private void OnValueChanged(object args)
    {
        int value;
        if (args is int newValue)
        {
            value = newValue;
        }
        else
        {
            _isDisabled = true;
            return;
        }

        // -1 is the value given to every insured entry. The claim set id then comes from
        // RegionKey, and the carrier product ids are all distinct ones in ClaimSetProducts, or
        // null when ClaimSet is null.
        if (value == -1) // Main insured
        {
            _claimSetId = RegionKey.ToInt();
            _claimantCarrierProductId = null;
            _carrierProductIds =
                ClaimSetViewModel.ClaimSet?.ClaimSetProducts.Select(s => s.CarrierProductId).Distinct();
        }
        else
        {
            // Any other value is a claimant carrier product id. For example, 42 keeps only the
            // ClaimantCarrierProducts with Id 42 and collects their distinct carrier product ids.
            _claimSetId = null;
            _claimantCarrierProductId = value;
            _carrierProductIds =
                ClaimSetViewModel.ClaimantCarrierProducts?.Where(w => w.Id == value).Select(s => s.CarrierProductId).Distinct();
        }

        _isDisabled = false;
        StateHasChanged();
    }

    protected override async Task OnParametersSetAsync()
    {
        if (SelectedButton != null)
        {
            // Lets the region's button open this window by calling OnRenderControl.
            SelectedButton.OnRenderControl = OnRenderControl;
        }

        if (ClaimSetViewModel is not null)
        {
            var tempItems = new List<SelectModel>();
            // Each insured with a Person adds an entry valued -1. Several insured therefore share
            // the same value and lead to the same claim-set branch.
            foreach (var i in ClaimSetViewModel.Insured)
            {
                if (i.Person is not null)
                {
                    tempItems.Add(new SelectModel { Label = i.Person.FirstName + " " + i.Person.LastName + " (Insured)", Value = -1 });
                }
            }

            // A null summary list is treated as empty, so no beneficiary entries are added.
            foreach (var c in ClaimSetViewModel.ClaimSetClaimantProductSummaries ?? new List<IClaimantDisplay>())
            {
                tempItems.Add(new SelectModel { Label = c.Name + " (Beneficiary)", Value = c.ClaimantCarrierProductId });
            }

            // The whole list is rebuilt and replaced each time parameters are set.
            Items = tempItems;
            StateHasChanged();
        }

        await base.OnParametersSetAsync();
    }

    private async Task OnRenderControl()
    {
        _showWindow = true;
        StateHasChanged();
    }

    /// <summary>
    /// Clears every id and re-disables the button so the next opening starts with no selection.
    /// </summary>
    private void CloseWindow()
    {
        _showWindow = false;
        _claimSetId = null;
        _claimantCarrierProductId = null;
        _carrierProductIds = null;
        _isDisabled = true;
        StateHasChanged();
    }

    private Task OnDocumentUploadComplete(DocumentRecord document)
    {
        CloseWindow();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Exactly one of the first two fields is set after a valid choice, depending on whether the
    /// insured or a beneficiary was picked.
    /// </summary>
    int? _claimSetId;
    int? _claimantCarrierProductId;
    IEnumerable<int>? _carrierProductIds;


    /// <summary>
    /// Label is the text shown in the dropdown. Value is either -1 or a claimant carrier product
    /// id.
    /// </summary>
    private class SelectModel
    {
        public int Value { get; set; }

        public string Label { get; set; } = string.Empty;
    }
}
