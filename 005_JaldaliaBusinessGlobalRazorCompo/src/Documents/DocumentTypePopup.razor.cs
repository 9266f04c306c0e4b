/*
 * Shows a fixed-size window where the user picks a document type from the view model's list. Once
 * a type with a positive id is chosen, the window also shows a drag-and-drop uploader. The
 * window's visibility and the selected type live on the shared view model, and changes are written
 * back through the window's VisibleChanged and the select's change binder. The uploader asks the
 * view model for its endpoint. On success the component notifies, resets the view model, stores
 * the returned document and awaits the view model's completion hook; on failure it only shows a
 * notification.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;
using System.IO;
using Jaldalia.Business.Models.BusinessModels;
using FastTrack.Seriate.Database.Primary.Tables;
using FastTrack.Seriate.Database.Primary.Tables.Document;


namespace Jaldalia.Business.Global.RazorComponents.Documents;
public class DocumentTypePopup : ComponentViewModelBase<SupportingDocumentViewModel>
{

    [Inject]
    private IFtNotification NotificationComponent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CpWindow>(0);
        builder.AddAttribute(1, "Height", "275px");
        builder.AddAttribute(2, "Width", "550px");
        builder.AddAttribute(3, "CanMinimize", false);
        builder.AddAttribute(4, "CanMaximize", false);
        builder.AddAttribute(5, "WindowTitle", "Upload Supporting Document");
        builder.AddAttribute(6, "Visible", ViewModel.WindowVisible);
        // Writes the window's own visibility change back, so closing the window from its title bar
        // keeps ViewModel.WindowVisible in step with what is on screen.
        builder.AddAttribute(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { ViewModel.WindowVisible = value; }));
        builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderWindowContent);
        builder.CloseComponent();
    }

    private void RenderWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "document-upload-wrap");
        builder.AddMarkupContent(2, "<p>Please select document type:</p>");

        builder.OpenElement(3, "select");
        builder.AddAttribute(4, "class", "document-type-select");
        builder.AddAttribute(5, "value", BindConverter.FormatValue(ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultId));
        // The binder parses the chosen option's value as an int; picking the option whose id is 7
        // sets the selected id to 7, and the next render shows the uploader.
        builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultId = value; }, ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultId));
        // Tells the renderer that this onchange updates value, so the select keeps showing the
        // bound id when the component re-renders.
        builder.SetUpdatesAttributeName("value");
        // With no list the select renders without options, and the uploader stays hidden unless
        // the selected id is already positive.
        if (ViewModel.InsuranceAgencyDocumentTrackingDefaultList != null)
        {
            foreach (InsuranceAgencyDocumentTrackingDefault documentType in ViewModel.InsuranceAgencyDocumentTrackingDefaultList)
            {
                builder.OpenElement(7, "option");
                // Each option carries its numeric id as the value, which is what the binder above
                // parses back into the selected id.
                builder.AddAttribute(8, "value", documentType.InsuranceAgencyDocumentTrackingDefaultId);
                builder.AddContent(9, documentType.ShortText);
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        // Zero or a negative id means no type has been chosen yet, so the uploader is left out of
        // the tree.
        if (ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultId > 0)
        {
            builder.OpenComponent<CpFileDragAndDrop<UploadDocumentResponse>>(10);
            builder.AddAttribute(11, "EndpointTask", new Func<Task<string>>(ViewModel.GetUploadRoute));
            builder.AddAttribute(12, "OnSuccess", EventCallback.Factory.Create<UploadDocumentResponse>(this, new Func<UploadDocumentResponse, Task>(OnLocalUploadSuccess)));
            builder.AddAttribute(13, "OnError", EventCallback.Factory.Create<string>(this, new Action<string>(OnLocalUploadError)));
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    private async Task OnLocalUploadSuccess(UploadDocumentResponse response)
    {
        NotificationComponent.Show(new NotificationModel
        {
            Text = response.Message,
            ThemeColor = "success"
        });

        ViewModel.CloseAndReset();
        // Set after CloseAndReset and before the completion hook is awaited, so OnUploadComplete
        // runs with the returned ClaimDocument already in place.
        ViewModel.DocumentRecord = response.ClaimDocument;

        await ViewModel.OnUploadComplete();
    }

    private void OnLocalUploadError(string obj)
    {
        NotificationComponent.Show(new NotificationModel
        {
            Text = obj,
            ThemeColor = "error"
        });
    }

    public override void OnViewModelChange()
    {
    }
}
