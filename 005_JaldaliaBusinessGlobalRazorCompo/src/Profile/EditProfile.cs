/*
 * Renders a Blazor form for viewing and editing an account profile, with its render tree written
 * in code instead of Razor markup. The profile lives in a Fluxor ProfileState. On initialization
 * the component subscribes to that state and dispatches GetProfile. Each state change rebuilds the
 * EditContext the form binds to, so the form does not render until the state has changed once.
 * Input callbacks write straight into the profile object held by that state. Submitting runs
 * ValidateData, which either shows the distinct validation errors as notifications or runs the
 * update effect; a separate button leaves for the authority's change-password page.
 */
using System.Linq.Expressions;
using System.Net.Http;
using Fluxor;
using Fluxor.Blazor.Web.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Jaldalia.Business.Global.Client.Store.Profiles;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Account;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Profile;

public class EditProfile : FluxorComponent
{
    #region Private Members

    /// <summary>
    /// Added with no value to every element this component emits, so the selectors of the
    /// component's scoped stylesheet match; it must change together with that stylesheet.
    /// </summary>
    private const string CssScope = "b-3w9x72efy4";

    /// <summary>
    /// Null until the profile state first changes; BuildRenderTree skips the whole form while it is
    /// null.
    /// </summary>
    private EditContext? _updateProfileEditContext = default!;
    private ValidationMessageStore? _validationMessageStore;
    /// <summary>
    /// Three-state flag: only an explicit false shows the phone message, and null, its starting
    /// value, shows nothing.
    /// </summary>
    private bool? _onePhoneProvided;

    #endregion

    #region Public Members
    
    /// <summary>
    /// Both give an empty string when not updating, so the icon's class list ends in two spaces,
    /// which browsers ignore. While updating it reads "material-icons-round update-icon active
    /// spin".
    /// </summary>
    private string ShowClass => ProfileState.Value.IsUpdating ? "active" : string.Empty;
    private string SpinClass => ProfileState.Value.IsUpdating ? "spin" : string.Empty;
    /// <summary>
    /// Returns the profile object held in the store state itself. Because its properties are
    /// assigned through this getter, it is a reference type, so the input callbacks change the
    /// state's object in place without dispatching any action.
    /// </summary>
    public Jaldalia.Business.Models.BusinessModels.Account.Profile ProfileSubmission { get => ProfileState.Value.Profile; }
    #endregion	
    
    #region Protected Members


    #region Initialization and Disposal

    /// <summary>
    /// Called during component initialization.
    /// </summary>
    protected override void OnInitialized()
    {
        // The handler is attached before the fetch is dispatched, so the GetProfile reducer's
        // state change gives the form its first EditContext before the first render.
        ProfileState.StateChanged += OnProfileStateChanged;
        Dispatcher.Dispatch(new GetProfile());
        
        base.OnInitialized();
    }

    /// <summary>
    /// Runs on every change of the profile state, whatever the cause. It replaces the edit context
    /// and message store with new ones over the current profile, so earlier validation messages and
    /// modified-field flags are dropped.
    /// </summary>
    private void OnProfileStateChanged(object sender, EventArgs args)
    {
        _updateProfileEditContext = new EditContext(ProfileState.Value.Profile);
        _validationMessageStore = new ValidationMessageStore(_updateProfileEditContext);
    }

    /// <summary>
    /// Removes the handler from the shared profile state, so a page left behind is not kept or
    /// called.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        ProfileState.StateChanged -= OnProfileStateChanged;
        base.Dispose(disposing);
    }

  
    #endregion

    #region Rendering

    /// <summary>
    /// Renders the profile form and the change password link.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Until the state first changes there is no edit context, so only the change-password link
        // renders.
        if (_updateProfileEditContext != null)
        {
            builder.OpenComponent<EditForm>(0);
            builder.AddComponentParameter(1, nameof(EditForm.EditContext), _updateProfileEditContext);
            // Submission goes through OnSubmit and ValidateData rather than OnValidSubmit, so an
            // address error can be discarded for disabled profiles before deciding whether to
            // update.
            builder.AddComponentParameter(2, nameof(EditForm.OnSubmit), EventCallback.Factory.Create<EditContext>(this, ValidateData));
            // The EditContext argument is ignored; the form content reads ProfileSubmission
            // directly.
            builder.AddComponentParameter(3, nameof(EditForm.ChildContent), (RenderFragment<EditContext>)(context => BuildFormContent));
            builder.CloseComponent();
        }

        // Rendered whether or not the form is, so the link is available while the profile loads.
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "change-pw");
        builder.AddAttribute(6, CssScope);
        builder.OpenElement(7, "button");
        builder.AddAttribute(8, "type", "button");
        builder.AddAttribute(9, CssScope);
        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", "material-icons-round");
        builder.AddAttribute(12, CssScope);
        builder.AddContent(13, "lock");
        builder.CloseElement();
        builder.AddContent(14, " ");
        builder.OpenElement(15, "span");
        builder.AddAttribute(16, "class", "pw");
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ChangePassword));
        builder.AddAttribute(18, CssScope);
        builder.AddContent(19, "Change Password");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    #endregion

    #endregion
    
    #region Private Members

    private void BuildFormContent(RenderTreeBuilder builder)
    {
        // Read once per render. It switches the name fields to plain text and the address to a
        // display component. The email field is passed false below, so it stays editable either
        // way.
        var isDisabled = ProfileState.Value.Profile.IsDisabled;

        // Checks the profile's data annotations on submit and on field edits, and feeds the
        // ValidationMessage components.
        builder.OpenComponent<DataAnnotationsValidator>(0);
        builder.CloseComponent();

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "profile");
        builder.AddAttribute(3, CssScope);
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "profile-first");
        builder.AddAttribute(6, CssScope);

        // Each text field gets its own region at the passed sequence, so the helper's fixed inner
        // numbers repeat across fields without colliding.
        AddTextField(builder, 7, "fname", "First Name", isDisabled,
            ProfileSubmission.FirstName, value => ProfileSubmission.FirstName = value, () => ProfileSubmission.FirstName);
        AddTextField(builder, 8, "minitial", "Middle Name", isDisabled,
            ProfileSubmission.MiddleInitial, value => ProfileSubmission.MiddleInitial = value, () => ProfileSubmission.MiddleInitial);
        AddTextField(builder, 9, "lname", "Last Name", isDisabled,
            ProfileSubmission.LastName, value => ProfileSubmission.LastName = value, () => ProfileSubmission.LastName);

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "input-wrap text");
        builder.AddAttribute(12, CssScope);
        AddLabel(builder, 13, "addrone", "Address");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "autocomplete-wrap");
        builder.AddAttribute(16, CssScope);
        // Disabled profiles show the address read-only and get no address validation message here;
        // ValidateData also discards the address error for them.
        if (isDisabled)
        {
            builder.OpenComponent<FtAddressDisplay>(17);
            builder.AddComponentParameter(18, "Address", (IAddress)AccountAddress);
            builder.CloseComponent();
        }
        else
        {
            // The autocomplete receives a fresh copy of the address. Its choice comes back only
            // through OnAddressChanged, which writes it into the profile.
            builder.OpenComponent<AddressAutoComplete<AccountAddress>>(19);
            builder.AddComponentParameter(20, "Required", true);
            builder.AddComponentParameter(21, "Address", AccountAddress);
            builder.AddComponentParameter(22, "AddressChanged", EventCallback.Factory.Create<AccountAddress>(this, OnAddressChanged));
            builder.CloseComponent();
            // Uses sequences 23 and 24, which is why the next element starts at 25; the mobile
            // message likewise takes 36 and 37 before 38.
            AddValidationMessage(builder, 23, () => ProfileSubmission.IsAddressValid);
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "input-wrap text");
        builder.AddAttribute(27, CssScope);
        AddLabel(builder, 28, "mobilePhone", "Mobile Number");
        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "input-wrap-inner");
        builder.AddAttribute(31, CssScope);
        builder.OpenComponent<FtPhoneNumber>(32);
        builder.AddComponentParameter(33, "Id", "mobilePhone");
        builder.AddComponentParameter(34, "Value", ProfileSubmission.MobileNumber);
        // Like the text fields, the phone components write straight into the state's profile
        // object.
        builder.AddComponentParameter(35, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => ProfileSubmission.MobileNumber = value));
        builder.CloseComponent();
        AddValidationMessage(builder, 36, () => ProfileSubmission.MobileNumber);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(38, "div");
        builder.AddAttribute(39, "class", "input-wrap text");
        builder.AddAttribute(40, CssScope);
        AddLabel(builder, 41, "phone", "Phone Number");
        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "input-wrap-inner");
        builder.AddAttribute(44, CssScope);
        builder.OpenComponent<FtPhoneNumber>(45);
        builder.AddComponentParameter(46, "Id", "phone");
        builder.AddComponentParameter(47, "Value", ProfileSubmission.PhoneNumber);
        builder.AddComponentParameter(48, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => ProfileSubmission.PhoneNumber = value));
        builder.CloseComponent();
        if (_onePhoneProvided == false)
        {
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "validation-message");
            builder.AddAttribute(51, CssScope);
            builder.AddContent(52, "You must provide at least one home or mobile phone number.");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        AddTextField(builder, 53, "email", "Email Address", false,
            ProfileSubmission.EmailAddress, value => ProfileSubmission.EmailAddress = value, () => ProfileSubmission.EmailAddress);

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "update-wrap");
        builder.AddAttribute(56, CssScope);
        builder.OpenElement(57, "button");
        builder.AddAttribute(58, "class", "btn-primary update");
        builder.AddAttribute(59, "type", "submit");
        builder.AddAttribute(60, CssScope);
        builder.AddContent(61, "Update");
        builder.CloseElement();
        builder.AddContent(62, " ");
        builder.OpenElement(63, "span");
        builder.AddAttribute(64, "class", "material-icons-round update-icon " + ShowClass + " " + SpinClass);
        builder.AddAttribute(65, CssScope);
        builder.AddContent(66, "autorenew");
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Emits a label plus either read-only text or an InputText bound by value, setter and
    /// expression. The expression lets the edit context tie the input and its validation message to
    /// the same property. Everything sits in a region opened at the caller's sequence, so the inner
    /// numbers 0–15 are safely reused for every field.
    /// </summary>
    private void AddTextField(RenderTreeBuilder builder, int sequence, string id, string label, bool readOnly,
        string value, Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "input-wrap text");
        builder.AddAttribute(2, CssScope);
        AddLabel(builder, 3, id, label);
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "input-wrap-inner");
        builder.AddAttribute(6, CssScope);
        if (readOnly)
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, CssScope);
            builder.AddContent(9, value);
            builder.CloseElement();
        }
        else
        {
            builder.OpenComponent<InputText>(10);
            builder.AddComponentParameter(11, "id", id);
            builder.AddComponentParameter(12, nameof(InputText.Value), value);
            builder.AddComponentParameter(13, nameof(InputText.ValueChanged), EventCallback.Factory.Create<string>(this, setValue));
            builder.AddComponentParameter(14, nameof(InputText.ValueExpression), valueExpression);
            builder.CloseComponent();
            AddValidationMessage(builder, 15, valueExpression);
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps the label in its own region for the same reason; forId links it to the input with the
    /// matching id.
    /// </summary>
    private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "for", forId);
        builder.AddAttribute(2, CssScope);
        builder.AddContent(3, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Takes two sequence numbers, sequence and sequence + 1, without a region, so callers must
    /// leave the following number free.
    /// </summary>
    private static void AddValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> forExpression)
    {
        builder.OpenComponent<ValidationMessage<TValue>>(sequence);
        builder.AddComponentParameter(sequence + 1, nameof(ValidationMessage<TValue>.For), forExpression);
        builder.CloseComponent();
    }
    
    /// <summary>
    /// Built anew on every read from the profile's eight address fields, so changing the returned
    /// object never changes the profile.
    /// </summary>
    private AccountAddress AccountAddress => new()
    {
        Address1 = ProfileSubmission.Address1,
        Address2 = ProfileSubmission.Address2,
        Address3 = ProfileSubmission.Address3,
        City = ProfileSubmission.City,
        State = ProfileSubmission.State,
        ZipCode = ProfileSubmission.ZipCode,
        Country = ProfileSubmission.Country,
        IsForeign = ProfileSubmission.IsForeign
    };
    
    private void ChangePassword(MouseEventArgs args)
    {
        // The configured authority and the path are joined with no separator, so that value must
        // end in a slash. EscapeDataString encodes the portal's base URI, colon and slashes
        // included, so it stays a single returnUrl value.
        var change = Config.GetValue<string>("Local:Authority") + "Account/ChangePassword?returnUrl=" + Uri.EscapeDataString(NavigationManager.BaseUri);

        // A full page load: the page is the sign-in service's, not a route of the portal.
        NavigationManager.NavigateTo(change, forceLoad: true);
    }
    
    /// <summary>
    /// Builds the UpdateProfile action with success and failure callbacks that show notifications.
    /// It then runs EffectUpdateProfile directly with the HTTP client factory and dispatcher
    /// instead of dispatching the action, and awaits it. Which callback runs is decided inside the
    /// effect.
    /// </summary>
    private async Task UpdateProfile()
    {
        var request = new UpdateProfile(ProfileSubmission,
            () =>
            {
                NotificationComponent?.Show(new NotificationModel()
                    { Text = "Preferences Updated Successfully", ThemeColor = "success" });
            }, () =>
            {
                NotificationComponent?.Show(new NotificationModel()
                    { Text = "Preferences Update Failed", ThemeColor = "error" });
            });
        
        var handler = new EffectUpdateProfile(_clientFactory);

        await handler.HandleAsync(request, Dispatcher);
        
    }
    
    
    /// <summary>
    /// A null selection is ignored, leaving the stored address unchanged. Otherwise the same eight
    /// fields that the AccountAddress property reads are copied in.
    /// </summary>
    private void OnAddressChanged(AccountAddress selectedAddress)
    {
        if (selectedAddress == null)
            return;

        ProfileSubmission.Address1 = selectedAddress.Address1;
        ProfileSubmission.Address2 = selectedAddress.Address2;
        ProfileSubmission.Address3 = selectedAddress.Address3;
        ProfileSubmission.City = selectedAddress.City;
        ProfileSubmission.State = selectedAddress.State;
        ProfileSubmission.ZipCode = selectedAddress.ZipCode;
        ProfileSubmission.Country = selectedAddress.Country;
        ProfileSubmission.IsForeign = selectedAddress.IsForeign;
    }

    #pragma warning disable CA1822 // Mark members as static - Must not be static in Blazor applications.
    /// <summary>
    /// When validation passes, the update runs at once. Otherwise, for a disabled profile, whose
    /// address the user cannot edit, the "Address is not valid" message is removed, and if nothing
    /// remains the update still runs. Example: ["Address is not valid"] on a disabled profile
    /// leaves an empty list, so the update goes ahead. Two copies of one required-field message
    /// give a single notification through Distinct.
    /// </summary>
    private async Task ValidateData(EditContext obj)
    {
        if (obj.Validate())
        {
            await UpdateProfile();
            return;
        }

        var validationMessages = obj.GetValidationMessages();

        // The match is on exact message text, so it must equal the text the model's address
        // validation produces.
        if (validationMessages.Contains("Address is not valid"))
        {
            if (obj.Model is Jaldalia.Business.Models.BusinessModels.Account.Profile { IsDisabled: true })
                validationMessages = validationMessages.Where(x => x != "Address is not valid");
        }
        
        if (validationMessages.Any())
        {
            foreach (var error in validationMessages.Distinct())
            {
                NotificationComponent?.Show(new NotificationModel { Text = error, ThemeColor = "error" });

            }
        }
        else
        {
            await UpdateProfile();
        }
    }
    #pragma warning restore CA1822 // Mark members as static - Must not be static in Blazor applications.
    
    
    #endregion
    
    #region Injected Properties

    /// <summary>
    /// Shows the toasts for validation errors and update results; every call uses ?., so a null
    /// value would skip them.
    /// </summary>
    [Inject]
    private IFtNotification NotificationComponent { get; set; } = default!;
    [Inject] private IState<ProfileState> ProfileState { get; set; } = default!;
    /// <summary>
    /// Passed to EffectUpdateProfile each time an update runs.
    /// </summary>
    [Inject] private IHttpClientFactory _clientFactory { get; set; } = default!;
    [Inject] private IDispatcher Dispatcher { get; set; } = default!;

    [Inject] private NavigationManager NavigationManager { get; set; } = default!;
    /// <summary>
    /// Supplies Local:Authority, the base of the change-password address.
    /// </summary>
    [Inject] private IConfiguration Config { get; set; } = default!;
    
    #endregion
}
