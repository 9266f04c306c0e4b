/*
 * A Blazor component builds its markup by hand in a render tree: a modal Telerik window holding a
 * read-only comments box, three checkboxes, a call type radio set, a date picker, a dropdown of
 * people, time dropdowns, and Create and Cancel buttons. Whether the window shows rests on the one
 * _visible field. OnInitialized sets it false and Show sets it true and re-renders. The window's
 * own close, Create and Cancel each set it false again. Of all the inputs, only the comments
 * textarea is tied to a field in this class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Notes;

/// <summary>
/// Modal to create a scheduled call
/// </summary>
public class CpScheduleCallModal : ComponentBase
{
	/// <summary>
	/// Styles for the telerik radio list, which can't be isolated
	/// </summary>
	private const string RadioListStyles =
		"<style>\r\n" +
		"\t/*telerik component styles don't work when in scss isolated*/\r\n" +
		"\t.k-radio-list {\r\n" +
		"\t\tflex-direction: row;\r\n" +
		"\t\twidth: 55%;\r\n" +
		"\t\tjustify-content: space-between;\r\n" +
		"\t}\r\n\r\n" +
		"\t.k-radio-item, .k-radio-list-item {\r\n" +
		"\t\tmargin-right: 1rem;\r\n" +
		"\t\tflex-direction: column-reverse;\r\n" +
		"\t}\r\n\r\n" +
		"\t.k-radio:checked, .k-radio.k-checked {\r\n" +
		"\t\tborder-color: #0075ff;\r\n" +
		"\t\tcolor: white;\r\n" +
		"\t\tbackground-color: #0075ff;\r\n" +
		"\t}\r\n" +
		"</style>";

	/// <summary>
	/// People a call can be scheduled for
	/// </summary>
	private static readonly (string Value, string Text)[] ScheduleForOptions =
	{
		("-1", "Select One"),
		("1547", "Alex Sample (CaseOwner)"),
		("4668", "Jordan Example"),
		("4590", "Casey Placeholder"),
		("4053", "Morgan Demo")
	};

	/// <summary>
	/// Whether or not the modal is visible
	/// </summary>
	private bool _visible { get; set; }

	/// <summary>
	/// Find some static claimant data to use
	/// </summary>
	[CascadingParameter]
	public ClaimantNoteResult ClaimNoteData { get; set; }

	/// <summary>
	/// Automatically generated comments that should be attached
	/// to this scheduled call
	/// </summary>
	private string _comments { get; set; }

	/// <summary>
	/// Render the modal window
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Sequence numbers are fixed constants so the renderer can match frames between renders.
		// Each must stay unique and in rising order within its method, or within the region or
		// fragment that holds it.
		builder.OpenComponent<TelerikWindow>(0);
		builder.AddComponentParameter(1, "Modal", true);
		builder.AddComponentParameter(2, "CloseOnOverlayClick", true);
		// Visible and VisibleChanged form a two-way binding. When the window closes itself (the
		// Close action or an overlay click), it calls the callback, which clears _visible. Because
		// the callback is created with this as receiver, this component re-renders afterwards.
		builder.AddComponentParameter(3, "Visible", _visible);
		builder.AddComponentParameter(4, "VisibleChanged",
			EventCallback.Factory.Create<bool>(this, (bool value) => { _visible = value; }));
		builder.AddComponentParameter(5, "WindowTitle",
			(RenderFragment)(title => title.AddContent(0, "Create A Scheduled Call")));
		builder.AddComponentParameter(6, "WindowActions", (RenderFragment)(actions =>
		{
			actions.OpenComponent<WindowAction>(0);
			actions.AddComponentParameter(1, "Name", "Close");
			actions.CloseComponent();
		}));
		// The method group becomes a RenderFragment that runs with its own builder, so its
		// sequence numbers start again at 0 without clashing with the ones here.
		builder.AddComponentParameter(7, "WindowContent", (RenderFragment)BuildWindowContent);
		builder.CloseComponent();

		// The style block is emitted on every render beside the window, not inside it.
		builder.AddMarkupContent(8, RadioListStyles);
	}

	/// <summary>
	/// Render the body of the modal window
	/// </summary>
	private void BuildWindowContent(RenderTreeBuilder builder)
	{
		// Comments and sharing options
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "comments");

		builder.OpenElement(2, "div");
		builder.AddMarkupContent(3, "<label>Comments</label>");
		builder.OpenElement(4, "textarea");
		// This overload with no value adds readonly as a boolean attribute.
		builder.AddAttribute(5, "readonly");
		builder.AddAttribute(6, "name", "comments");
		builder.AddAttribute(7, "cols", "50");
		builder.AddAttribute(8, "rows", "10");
		// These three calls spell out by hand what @bind produces: the formatted value, an
		// onchange binder that writes back into _comments, and SetUpdatesAttributeName, which
		// marks value as changed by the browser so diffing handles it properly.
		builder.AddAttribute(9, "value", BindConverter.FormatValue(_comments));
		builder.AddAttribute(10, "onchange",
			EventCallback.Factory.CreateBinder(this, value => { _comments = value; }, _comments));
		builder.SetUpdatesAttributeName("value");
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(11, "div");
		// Each checkbox sits in its own region (see AddCheckBox), so 12, 13 and 14 only need to be
		// unique at this level.
		AddCheckBox(builder, 12, "Share with Benefit Specialist");
		AddCheckBox(builder, 13, "Share with CaseOwner");
		AddCheckBox(builder, 14, "Mark As High Priority");
		builder.CloseElement();

		builder.CloseElement();

		builder.AddMarkupContent(15, "<hr>");

		// Call type
		builder.OpenElement(16, "div");
		builder.AddAttribute(17, "class", "call-controls");
		builder.OpenComponent<FtEnumRadioSet<CallTypeIds>>(18);
		builder.CloseComponent();
		AddCheckBox(builder, 19, "Schedule For Me");
		builder.CloseElement();

		// Date, person and time
		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "schedule-controls");

		builder.OpenElement(22, "div");
		builder.AddAttribute(23, "class", "call");
		builder.AddMarkupContent(24, "<label>Call Date</label>");
		builder.OpenComponent<TelerikDatePicker<DateTime?>>(25);
		builder.CloseComponent();
		builder.AddMarkupContent(26, "<label>Schedule For</label>");
		builder.OpenElement(27, "select");
		builder.AddAttribute(28, "id", "schedule-for");
		// The loop reuses sequences 29 to 31 for every option, which loops allow. With no keys,
		// options are matched by position. The "-1" entry comes first, so the browser shows it
		// until something is picked.
		foreach (var option in ScheduleForOptions)
		{
			builder.OpenElement(29, "option");
			builder.AddAttribute(30, "value", option.Value);
			builder.AddContent(31, option.Text);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(32, "div");
		builder.AddAttribute(33, "class", "time");
		builder.AddMarkupContent(34, "<h5>Select the <strong>Exact Time</strong></h5>");
		builder.OpenElement(35, "div");
		builder.AddAttribute(36, "class", "exact-time");
		// For example, this emits div > label "Hour" + select with options 1, 2, 3 and 4. No value
		// attribute is set, so each option's value is its text.
		AddLabeledSelect(builder, 37, "Hour", "1", "2", "3", "4");
		AddLabeledSelect(builder, 38, "Minute", "00", "15", "30", "45");
		// The escaped backslash makes the label read AM\PM.
		AddLabeledSelect(builder, 39, "AM\\PM", "AM", "PM");
		builder.CloseElement();
		AddLabeledSelect(builder, 40, "Time of Day", "Morning", "Afternoon", "Evening");
		builder.CloseElement();

		builder.CloseElement();

		builder.AddMarkupContent(41, "<hr>");

		// Buttons
		builder.OpenElement(42, "div");
		builder.AddAttribute(43, "class", "button-controls");

		builder.OpenElement(44, "button");
		builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Create));
		builder.AddAttribute(46, "class", "btn btn-secondary");
		builder.AddContent(47, "Create");
		builder.CloseElement();

		builder.OpenElement(48, "button");
		builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
		builder.AddAttribute(50, "class", "btn btn-secondary");
		builder.AddContent(51, "Cancel");
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Render a labeled checkbox
	/// </summary>
	private static void AddCheckBox(RenderTreeBuilder builder, int sequence, string label)
	{
		// A region gives this helper its own sequence space, so the same fixed 0 and 1 inside it
		// are safe across the several calls made with different outer numbers.
		builder.OpenRegion(sequence);
		builder.OpenComponent<FtCheckBox>(0);
		builder.AddComponentParameter(1, "Label", label);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Render a label followed by a drop down with the given options
	/// </summary>
	private static void AddLabeledSelect(RenderTreeBuilder builder, int sequence, string label, params string[] options)
	{
		// The same region approach lets the inner sequence numbers 0 to 5 repeat across every
		// labeled select.
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.OpenElement(1, "label");
		builder.AddContent(2, label);
		builder.CloseElement();
		builder.OpenElement(3, "select");
		foreach (var option in options)
		{
			builder.OpenElement(4, "option");
			builder.AddContent(5, option);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Set the visibility false on start
	/// </summary>
	protected override void OnInitialized()
	{
		base.OnInitialized();
		
		// This runs once, before the first render. The field already defaults to false, so this
		// only makes the starting state explicit.
		_visible = false;
	}

	/// <summary>
	/// Show the modal on command
	/// </summary>
	public void Show()
	{
		// Show is public and is called from outside this component's own event handlers. Nothing
		// triggers a render on its own, so StateHasChanged is needed to show the window.
		_visible = true;

		StateHasChanged();
	}

	private void CallType()
	{

	}

	/// <summary>
	/// Begin the process of creating a scheduled call
	/// </summary>
	private void Create()
	{
		// Create only hides the window. The re-render after the button's EventCallback removes it;
		// no values from the form are read.
		_visible = false;
	}

	/// <summary>
	/// Cancel the call creation and hide the modal
	/// </summary>
	private void Cancel()
	{
		// Logged at Debug level, so it appears only when that level is enabled for this category.
		Logger.LogDebug("Call Canceled");

		_visible = false;
	}

	/// <summary>
	/// Filled by dependency injection before the component's lifecycle methods run. Here it is used
	/// only by Cancel.
	/// </summary>
	[Inject]
	private ILogger<CpScheduleCallModal> Logger { get; set; }
}
