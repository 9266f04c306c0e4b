/*
 * Renders a filterable country drop-down fed by the geography view model, and shows a loader until
 * that view model is loaded. BindDropDown copies the view model's country items into a private
 * dictionary with USA first, and leaves USA out when it is disabled. It runs at initialization and
 * again from OnViewModelChange. The selected code is held in Value, and changes from the inner
 * list are passed to the parent through OnChange and ValueChanged.
 */
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using static Jaldalia.Business.Utilities.Extensions.StringExtensions;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public class FtCountrySelectList : ComponentViewModelBase<GeographyViewModel>
{
	/// <summary>
	/// Country code to display text, rebuilt by BindDropDown. It stays null until the view model
	/// has items.
	/// </summary>
	private Dictionary<string, string> _data;

	[Parameter]
	public string Id { get; set; }

	[Parameter]
	public bool UsaEnabled { get; set; } = true;
	
	[Parameter]
	public string DefaultValue { get; set; }

	[Parameter]
	public string Value { get; set; }

	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	[Parameter]
	public EventCallback<string> OnChange { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<Loader>(0);
		__builder.AddComponentParameter(1, "ViewModel", (IViewModel)ViewModel);
		__builder.CloseComponent();

		// The loader is always rendered. The select list only appears once the view model reports
		// it is loaded.
		if (!ViewModel.IsLoaded)
		{
			return;
		}

		__builder.OpenComponent<FtDictionarySelectList<string>>(2);
		__builder.AddComponentParameter(3, "Id", Id);
		__builder.AddComponentParameter(4, "Data", _data);
		// The inner list's OnChange goes through OnValueChanged, so both parent callbacks fire.
		// Its ValueChanged below only updates Value locally.
		__builder.AddComponentParameter(5, "OnChange", EventCallback.Factory.Create<string>(this, new Func<string, Task>(OnValueChanged)));
		__builder.AddComponentParameter(6, "Filterable", true);
		__builder.AddComponentParameter(7, "Value", Value);
		__builder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<string>(this, EventCallback.Factory.CreateInferred<string>(this, (Action<string>)(__value => Value = __value), Value)));
		__builder.CloseComponent();
	}

	protected override async Task OnInitializedAsync()
	{
		// A caller-supplied Value wins over DefaultValue.
		Value ??= DefaultValue;

		BindDropDown();

		// Replays a preset or default selection through the callbacks, so the parent learns of it
		// at startup.
		if (Value.HasContent())
		{
			await OnValueChanged(Value);
		}

        await base.OnInitializedAsync();
	}


	/// <summary>
	/// Stores the new code, then notifies OnChange before ValueChanged.
	/// </summary>
	protected async Task OnValueChanged(string value)
	{
		Value = value;

		await OnChange.InvokeAsync(value);
		await ValueChanged.InvokeAsync(value);
	}

	public override void OnViewModelChange()
	{
		BindDropDown();
	}

	/// <summary>
	/// Does nothing while the view model has no items, which leaves any earlier list in place.
	/// </summary>
	private void BindDropDown()
	{
		if (ViewModel.CountryDropDownItems == null)
		{
			return;
		}

		// Keys equal to "USA" sort first because false orders before true, and the rest follow by
		// display text. For example, CAN/Canada, USA/United States and MEX/Mexico become USA,
		// Canada, Mexico.
		_data = new Dictionary<string, string>(ViewModel.CountryDropDownItems.OrderBy(o => o.Key != "USA").ThenBy(t => t.Value));

		if (!UsaEnabled)
		{
			if (_data.ContainsKey("USA"))
			{
				_data.Remove("USA");
			}
		}
	}
}
