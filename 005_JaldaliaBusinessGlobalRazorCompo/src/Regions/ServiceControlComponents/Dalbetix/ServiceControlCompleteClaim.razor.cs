/*
 * Shows a window that collects the employer's certification, contact details and signature to
 * complete a claim, then runs ExecuteServiceControl. RenderAsync opens the window and seeds the
 * beneficiary flag from the selected button's data. BuildRenderTree and BuildWindowContent draw
 * the form, binding each input both ways through Bind, either to a local flag or to RequestObject.
 * Complete stays disabled until the certification box is ticked, and also the acknowledgement box
 * when some coverages lack a beneficiary. Clicking it validates RequestObject and executes only
 * when no error message results. Cancel and the close button just hide the window through
 * OnSuccess.
 */
using Fluxor;
using Fluxor.Blazor.Web.Components;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using static Jaldalia.Business.Utilities.Extensions.StringExtensions;
using Jaldalia.Business.WebUtilities;
using System.Linq.Expressions;
using System.Reflection.Metadata;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Dalbetix;

public class ServiceControlCompleteClaim : SvcBtnBase<CompleteClaimRequest>
{
	/// <summary>
	/// Scoped-style attribute added to every element. It must match the attribute written inside
	/// the label markup strings below, or those elements lose the component's styles.
	/// </summary>
	private const string CssScope = "b-t1qrwfpw6a";

	/// <summary>
	/// Starts false, so Complete is disabled until the certification box is ticked.
	/// </summary>
	private bool? _submitEnabled { get; set; } = false;
	private bool? _submitEnabledCoveragesHaveBenes { get; set; }
	/// <summary>
	/// Only an explicit false disables submission. A null flag counts as satisfied, because null ==
	/// false is false for bool?.
	/// </summary>
	private bool _submitDisabled => _submitEnabled == false || _submitEnabledCoveragesHaveBenes == false;
	/// <summary>
	/// The acknowledgement row is hidden when every coverage has a beneficiary. In that case
	/// RenderAsync has already set its flag to true, so the hidden box never blocks submission.
	/// </summary>
	private bool? _hiddenCoveragesHaveBenes => _allCoveragesHaveBenes;
	
	
	/// <summary>
	/// Closes the window and clears the selected button. It also serves as the handler for Cancel
	/// and for the window's close button.
	/// </summary>
	internal override async Task OnSuccess()
	{
		IsVisible = false;
		SelectedButton = null;
		await Task.CompletedTask;
	}

	private async Task CheckThenExecuteServiceControl()
	{
		// CheckValues fills ErrorMessage when the request is incomplete. That text is shown in the
		// error row and stops the request from being sent.
		RequestObject.CheckValues();
		if (string.IsNullOrWhiteSpace(RequestObject.ErrorMessage))
		{
			await ExecuteServiceControl();
		}
	}

	/// <summary>
	/// Read from the selected button's data on every access, so it needs SelectedButton to be set.
	/// </summary>
	private bool _allCoveragesHaveBenes => SelectedButton.Data["AllCoveragesHaveBenes"].GetValue<bool>(); 
	private string _messageCoveragesHaveBenes
	{
		get{
			if (!_allCoveragesHaveBenes)
			{
				return "I acknowledge that not all coverages have a beneficiary assigned.";
			}
			else{
				return "Our records indicate, all coverages have beneficiary assigned.";
			}
		}	
	}
	
	internal override async Task RenderAsync()
	{
		IsVisible = true;
		
		// Seeds the acknowledgement from the data. When some coverage lacks a beneficiary this is
		// false, which keeps Complete disabled until the user ticks the box.
		_submitEnabledCoveragesHaveBenes = _allCoveragesHaveBenes;
		
		// Re-renders so the window appears with the new visibility and flag.
		StateHasChanged();
	}

	/// <summary>
	/// Wraps a setter as a change callback owned by this component. The component then re-renders
	/// after a child reports a new value, which gives two-way binding for each field.
	/// </summary>
	private EventCallback<T> Bind<T>(Action<T> setter, T current)
	{
		return EventCallback.Factory.Create<T>(this, EventCallback.Factory.CreateInferred<T>(this, setter, current));
	}

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<CpWindow>(0);
		__builder.AddComponentParameter(1, "WindowTitle", SelectedButton?.DisplayDescription);
		__builder.AddComponentParameter(2, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OnSuccess)));
		__builder.AddComponentParameter(3, "Width", "700px");
		__builder.AddComponentParameter(4, "CanMaximize", false);
		__builder.AddComponentParameter(5, "CanMinimize", false);
		__builder.AddComponentParameter(6, "Visible", IsVisible);
		// Keeps IsVisible in step when the window changes its own visibility.
		__builder.AddComponentParameter(7, "VisibleChanged", Bind<bool>(value => IsVisible = value, IsVisible));
		__builder.AddAttribute(8, "ChildContent", (RenderFragment)BuildWindowContent);
		__builder.CloseComponent();
	}

	private void BuildWindowContent(RenderTreeBuilder builder)
	{
		// The window can render before a button is selected. Drawing nothing then also avoids
		// reading the selected button's data.
		if (SelectedButton == null)
		{
			return;
		}

		builder.OpenElement(9, "div");
		builder.AddAttribute(10, "class", "request-info-wrap");
		builder.AddAttribute(11, CssScope);

		builder.OpenElement(12, "div");
		builder.AddAttribute(13, "class", "form-wrap");
		builder.AddAttribute(14, CssScope);

		// beneficiary acknowledgement
		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "form-row in-line");
		// Binds the hidden attribute to the all-coverages flag, so the row disappears when that
		// flag is true.
		builder.AddAttribute(17, "hidden", (object)_hiddenCoveragesHaveBenes);
		builder.AddAttribute(18, CssScope);
		builder.OpenComponent<FtCheckBox>(19);
		builder.AddComponentParameter(20, "CheckBoxPosition", FtCheckBox.Position.Left);
		builder.AddComponentParameter(21, "RelativePosition", FtCheckBox.Position.Left);
		builder.AddComponentParameter(22, "Label", _messageCoveragesHaveBenes);
		builder.AddComponentParameter(23, "NullableValue", _submitEnabledCoveragesHaveBenes);
		// Unticking sets the flag to false, which disables Complete on the next render.
		builder.AddComponentParameter(24, "NullableValueChanged", Bind<bool?>(value => _submitEnabledCoveragesHaveBenes = value, _submitEnabledCoveragesHaveBenes));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(25, "\t\t\t\t\t\r\n\t\t\t\t");

		// employer statement certification
		builder.OpenElement(26, "div");
		builder.AddAttribute(27, "class", "form-row in-line");
		builder.AddAttribute(28, CssScope);
		builder.OpenComponent<FtCheckBox>(29);
		builder.AddComponentParameter(30, "CheckBoxPosition", FtCheckBox.Position.Left);
		builder.AddComponentParameter(31, "RelativePosition", FtCheckBox.Position.Left);
		builder.AddComponentParameter(32, "Label", "I hereby certify that the information provided on the Employer Statment is true and complete, according to the records of the Employer.");
		builder.AddComponentParameter(33, "NullableValue", _submitEnabled);
		// Ticking this box is required before Complete becomes enabled.
		builder.AddComponentParameter(34, "NullableValueChanged", Bind<bool?>(value => _submitEnabled = value, _submitEnabled));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(35, "\t\t\t\t\r\n\t\t\t\t");

		// name
		builder.OpenElement(36, "div");
		builder.AddAttribute(37, "class", "form-row in-line");
		builder.AddAttribute(38, CssScope);
		builder.AddMarkupContent(39, "<label b-t1qrwfpw6a>Name:</label>\r\n\t\t\t\t\t");
		builder.OpenComponent<FtTextBox>(40);
		builder.AddComponentParameter(41, "Value", RequestObject.Name);
		// Each contact field writes straight into RequestObject, which CheckValues later
		// validates.
		builder.AddComponentParameter(42, "ValueChanged", Bind<string>(value => RequestObject.Name = value, RequestObject.Name));
		builder.AddComponentParameter(43, "ValueExpression", (Expression<Func<string>>)(() => RequestObject.Name));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(44, "\r\n\t\t\t\t");

		// phone
		builder.OpenElement(45, "div");
		builder.AddAttribute(46, "class", "form-row in-line");
		builder.AddAttribute(47, CssScope);
		builder.AddMarkupContent(48, "<label b-t1qrwfpw6a>Phone:</label>\r\n\t\t\t\t\t");
		builder.OpenComponent<FtPhoneNumber>(49);
		builder.AddComponentParameter(50, "Value", RequestObject.Phone);
		builder.AddComponentParameter(51, "ValueChanged", Bind<string>(value => RequestObject.Phone = value, RequestObject.Phone));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(52, "\r\n\t\t\t\t");

		// email
		builder.OpenElement(53, "div");
		builder.AddAttribute(54, "class", "form-row in-line");
		builder.AddAttribute(55, CssScope);
		builder.AddMarkupContent(56, "<label b-t1qrwfpw6a>Email:</label>\r\n\t\t\t\t\t");
		builder.OpenComponent<FtEmailAddress>(57);
		builder.AddComponentParameter(58, "Value", RequestObject.Email);
		builder.AddComponentParameter(59, "ValueChanged", Bind<string>(value => RequestObject.Email = value, RequestObject.Email));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(60, "\r\n\t\t\t\t");

		// title
		builder.OpenElement(61, "div");
		builder.AddAttribute(62, "class", "form-row in-line");
		builder.AddAttribute(63, CssScope);
		builder.AddMarkupContent(64, "<label b-t1qrwfpw6a>Title:</label>\r\n\t\t\t\t\t");
		builder.OpenComponent<FtTextBox>(65);
		builder.AddComponentParameter(66, "Value", RequestObject.Title);
		builder.AddComponentParameter(67, "ValueChanged", Bind<string>(value => RequestObject.Title = value, RequestObject.Title));
		builder.AddComponentParameter(68, "ValueExpression", (Expression<Func<string>>)(() => RequestObject.Title));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(69, "\r\n\t\t\t\t");

		// signature
		builder.AddMarkupContent(70, "<div class=\"form-row\" b-t1qrwfpw6a><label b-t1qrwfpw6a>Signature:</label></div>\r\n\t\t\t\t");
		builder.OpenElement(71, "div");
		builder.AddAttribute(72, "class", "form-row");
		builder.AddAttribute(73, CssScope);
		builder.OpenComponent<FtSignature>(74);
		builder.AddComponentParameter(75, "Value", RequestObject.Signature);
		builder.AddComponentParameter(76, "ValueChanged", Bind<string>(value => RequestObject.Signature = value, RequestObject.Signature));
		builder.AddComponentParameter(77, "ValueExpression", (Expression<Func<string>>)(() => RequestObject.Signature));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(78, "\t\t\t\t\r\n\t\t\t\t");

		// error message
		builder.OpenElement(79, "div");
		builder.AddAttribute(80, "class", "form-row");
		builder.AddAttribute(81, CssScope);
		builder.OpenElement(82, "span");
		builder.AddAttribute(83, "class", "error");
		builder.AddAttribute(84, CssScope);
		// Shows the message left by the last CheckValues call. It is empty when validation passed.
		builder.AddContent(85, RequestObject.ErrorMessage);
		builder.CloseElement();
		builder.CloseElement();

		// Closes the form area. The buttons sit after it inside the outer wrapper, which is closed
		// at the end.
		builder.CloseElement();
		builder.AddMarkupContent(86, "\r\n\t\t\t");

		// buttons
		builder.OpenElement(87, "div");
		builder.AddAttribute(88, "class", "complete-claim-buttons");
		builder.AddAttribute(89, CssScope);
		builder.OpenComponent<FtButton>(90);
		// Recomputed on each render from both checkbox flags.
		builder.AddComponentParameter(91, "IsDisabled", _submitDisabled);
		builder.AddComponentParameter(92, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(CheckThenExecuteServiceControl)));
		builder.AddComponentParameter(93, "Label", "Complete");
		builder.CloseComponent();
		builder.AddMarkupContent(94, "\r\n\t\t\t\t");
		builder.OpenComponent<FtButton>(95);
		// Cancel hides the window without validating or sending the request.
		builder.AddComponentParameter(96, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(OnSuccess)));
		builder.AddComponentParameter(97, "Label", "Cancel");
		builder.AddComponentParameter(98, "StyleType", FtButton.ButtonType.Secondary);
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();
	}
}
