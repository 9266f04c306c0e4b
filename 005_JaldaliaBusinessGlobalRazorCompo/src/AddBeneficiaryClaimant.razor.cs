/*
 * Renders an "Add Beneficiary" button that opens a CpWindow holding a form for a first name, last
 * name and email address, and posts the entered request as JSON once validation passes. The render
 * tree is written by hand: BuildRenderTree places the window, BuildForm puts an EditForm inside
 * it, BuildInputs lays out the fields and button, and BuildInput emits each labelled text box with
 * its validation message. Two pieces of state are shared: AddBeneficiary is bound to the inputs
 * and is what gets posted, and _windowIsVisible drives the window's Visible parameter and is set
 * by the click, the window's own callback and the submit handler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.RequestModels.Claimant;
using System.Linq.Expressions;
using System.Net.Http.Json;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class AddBeneficiaryClaimant : ComponentBase
    {
        [Parameter] public string? HashedClaimSetId { get; set; }
        [Inject] IFtNotification NotificationComponent { get; set; }
        [Inject] IHttpClientFactory _clientFactory { get; set; }
        public CpWindow AddBeneficiaryModal { get; set; }
        /// <summary>
        /// Replaced with a fresh instance after a successful post, which empties the inputs on the
        /// next render and gives the EditForm a new Model.
        /// </summary>
        public AddBeneficiaryRequest AddBeneficiary = new AddBeneficiaryRequest();

        /// <summary>
        /// The window's VisibleChanged callback writes this back, so closing the window from its
        /// own controls keeps the flag in step with what is shown.
        /// </summary>
        bool _windowIsVisible;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "add-bene");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "btn-primary");
            // The callback targets this component, so Blazor re-renders it after Show runs.
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Show));
            builder.AddContent(5, "Add Beneficiary");
            builder.CloseElement();
            builder.OpenComponent<CpWindow>(6);
            builder.AddComponentParameter(7, "WindowTitle", "Add Beneficiary");
            builder.AddComponentParameter(8, "Width", "500px");
            builder.AddComponentParameter(9, "CanMinimize", false);
            builder.AddComponentParameter(10, "CanMaximize", false);
            builder.AddComponentParameter(11, "Visible", _windowIsVisible);
            builder.AddComponentParameter(12, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _windowIsVisible = value));
            builder.AddAttribute(13, "ChildContent", (RenderFragment)BuildForm);
            // AddBeneficiaryModal is only assigned once the window has rendered, so it is null
            // before the first render.
            builder.AddComponentReferenceCapture(14, component => AddBeneficiaryModal = (CpWindow)component);
            builder.CloseComponent();
            builder.CloseElement();
        }

        void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(0);
            builder.AddComponentParameter(1, "Model", AddBeneficiary);
            builder.AddComponentParameter(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
            // The EditContext argument is ignored; the inputs read and write AddBeneficiary
            // directly.
            builder.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(context => BuildInputs));
            builder.CloseComponent();
        }

        void BuildInputs(RenderTreeBuilder builder)
        {
            // OnValidSubmit fires only when the data annotations on AddBeneficiaryRequest pass.
            builder.OpenComponent<DataAnnotationsValidator>(0);
            builder.CloseComponent();
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "inputs");
            // Each field gets its own outer sequence number (3, 4, 5), and BuildInput wraps its
            // content in a region, so its inner numbers 0 to 13 can repeat without clashing.
            BuildInput(builder, 3, "fname", "First Name", AddBeneficiary.FirstName, value => AddBeneficiary.FirstName = value, () => AddBeneficiary.FirstName);
            BuildInput(builder, 4, "lname", "Last Name", AddBeneficiary.LastName, value => AddBeneficiary.LastName = value, () => AddBeneficiary.LastName);
            BuildInput(builder, 5, "address", "Email Address", AddBeneficiary.EmailAddress, value => AddBeneficiary.EmailAddress = value, () => AddBeneficiary.EmailAddress);
            builder.CloseElement();
            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "type", "submit");
            builder.AddAttribute(8, "class", "btn-primary");
            builder.AddContent(9, "Submit");
            builder.CloseElement();
        }

        void BuildInput(RenderTreeBuilder builder, int sequence, string id, string label, string value, Action<string> setValue, Expression<Func<string>> field)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "input-wrap text");
            builder.OpenElement(2, "label");
            builder.AddAttribute(3, "for", id);
            builder.AddContent(4, label);
            builder.CloseElement();
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "input-wrap-inner");
            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "type", "text");
            builder.AddAttribute(9, "id", id);
            builder.AddAttribute(10, "value", BindConverter.FormatValue(value));
            // CreateBinder writes the changed text back through setValue, and
            // SetUpdatesAttributeName tells the renderer the browser changes "value" itself, so
            // diffing does not overwrite typed text.
            builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenComponent<ValidationMessage<string>>(12);
            // The expression selects which property's messages appear and must name the same
            // property that setValue writes.
            builder.AddComponentParameter(13, "For", field);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        public Task Show()
        {
            return ShowWindow() ?? Task.CompletedTask;
        }

        public async Task ShowWindow()
        {
            _windowIsVisible = true;
            // Forces a render so the window gets Visible = true even when ShowWindow is called
            // from outside a UI event.
            StateHasChanged();
        }

        async Task HandleValidSubmit()
        {
            var response = await _clientFactory.CreateClient(HttpClientNames.Authorized)
           .PostAsJsonAsync($"/Claimant/Beneficiary", AddBeneficiary);
            // Only the status code decides the outcome; the response body is never read.
            if(response.IsSuccessStatusCode)
            {
                NotificationComponent?.Show("Thank you for your submission.", "success");
                AddBeneficiary= new AddBeneficiaryRequest();
            }
            else
            {
                // The model is kept on failure, so the entered values remain for another attempt.
                NotificationComponent?.Show("There was an error submitting, please try again later.", "error");
            }
            // The window closes on both outcomes; because this handler runs as an EventCallback of
            // the component, the render after it finishes passes Visible = false to the window.
            _windowIsVisible= false;
        }
    }
}
