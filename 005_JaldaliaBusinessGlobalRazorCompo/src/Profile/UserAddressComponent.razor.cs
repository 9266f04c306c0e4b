/*
 * Lets the user edit a profile's address, bound straight to ViewModel.AccountAddress, through a
 * render fragment built by hand. When IsEnabled is true, a search box sends typed text to an
 * address endpoint and lists the matches. Clicking a match fetches its full details and copies
 * them into the address fields. The fields switch their labels and inputs between US and foreign
 * forms on the IsForeign flag. Whether _searchResults is null decides if the match list shows, and
 * failed HTTP calls are reported through the Telerik notification stored by
 * SetNotificationReference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels.Profile;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using System.Linq.Expressions;
using System.Net.Http.Json;
using Jaldalia.Business.Models.BusinessModels.Account;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Profile;

public class UserAddressComponent : ComponentViewModelBase<ProfileViewModel>
{
    /// <summary>
    /// When false, the search area, validator and Save/Cancel buttons are not rendered, text boxes,
    /// the state autocomplete and the country select are disabled, and the country's required
    /// marker is empty.
    /// </summary>
    [Parameter] public bool IsEnabled { get; set; }
    /// <summary>
    /// Invoked by the Cancel button.
    /// </summary>
    [Parameter] public EventCallback WindowCloseEvent { get; set; }

    [Inject] private IHttpClientFactory _clientFactory { get; set; }
    /// <summary>
    /// Used both for the two-letter code lookup in SelectAddress and as the options of the country
    /// select; while it holds no entries, the lookup yields null and the select has no options.
    /// </summary>
    private List<CountryDetail> _countries = new();

    /// <summary>
    /// Null hides the results panel, while an empty list shows "No Addresses Found". It is cleared
    /// on every value change from the search box, after a selection, and by the close icon.
    /// </summary>
    private List<AddressProviderResult> _searchResults;

    public TelerikNotification _notificationReference { get; set; }

    /// <summary>
    /// Unchecking (or a null value) resets Country to the United States name, and checking keeps
    /// whatever Country already holds; IsForeign takes the value, with null read as false.
    /// </summary>
    private void IsForeignClicked(bool? obj)
    {
        ViewModel.AccountAddress.Country = obj == true ? ViewModel.AccountAddress.Country : "United States of America";
        ViewModel.AccountAddress.IsForeign = obj.HasValue ? obj.Value : false;
    }

    public override void OnViewModelChange()
    {
    }

    /// <summary>
    /// Always stores the typed text as the preview and hides old results first. A search runs only
    /// when the address is not marked Completed and the text is longer than two characters, so "12"
    /// does nothing and "12 M" searches. The search task is returned so the event callback awaits
    /// it.
    /// </summary>
    private Task GetSearchResults(string value)
    {
        ViewModel.AccountAddress.AddressPreview = value;

        _searchResults = null;
        if (ViewModel.AccountAddress.Completed)
        {
            return Task.CompletedTask;
        }

        // A null preview gives a null length, and the comparison with 2 is then false, so no
        // search runs.
        if (ViewModel.AccountAddress.AddressPreview?.Length > 2)
        {
            return SearchEndpoint(ViewModel.AccountAddress.AddressPreview);
        }

        return Task.CompletedTask;
    }

    private async Task SearchEndpoint(string q)
    {
        try
        {
            // The loading flag is set and a render forced before the await, so the busy state
            // shows while the request is pending.
            ViewModel.IsLoading = true;
            StateHasChanged();

            // The query is escaped before it goes into the URL, so "12 Main St" is sent as
            // "12%20Main%20St".
            var response = await _clientFactory.CreateClient(HttpClientNames.Unauthorized)
                .GetFromJsonAsync<List<AddressProviderResult>>($"/DynamicForm/Address?qryAddress={Uri.EscapeDataString(q)}");

            if (response is not null)
            {
                // Matches without a zip code are dropped. If every match lacks one, the list is
                // empty and the panel shows "No Addresses Found".
                _searchResults = response.Where(a => !string.IsNullOrEmpty(a.Zip)).ToList();
            }
        }
        catch (Exception)
        {
            // On any failure (network, non-success status, bad JSON) _searchResults stays null
            // from GetSearchResults, so no panel appears; the message shows only if a notification
            // reference has been set.
            _notificationReference?.Show(new NotificationModel
            {
                Text = "Failed to search address.", ThemeColor = "error"
            });
        }
        finally
        {
            // Runs on success and failure alike, so the loading state never stays on.
            ViewModel.IsLoading = false;
            StateHasChanged();
        }
    }

    private async Task SelectAddress(AddressProviderResult result)
    {
        // Only the clicked match's Id is used; the full address comes from a second request.
        AddressProviderResult addressDetails = null;
        try
        {
            addressDetails = await _clientFactory.CreateClient(HttpClientNames.Unauthorized)
                .GetFromJsonAsync<AddressProviderResult>($"/Address/{result.Id}");
        }
        catch (Exception)
        {
            _notificationReference?.Show(new NotificationModel
            {
                Text = "Failed to load address.", ThemeColor = "error"
            });
        }

        // If the detail request failed, the fields keep their values, but the result list is still
        // cleared below.
        if (addressDetails is not null)
        {
            ViewModel.AccountAddress.Address1 = addressDetails.AddressLine1;
            ViewModel.AccountAddress.Address2 = addressDetails.AddressLine2;
            ViewModel.AccountAddress.Address3 = addressDetails.AddressLine3;
            ViewModel.AccountAddress.City = addressDetails.City;
            ViewModel.AccountAddress.State = addressDetails.State;
            ViewModel.AccountAddress.ZipCode = addressDetails.Zip;
            ViewModel.AccountAddress.AddressPreview = addressDetails.AddressPreview;
            // The provider's country is compared, trimmed, with each entry's trimmed Alpha2 code,
            // and the first match's CountryName is taken. With no match the name is null.
            var country = _countries
                .Where(item => addressDetails.Country?.Trim() == item.Alpha2.Trim())?.FirstOrDefault()?.CountryName;
            // Foreign only when a name was found and it is none of the three US spellings: a code
            // resolving to "Canada" gives true, and no match gives false with Country then set to
            // null.
            ViewModel.AccountAddress.IsForeign =
                !string.IsNullOrEmpty(country) && country != "US" && country != "United States of America" &&
                country != "United States";
            ViewModel.AccountAddress.Country = country;

            StateHasChanged();
        }

        // Runs after the await whether or not details loaded, so the list closes after any click
        // on a match.
        _searchResults = null;
    }

    private async Task ClearValue()
    {
    }

    private void SetNotificationReference(object value)
    {
        // The cast throws if anything other than a TelerikNotification is passed.
        _notificationReference = (TelerikNotification)value;
    }

    /// <summary>
    /// Sequence numbers are fixed literals so the renderer can match elements between renders. The
    /// helpers take ranges from their start value: AddTextBox uses start to start+5 and
    /// AddValidationMessage start and start+1, so the numbers passed to them leave gaps, for
    /// example 54 then 61.
    /// </summary>
    private RenderFragment EditFormContent(EditContext context) => builder =>
    {
        if (IsEnabled)
        {
            // Data-annotation validation is added only when editing is enabled.
            builder.OpenComponent<DataAnnotationsValidator>(1);
            builder.CloseComponent();

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "search");
            builder.OpenComponent<TelerikGridLayout>(4);
            // Two columns: a wide one for the search box and a 20px one for the search icon.
            builder.AddAttribute(5, "GridLayoutColumns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<GridLayoutColumn>(6);
                columns.AddComponentParameter(7, "Width", "95%");
                columns.CloseComponent();
                columns.OpenComponent<GridLayoutColumn>(8);
                columns.AddComponentParameter(9, "Width", "20px");
                columns.CloseComponent();
            }));
            builder.AddAttribute(10, "GridLayoutItems", (RenderFragment)(items =>
            {
                items.OpenComponent<GridLayoutItem>(11);
                items.AddAttribute(12, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<FtTextBox>(13);
                    item.AddComponentParameter(14, "Class", "searchResult");
                    item.AddComponentParameter(15, "ValueExpression",
                        (Expression<Func<string>>)(() => ViewModel.AccountAddress.AddressPreview));
                    item.AddComponentParameter(16, "Value", ViewModel.AccountAddress.AddressPreview);
                    // Changes from the box go to GetSearchResults, which writes AddressPreview
                    // itself; the box is also given a DebounceDelay of 1000.
                    item.AddComponentParameter(17, "ValueChanged",
                        EventCallback.Factory.Create<string>(this, new Func<string, Task>(GetSearchResults)));
                    item.AddComponentParameter(18, "DebounceDelay", 1000);
                    item.AddComponentParameter(19, "Placeholder", "Address");
                    item.CloseComponent();
                }));
                items.CloseComponent();
                items.OpenComponent<GridLayoutItem>(20);
                items.AddAttribute(21, "ChildContent", (RenderFragment)(item =>
                    item.AddMarkupContent(22,
                        "<span class=\"material-icons-round search-icon searchPadding\">search</span>")));
                items.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            // The panel with its close icon and list renders only while results are non-null.
            if (_searchResults != null)
            {
                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", "results");
                builder.OpenElement(25, "span");
                builder.AddAttribute(26, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => { _searchResults = null; }));
                builder.AddAttribute(27, "class", "material-icons-round clickable close-address-result searchPadding");
                builder.AddContent(28, "close");
                builder.CloseElement();
                builder.OpenElement(29, "ul");
                builder.AddAttribute(30, "class", "searchPadding searchResult");
                if (!_searchResults.Any())
                {
                    builder.AddMarkupContent(31, "<li>No Addresses Found</li>");
                }

                // Each list item's handler captures its own result, because the foreach variable
                // is a fresh variable per iteration. Sequence 32 repeats on every item, which is
                // how loops are numbered in a render tree.
                foreach (var result in _searchResults)
                {
                    builder.OpenElement(32, "li");
                    builder.AddAttribute(33, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectAddress(result)));
                    builder.AddContent(34, result.AddressPreview);
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }
        }

        // The address fields below render whether or not editing is enabled; only their Enabled
        // state changes.
        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "address-wrap");

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "checkbox-wrap isForgienPadding");
        builder.OpenComponent<InputCheckbox>(44);
        builder.AddComponentParameter(46, "Id", "f-address");
        builder.AddComponentParameter(47, "Value", ViewModel.AccountAddress.IsForeign);
        // Goes through IsForeignClicked so that unchecking also resets Country.
        builder.AddComponentParameter(48, "ValueChanged",
            EventCallback.Factory.Create<bool>(this, (bool value) => { IsForeignClicked(value); }));
        builder.AddComponentParameter(49, "ValueExpression",
            (Expression<Func<bool>>)(() => ViewModel.AccountAddress.IsForeign));
        builder.CloseComponent();
        builder.AddMarkupContent(50, "<label for=\"f-address\">Foreign Address</label>");
        builder.CloseElement();

        builder.OpenElement(51, "div");
        builder.AddAttribute(52, "class", "field");
        builder.AddMarkupContent(53, "<label for=\"address-1\">Address Line 1</label>");
        AddTextBox(builder, 54, "address-1", ViewModel.AccountAddress.Address1,
            value => ViewModel.AccountAddress.Address1 = value, () => ViewModel.AccountAddress.Address1);
        AddValidationMessage(builder, 61, () => ViewModel.AccountAddress.Address1);
        builder.CloseElement();

        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "class", "field");
        builder.AddMarkupContent(66, "<label for=\"address-2\">Address Line 2</label>");
        AddTextBox(builder, 67, "address-2", ViewModel.AccountAddress.Address2,
            value => ViewModel.AccountAddress.Address2 = value, () => ViewModel.AccountAddress.Address2);
        builder.CloseElement();

        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "class", "field");
        builder.AddMarkupContent(76, "<label for=\"address-3\">Address Line 3</label>");
        AddTextBox(builder, 77, "address-3", ViewModel.AccountAddress.Address3,
            value => ViewModel.AccountAddress.Address3 = value, () => ViewModel.AccountAddress.Address3);
        builder.CloseElement();

        builder.OpenElement(84, "div");
        builder.AddAttribute(85, "class", "field");
        builder.OpenElement(86, "label");
        builder.AddAttribute(87, "for", "city");
        // Label text follows IsForeign; the input is the same text box either way.
        builder.AddContent(88, ViewModel.AccountAddress.IsForeign ? "City or Town" : "City");
        builder.CloseElement();
        AddTextBox(builder, 89, "city", ViewModel.AccountAddress.City,
            value => ViewModel.AccountAddress.City = value, () => ViewModel.AccountAddress.City);
        AddValidationMessage(builder, 96, () => ViewModel.AccountAddress.City);
        builder.CloseElement();

        builder.OpenElement(99, "div");
        builder.AddAttribute(100, "class", "field");
        // Foreign addresses take free text for the region. US addresses use an autocomplete over
        // UnitedStates.List with Name as the value field, so State stores the state's name.
        if (ViewModel.AccountAddress.IsForeign)
        {
            builder.AddMarkupContent(101, "<label for=\"state\">Province or Region</label>");
            AddTextBox(builder, 102, "state", ViewModel.AccountAddress.State,
                value => ViewModel.AccountAddress.State = value, () => ViewModel.AccountAddress.State);
            AddValidationMessage(builder, 109, () => ViewModel.AccountAddress.State);
        }
        else
        {
            builder.AddMarkupContent(112, "<label for=\"state\">State</label>");
            builder.OpenComponent<TelerikAutoComplete<UnitedStates>>(113);
            builder.AddComponentParameter(114, "Id", "state");
            builder.AddComponentParameter(115, "Enabled", IsEnabled);
            builder.AddComponentParameter(116, "Data", UnitedStates.List);
            builder.AddComponentParameter(117, "ValueField", "Name");
            builder.AddComponentParameter(118, "Value", ViewModel.AccountAddress.State);
            builder.AddComponentParameter(119, "ValueChanged",
                EventCallback.Factory.Create<string>(this, (string value) => { ViewModel.AccountAddress.State = value; }));
            builder.AddComponentParameter(120, "ValueExpression",
                (Expression<Func<string>>)(() => ViewModel.AccountAddress.State));
            builder.CloseComponent();
            AddValidationMessage(builder, 121, () => ViewModel.AccountAddress.State);
        }
        builder.CloseElement();

        builder.OpenElement(124, "div");
        builder.AddAttribute(125, "class", "field");
        builder.OpenElement(126, "label");
        builder.AddAttribute(127, "for", "zipcode");
        builder.AddContent(128, ViewModel.AccountAddress.IsForeign ? "Postal Code" : "Zip Code");
        builder.CloseElement();
        AddTextBox(builder, 129, "zipcode", ViewModel.AccountAddress.ZipCode,
            value => ViewModel.AccountAddress.ZipCode = value, () => ViewModel.AccountAddress.ZipCode);
        AddValidationMessage(builder, 136, () => ViewModel.AccountAddress.ZipCode);
        builder.CloseElement();

        // The country select exists only for foreign addresses; US addresses get their country
        // from IsForeignClicked or SelectAddress.
        if (ViewModel.AccountAddress.IsForeign)
        {
            builder.OpenElement(139, "div");
            builder.AddAttribute(140, "class", "field");
            builder.OpenElement(141, "label");
            builder.AddAttribute(142, "for", "country");
            builder.AddContent(143, "Country");
            builder.OpenElement(144, "span");
            builder.AddAttribute(145, "class", "required");
            builder.AddContent(146, IsEnabled ? "*" : string.Empty);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(147, "select");
            builder.AddAttribute(148, "id", "ddlcountry");
            builder.AddAttribute(149, "name", "ddlcountry");
            builder.AddAttribute(150, "class", "ft-dropdown;");
            builder.AddAttribute(151, "disabled", !IsEnabled);
            builder.AddAttribute(152, "value", BindConverter.FormatValue(ViewModel.AccountAddress.Country));
            // The binder turns the select's change event string into an assignment to Country,
            // with the current Country as the existing value.
            builder.AddAttribute(153, "onchange", EventCallback.Factory.CreateBinder(this,
                (string value) => { ViewModel.AccountAddress.Country = value; }, ViewModel.AccountAddress.Country));
            // Marks "value" as the attribute the onchange binder updates, in the same way markup
            // two-way binding on an element does.
            builder.SetUpdatesAttributeName("value");
            foreach (var country in _countries)
            {
                builder.OpenElement(154, "option");
                // Options use the country name as their value, so Country holds a name, matching
                // what SelectAddress stores.
                builder.AddAttribute(155, "value", country.CountryName);
                builder.AddContent(156, country.CountryName);
                builder.CloseElement();
            }
            builder.CloseElement();
            AddValidationMessage(builder, 157, () => ViewModel.AccountAddress.Country);
            builder.CloseElement();
        }

        // Buttons appear only when editing is enabled.
        if (IsEnabled)
        {
            builder.OpenComponent<TelerikStackLayout>(160);
            builder.AddComponentParameter(161, "Orientation", StackLayoutOrientation.Horizontal);
            builder.AddComponentParameter(162, "HorizontalAlign", StackLayoutHorizontalAlign.Center);
            builder.AddComponentParameter(163, "Spacing", "10px;");
            builder.AddComponentParameter(164, "Class", "buttonGroupMargin");
            builder.AddAttribute(165, "ChildContent", (RenderFragment)(buttons =>
            {
                buttons.OpenComponent<TelerikButton>(166);
                buttons.AddComponentParameter(167, "Class", "buttonSize");
                buttons.AddComponentParameter(168, "Icon", Telerik.FontIcons.FontIcon.Cancel);
                buttons.AddComponentParameter(169, "FillMode", "solid");
                buttons.AddComponentParameter(170, "Rounded", "md");
                buttons.AddComponentParameter(171, "Size", "sm");
                // A plain Button, so Cancel only raises WindowCloseEvent and does not submit.
                buttons.AddComponentParameter(172, "ButtonType", ButtonType.Button);
                buttons.AddComponentParameter(173, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => { WindowCloseEvent.InvokeAsync(); }));
                buttons.AddAttribute(174, "ChildContent", (RenderFragment)(content => content.AddContent(175, "Cancel")));
                buttons.CloseComponent();

                buttons.OpenComponent<TelerikButton>(176);
                buttons.AddComponentParameter(177, "Class", "buttonSize");
                buttons.AddComponentParameter(178, "Icon", Telerik.FontIcons.FontIcon.Save);
                buttons.AddComponentParameter(179, "FillMode", "solid");
                buttons.AddComponentParameter(180, "Rounded", "md");
                buttons.AddComponentParameter(181, "Size", "sm");
                buttons.AddComponentParameter(182, "ThemeColor", "primary");
                // Save has no click handler; as a Submit button it saves through form submission
                // rather than in this component.
                buttons.AddComponentParameter(183, "ButtonType", ButtonType.Submit);
                buttons.AddAttribute(184, "ChildContent", (RenderFragment)(content => content.AddContent(185, "Save")));
                buttons.CloseComponent();
            }));
            builder.CloseComponent();
        }

        builder.CloseElement();
    };

    /// <summary>
    /// Adds a TelerikTextBox using sequence numbers sequence through sequence+5. Value, the change
    /// setter and the field expression are passed separately so each field can bind to its own
    /// AccountAddress property. Enabled follows IsEnabled.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, string value,
        Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        builder.OpenComponent<TelerikTextBox>(sequence);
        builder.AddComponentParameter(sequence + 1, "Id", id);
        builder.AddComponentParameter(sequence + 2, "Enabled", IsEnabled);
        builder.AddComponentParameter(sequence + 3, "Value", value);
        builder.AddComponentParameter(sequence + 4, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddComponentParameter(sequence + 5, "ValueExpression", valueExpression);
        builder.CloseComponent();
    }

    /// <summary>
    /// Shows the validation messages for the field named by the expression, using sequence and
    /// sequence+1.
    /// </summary>
    private static void AddValidationMessage(RenderTreeBuilder builder, int sequence, Expression<Func<string>> forExpression)
    {
        builder.OpenComponent<ValidationMessage<string>>(sequence);
        builder.AddComponentParameter(sequence + 1, "For", forExpression);
        builder.CloseComponent();
    }

    /// <summary>
    /// Shape of the JSON from both the search and the detail endpoints. County is read but never
    /// copied into the view model.
    /// </summary>
    private class AddressProviderResult
    {
        public string Id { get; set; }
        public string AddressPreview { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }

        /// <summary>
        /// Search matches with an empty or null Zip are filtered out, and this value is copied into
        /// ZipCode on selection.
        /// </summary>
        public string Zip
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the two-letter code that SelectAddress compares with each entry's Alpha2, not a
        /// country name.
        /// </summary>
        public string Country { get; set; }
        public string County { get; set; }
    }
}
