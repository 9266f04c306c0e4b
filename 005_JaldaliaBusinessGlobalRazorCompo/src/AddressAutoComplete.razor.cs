/*
 * Renders an address input that searches a remote address service as the user types and also
 * offers a pop-up form for entering an address by hand. Typed text goes through GetSearchResults
 * to SearchEndpoint, which fills a result list; clicking a result runs SelectAddress, which
 * fetches the full record and builds a new address. Edits always go to a private working copy,
 * which is cloned from the Address parameter and handed out through AddressChanged and OnChange.
 * The parent's binding normally writes the new value back into Address. Closing the manual window
 * discards unsaved edits by cloning Address again.
 */
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents;

/// <summary>
/// Generic over the caller's address type, so T must have a parameterless constructor to be built
/// from search results or cleared. Country names come from the inherited geography view model.
/// </summary>
public class AddressAutoComplete<T> : ComponentViewModelBase<GeographyViewModel> where T : class, IAddress, new()
{
	/// <summary>
	/// Working copy that the text box and manual form edit. It is replaced rather than mutated when
	/// a result is picked or the value is cleared, so the parent never shares an instance that is
	/// still being edited.
	/// </summary>
	private T _addressCopy = new();

	/// <summary>
	/// Bound value; this component reads AddressPreview, Completed and the field values from it,
	/// and the CSS rules below check it rather than the working copy.
	/// </summary>
	[Parameter]
	public T Address { get; set; } = new();

	[Parameter]
	public string Id { get; set; }

	/// <summary>
	/// Flag to determine if an address is required to continue
	/// </summary>
	[Parameter]
	public bool Required { get; set; }

	/// <summary>
	/// The event hook to determine when the address changes
	/// </summary>
	[Parameter]
	public EventCallback<T> AddressChanged { get; set; }

	/// <summary>
	/// Raised right after AddressChanged with the same instance, in SelectAddress, ClearValue and
	/// OnSaveData.
	/// </summary>
	[Parameter]
	public EventCallback<T> OnChange { get; set; }

	[Inject]
	private ILogger<AddressAutoComplete<T>> Logger { get; set; }

	[Inject]
	private IFtNotification Notify { get; set; }

	[Inject] private Blazored.SessionStorage.ISessionStorageService sessionStorageService { get; set; }

	[Inject] private NavigationManager _navigationManager { get; set; }

	[Inject] private IHttpClientFactory _clientFactory { get; set; }

	/// <summary>
	/// Null hides the results panel entirely; an empty list still shows the panel with a "No
	/// Addresses Found" row.
	/// </summary>
	private List<AddressProviderResult> _searchResults;
	private System.Threading.Timer _timer;
	private bool _isLoading;
	/// <summary>
	/// Kept in sync two ways: handlers set it directly, and the window's VisibleChanged callback
	/// writes it back.
	/// </summary>
	private bool _addressWindowIsVisible;
	private bool _submitted;

	/// <summary>
	/// Shape of the JSON returned by both the search endpoint and the detail endpoint; the detail
	/// call reuses it, and its Country is matched against a two-letter code.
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

		public string Zip { get; set; }

		public string Country { get; set; }

		public string County { get; set; }
	}

	private string SearchWord => Address.AddressPreview;

	/// <summary>
	/// A field is marked "k-invalid" only when all three hold: Required is set, _submitted is true,
	/// and the field is empty; any one failing yields an empty class.
	/// </summary>
	private string AddressCss => Address.Address1.HasContent() || !_submitted || !Required ? string.Empty : "k-invalid";
	private string CityCss => Address.City.HasContent() || !_submitted || !Required ? string.Empty : "k-invalid";
	private string StateCss => Address.State.HasContent() || !_submitted || !Required ? string.Empty : "k-invalid";
	private string ZipCodeCss => Address.ZipCode.HasContent() || !_submitted || !Required ? string.Empty : "k-invalid";
	/// <summary>
	/// Country is only checked for foreign addresses, so a domestic address with no country never
	/// gets the invalid class.
	/// </summary>
	private string CountryCss => (!Address.IsForeign || Address.Country.HasContent()) || !_submitted || !Required ? string.Empty : "k-invalid";

	/// <summary>
	/// Outer wrapper holds, in order: the hidden-or-shown manual entry window, the search bar with
	/// its status icon, and the results panel when there are results.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "autocomplete-search-wrap");

		builder.OpenComponent<CpWindow>(2);
		builder.AddComponentParameter(3, "WindowTitle", "Manual Address Entry");
		builder.AddComponentParameter(4, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseManualAddressWindow));
		builder.AddComponentParameter(5, "Width", "520px");
		builder.AddComponentParameter(6, "CanMinimize", false);
		builder.AddComponentParameter(7, "CanMaximize", false);
		builder.AddComponentParameter(8, "Visible", _addressWindowIsVisible);
		builder.AddComponentParameter(9, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _addressWindowIsVisible = value));
		builder.AddAttribute(10, "ChildContent", (RenderFragment)BuildManualAddressForm);
		builder.CloseComponent();

		builder.OpenElement(11, "div");
		builder.AddAttribute(12, "class", "search");

		builder.OpenElement(13, "div");
		builder.AddAttribute(14, "class", "expand-search-btn");
		builder.OpenElement(15, "span");
		builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenManualAddressWindow));
		builder.AddContent(17, "Manual Entry");
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenComponent<FtTextBox>(18);
		builder.AddComponentParameter(19, "Id", Id);
		// Once the working copy is marked Completed, the search box is locked and the clear icon
		// replaces the search icon, so the user must clear before searching again.
		builder.AddComponentParameter(20, "Enabled", !_addressCopy.Completed);
		// ValueExpression points at the bound Address while Value reads the working copy;
		// GetSearchResults writes both so they stay equal while typing.
		builder.AddComponentParameter(21, "ValueExpression", (Expression<Func<string>>)(() => Address.AddressPreview));
		builder.AddComponentParameter(22, "Value", _addressCopy.AddressPreview);
		builder.AddComponentParameter(23, "ValueChanged", EventCallback.Factory.Create<string>(this, GetSearchResults));
		// Debounced by one second, so a search fires only after typing pauses instead of on every
		// keystroke.
		builder.AddComponentParameter(24, "DebounceDelay", 1000);
		builder.AddComponentParameter(25, "PlaceHolder", "Address");
		builder.CloseComponent();

		if (_isLoading)
		{
			builder.OpenComponent<Loader>(26);
			builder.CloseComponent();
		}
		else if (_addressCopy.Completed)
		{
			builder.OpenElement(27, "span");
			builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearValue));
			builder.AddAttribute(29, "class", "material-icons-round clickable search-icon");
			builder.AddContent(30, "close");
			builder.CloseElement();
		}
		else
		{
			builder.AddMarkupContent(31, "<span class=\"material-icons-round search-icon\">search</span>");
		}
		builder.CloseElement();

		if (_searchResults != null)
		{
			builder.OpenElement(32, "div");
			builder.AddAttribute(33, "class", "results");

			builder.OpenElement(34, "span");
			builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _searchResults = null));
			builder.AddAttribute(36, "class", "material-icons-round clickable close-address-result");
			builder.AddContent(37, "close");
			builder.CloseElement();

			builder.OpenElement(38, "ul");
			if (!_searchResults.Any())
			{
				builder.AddMarkupContent(39, "<li>No Addresses Found</li>");
			}
			foreach (var result in _searchResults)
			{
				builder.OpenElement(40, "li");
				// The lambda captures this iteration's result, so each row selects its own
				// address.
				builder.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectAddress(result)));
				builder.AddContent(42, result.AddressPreview);
				builder.CloseElement();
			}
			builder.CloseElement();

			builder.CloseElement();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// Wraps the fields in an EditForm over the working copy; only a valid submit reaches
	/// OnSaveData, and the form context argument is ignored by the child content.
	/// </summary>
	private void BuildManualAddressForm(RenderTreeBuilder builder)
	{
		builder.OpenComponent<EditForm>(0);
		builder.AddComponentParameter(1, "Model", _addressCopy);
		builder.AddComponentParameter(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, OnSaveData));
		builder.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(context => BuildManualAddressFields));
		builder.CloseComponent();
	}

	private void BuildManualAddressFields(RenderTreeBuilder builder)
	{
		// Data-annotation rules on T are enforced only when Required is set; otherwise any entry
		// can be submitted.
		if (Required)
		{
			builder.OpenComponent<DataAnnotationsValidator>(0);
			builder.CloseComponent();
		}

		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "address-wrap");

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "field");
		AddLabel(builder, 5, "address-1", "Address Line 1", true);
		AddTextBox(builder, 6, "address-1", "address-1", AddressCss, _addressCopy.Address1, value => _addressCopy.Address1 = value, () => _addressCopy.Address1);
		builder.CloseElement();

		builder.OpenElement(7, "div");
		builder.AddAttribute(8, "class", "field");
		AddLabel(builder, 9, "address-2", "Address Line 2", false);
		AddTextBox(builder, 10, "address-2", null, null, _addressCopy.Address2, value => _addressCopy.Address2 = value, () => _addressCopy.Address2);
		builder.CloseElement();

		builder.OpenElement(11, "div");
		builder.AddAttribute(12, "class", "field");
		AddLabel(builder, 13, "address-3", "Address Line 3", false);
		AddTextBox(builder, 14, "address-3", null, null, _addressCopy.Address3, value => _addressCopy.Address3 = value, () => _addressCopy.Address3);
		builder.CloseElement();

		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "field");
		AddLabel(builder, 17, "city", _addressCopy.IsForeign ? "City or Town" : "City", true);
		AddTextBox(builder, 18, "city", null, CityCss, _addressCopy.City, value => _addressCopy.City = value, () => _addressCopy.City);
		builder.CloseElement();

		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "field");
		// Foreign addresses take a free-text province, while domestic ones choose from the fixed
		// UnitedStates list, bound by its Name field.
		if (_addressCopy.IsForeign)
		{
			AddLabel(builder, 21, "state", "Province or Region", true);
			AddTextBox(builder, 22, "state", null, StateCss, _addressCopy.State, value => _addressCopy.State = value, () => _addressCopy.State);
		}
		else
		{
			AddLabel(builder, 23, "state", "State", true);
			builder.OpenComponent<Telerik.Blazor.Components.TelerikAutoComplete<UnitedStates>>(24);
			builder.AddComponentParameter(25, "Id", "state");
			builder.AddComponentParameter(26, "Class", "ft-input-wrap " + StateCss);
			builder.AddComponentParameter(27, "Data", UnitedStates.List);
			builder.AddComponentParameter(28, "ValueField", "Name");
			builder.AddComponentParameter(29, "Value", _addressCopy.State);
			builder.AddComponentParameter(30, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _addressCopy.State = value));
			builder.AddComponentParameter(31, "ValueExpression", (Expression<Func<string>>)(() => _addressCopy.State));
			builder.CloseComponent();
		}
		builder.CloseElement();

		builder.OpenElement(32, "div");
		builder.AddAttribute(33, "class", "field");
		AddLabel(builder, 34, "zipcode", _addressCopy.IsForeign ? "Postal Code" : "Zip Code", true);
		AddTextBox(builder, 35, "zipcode", null, ZipCodeCss, _addressCopy.ZipCode, value => _addressCopy.ZipCode = value, () => _addressCopy.ZipCode);
		builder.CloseElement();

		// The country dropdown appears only for foreign addresses and only after the view model
		// has loaded its country list.
		if (_addressCopy.IsForeign && ViewModel.Countries != null)
		{
			builder.OpenElement(36, "div");
			builder.AddAttribute(37, "class", "field");
			AddLabel(builder, 38, "ddlcountry", "Country", true);
			builder.OpenElement(39, "select");
			builder.AddAttribute(40, "id", "ddlcountry");
			builder.AddAttribute(41, "name", "ddlcountry");
			builder.AddAttribute(42, "class", "ft-dropdown;");
			builder.AddAttribute(43, "CssClass", CountryCss);
			builder.AddAttribute(44, "value", BindConverter.FormatValue(_addressCopy.Country));
			builder.AddAttribute(45, "onchange", EventCallback.Factory.CreateBinder<string>(this, value => _addressCopy.Country = value, _addressCopy.Country));
			// Tells the renderer that the onchange binder owns the value attribute, so the
			// selected option follows the working copy's Country.
			builder.SetUpdatesAttributeName("value");
			foreach (var country in ViewModel.Countries)
			{
				builder.OpenElement(46, "option");
				builder.AddAttribute(47, "value", country.CountryName);
				builder.AddContent(48, country.CountryName);
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
		}

		if (Required)
		{
			builder.OpenComponent<ValidationSummary>(49);
			builder.CloseComponent();
		}

		builder.OpenComponent<Spacer>(50);
		builder.AddComponentParameter(51, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
		builder.CloseComponent();

		builder.OpenElement(52, "div");
		builder.AddAttribute(53, "class", "address-submit-wrap");
		builder.AddMarkupContent(54, "<button type=\"submit\" class=\"btn-primary\">Set Address</button>");

		builder.OpenElement(55, "div");
		builder.AddAttribute(56, "class", "checkbox-wrap");
		builder.OpenComponent<InputCheckbox>(57);
		builder.AddComponentParameter(59, "Id", "f-address");
		builder.AddComponentParameter(60, "Value", _addressCopy.IsForeign);
		builder.AddComponentParameter(61, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => IsForeignClicked(value)));
		builder.AddComponentParameter(62, "ValueExpression", (Expression<Func<bool>>)(() => _addressCopy.IsForeign));
		builder.CloseComponent();
		builder.AddMarkupContent(63, "<label for=\"f-address\">Foreign Address</label>");
		builder.OpenComponent<FtButton>(64);
		builder.AddComponentParameter(65, "ClassName", "cancel");
		builder.AddComponentParameter(66, "OnClick", EventCallback.Factory.Create(this, CloseManualAddressWindow));
		builder.AddComponentParameter(67, "Label", "Cancel");
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Region scoping lets the inner sequence numbers 0 to 5 repeat across calls while the caller's
	/// sequence keeps each label distinct. The required span is emitted for required fields either
	/// way, but it holds an asterisk only when Required is set.
	/// </summary>
	private void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text, bool showRequiredMarker)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "label");
		builder.AddAttribute(1, "for", forId);
		builder.AddContent(2, text);
		if (showRequiredMarker)
		{
			builder.OpenElement(3, "span");
			builder.AddAttribute(4, "class", "required");
			builder.AddContent(5, Required ? "*" : string.Empty);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Also region-scoped; CssClass and Name are only passed when non-null, so the text box keeps
	/// its own defaults for optional fields.
	/// </summary>
	private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, string name, string cssClass, string value, Action<string> setValue, Expression<Func<string>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<FtTextBox>(0);
		if (cssClass != null)
		{
			builder.AddComponentParameter(1, "CssClass", cssClass);
		}
		builder.AddComponentParameter(2, "Id", id);
		if (name != null)
		{
			builder.AddComponentParameter(3, "Name", name);
		}
		builder.AddComponentParameter(4, "Value", value);
		builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
		builder.AddComponentParameter(6, "ValueExpression", valueExpression);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Init the addressCopy for use in the window
	/// </summary>
	protected override void OnInitialized()
	{
		// Starts the working copy as a JSON clone so edits in the window do not touch the parent's
		// object until saved.
		_addressCopy = Address.JsonClone();
		base.OnInitialized();
	}

	/// <summary>
	/// Stores the typed text on both objects, clears old results, then searches only when the
	/// address is not already completed and the text has more than two characters. For example,
	/// "12" just clears the list, and "123" calls the endpoint.
	/// </summary>
	private Task GetSearchResults(string value)
	{
		Address.AddressPreview = value;
		_addressCopy.AddressPreview = value;

		_isLoading = false;
		StateHasChanged();
		_searchResults = null;
		if (Address.Completed)
		{
			return Task.CompletedTask;
		}
		if (SearchWord?.Length > 2)
		{
			return SearchEndpoint(SearchWord);
		}

		return Task.CompletedTask;
	}

	/// <summary>
	/// Sets the loading flag and re-renders before the request so the loader shows during the call.
	/// A null response leaves the list hidden, and any failure is only logged. The flag is cleared
	/// afterwards in every case.
	/// </summary>
	private async Task SearchEndpoint(string q)
	{
		_isLoading = true;
		StateHasChanged();
		try
		{
			var result =
				await _clientFactory.CreateClient(HttpClientNames.Unauthorized)
					.GetFromJsonAsync<List<AddressProviderResult>>("/Address?qryAddress=" + Uri.EscapeDataString(q));
			if (result != null)
			{
				_searchResults = result;
			}
		}
		catch (Exception ex)
		{
			Logger.LogError(ex, "AddressAutoComplete::SearchEndpoint");
		}
		_isLoading = false;
		StateHasChanged();
	}

	/// <summary>
	/// Fetches full details for the picked row and builds a fresh T from them. It then looks up the
	/// country name by comparing the trimmed two-letter code, and marks the address foreign only if
	/// a name was found and it is not one of three United States spellings. For example, a code
	/// with no match gives a null country and a domestic address.
	/// </summary>
	private async Task SelectAddress(AddressProviderResult result)
	{
		try
		{
			var addressDetails =
				await _clientFactory.CreateClient(HttpClientNames.Unauthorized)
					.GetFromJsonAsync<AddressProviderResult>("/DynamicForm/Address/" + result.Id);

			if (addressDetails != null)
			{
				_addressCopy = new T
				{
					Address1 = addressDetails.AddressLine1,
					Address2 = addressDetails.AddressLine2,
					Address3 = addressDetails.AddressLine3,
					City = addressDetails.City,
					State = addressDetails.State,
					ZipCode = addressDetails.Zip,
					AddressPreview = addressDetails.AddressPreview
				};
				var countryName = ViewModel.Countries?
					.Where(item => addressDetails.Country?.Trim() == item.Alpha2.Trim())
					.FirstOrDefault()?.CountryName;

				_addressCopy.IsForeign = !string.IsNullOrEmpty(countryName)
						&&
						(countryName != "US" && countryName != "United States of America" &&
						 countryName != "United States");
				_addressCopy.Country = countryName;
				// An address without a zip is not handed to the parent; the manual window opens on
				// the new copy so the user can add one before saving.
				if (string.IsNullOrEmpty(_addressCopy?.ZipCode))
				{
					Notify.Show(new Telerik.Blazor.Components.NotificationModel
					{
						Text = "Zipcode is Required.",
						ThemeColor = "error"
					});
					_addressWindowIsVisible = true;
					StateHasChanged();
				}
				else
				{
					await AddressChanged.InvokeAsync(_addressCopy);
					await OnChange.InvokeAsync(_addressCopy);
				}
			}

			// The results panel closes after a pick even when the detail call returned nothing,
			// but stays open if the call threw.
			_searchResults = null;
		}
		catch (Exception ex)
		{
			Logger.LogError(ex, "AddressAutoComplete::SelectAddress");
		}
	}

	/// <summary>
	/// Unchecking the foreign box resets the country to "United States of America"; checking it
	/// keeps whatever country was there.
	/// </summary>
	private void IsForeignClicked(bool? obj)
	{
		_addressCopy.Country = obj.Value ? _addressCopy.Country : "United States of America";
		_addressCopy.IsForeign = obj.Value;
	}

	/// <summary>
	/// Clears the bound preview and works out the foreign flag from the working copy. The address
	/// counts as foreign only if the country is non-empty and, under case-sensitive matching,
	/// contains neither "United States" nor "US".
	/// </summary>
	private void OpenManualAddressWindow()
	{
		_addressWindowIsVisible = true;
		Address.AddressPreview = null;
		_addressCopy.IsForeign = !string.IsNullOrEmpty(_addressCopy?.Country)
				&& !_addressCopy.Country.Contains("United States")
				&& !_addressCopy.Country.Contains("US");
	}

	/// <summary>
	/// Hands the parent a brand-new empty address, which clears Completed and so unlocks the search
	/// box once the parent binds it back.
	/// </summary>
	private async Task ClearValue()
	{
		_addressCopy = new T();
		await AddressChanged.InvokeAsync(_addressCopy);
		await OnChange.InvokeAsync(_addressCopy);
	}

	/// <summary>
	/// Order matters: Address is assigned before closing because CloseManualAddressWindow re-clones
	/// Address. The working copy therefore becomes a fresh clone of the saved value, not of the old
	/// one.
	/// </summary>
	public async Task OnSaveData()
	{
		await AddressChanged.InvokeAsync(_addressCopy);
		await OnChange.InvokeAsync(_addressCopy);
		Address = _addressCopy;
		CloseManualAddressWindow();
	}

	/// <summary>
	/// Any unsaved edits in the window are thrown away by re-cloning the current Address.
	/// </summary>
	private void CloseManualAddressWindow()
	{
		_addressWindowIsVisible = false;
		_addressCopy = Address.JsonClone();
		StateHasChanged();
	}

	public override void OnViewModelChange()
	{
	}
}
