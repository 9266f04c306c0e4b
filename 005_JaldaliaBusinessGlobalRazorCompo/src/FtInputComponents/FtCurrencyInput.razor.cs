/*
 * Edits a nullable decimal amount through a plain text input. Value formats the number into text,
 * and the text setter parses typed input back into Value and raises ValueChanged, so both sides
 * stay in step.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public class FtCurrencyInput : ComponentBase
{
	private decimal? _value;
	private string _amountString;

	[Parameter]
	public decimal? Value
	{
		get => _value;
		set
		{
			_value = value;
			// The format depends on Disabled at the moment Value is set. For example, 1234.5 shows
			// as "$1,234.50" when disabled and as "1234.50" when editable. Null shows an empty
			// box.
			if (_value.HasValue)
			{
				if (Disabled)
				{
					_amountString = _value.Value.ToString("$#,##0.00");
				}
				else
				{
					_amountString = _value.Value.ToString("###0.00");
				}
			}
			else
			{
				_amountString = "";
			}
		}
	}
    
	[Parameter]
	public EventCallback<decimal?> ValueChanged { get; set; }
	[Parameter]
	public string CssClass { get; set; }
	
	[Parameter]
	public string Style { get; set; }
	
	[Parameter]
	public bool Disabled { get; set; }
		
	private string AmountString
	{
		get => _amountString;
		set
		{
			_amountString = value;
			// Dollar signs and commas are stripped before parsing, so "$1,234.50" becomes 1234.50.
			// Text that does not parse sets Value to null.
			if (decimal.TryParse(_amountString.Replace("$","").Replace(",",""), out var amount))
			{
				// Going through the Value setter rewrites _amountString into the canonical format,
				// so typed "1,234.5" is stored as "1234.50".
				Value = amount;
			}
			else
			{
				Value = null;
			}

			ValueChanged.InvokeAsync(Value);
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<InputText>(0);
		__builder.AddComponentParameter(1, "class", this.CssClass);
		__builder.AddComponentParameter(2, "style", this.Style);
		__builder.AddComponentParameter(3, "disabled", this.Disabled);
		__builder.AddComponentParameter(4, "Value", (object)this.AmountString);
		__builder.AddComponentParameter(5, "ValueChanged", (object)EventCallback.Factory.Create<string>((object)this, EventCallback.Factory.CreateInferred<string>((object)this, (Action<string>)(__value => this.AmountString = __value), this.AmountString)));
		// InputText is handed an expression for AmountString, which it uses to identify the field
		// it edits.
		__builder.AddComponentParameter(6, "ValueExpression", (object)((Expression<Func<string>>)(() => AmountString)));
		__builder.CloseComponent();
	}
}
