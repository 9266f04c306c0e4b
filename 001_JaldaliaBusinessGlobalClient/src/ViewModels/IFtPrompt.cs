/*
 * Prompt API with one overload for each number of dropdown filters, from none to three. Each
 * filter is a dictionary keyed by that filter's value type, and both button callbacks take one
 * nullable value per filter, in filter order.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

/// <summary>
///     Collection of methods for creating FtPrompts.
/// </summary>
public interface IFtPrompt
{
	/// <summary>
	/// Plain prompt in which only the first button's handler is required; the second handler and
	/// both labels default to null.
	/// </summary>
	void Show(string promptTitle, string message, Func<Task> button1Clicked,
		Func<Task>? button2Clicked = null,
		string? button1Label = null, string? button2Label = null);

	void Show<TValue>(string promptTitle, string message, Func<TValue?, Task> button1Clicked,
		Dictionary<TValue, string> dropdownFilter1,
		Func<TValue?, Task>? button2Clicked = null, string? button1Label = null, string? button2Label = null,
		TValue? filter1InitialValue = default);

	void Show<TValue, TValue2>(string promptTitle, string message, Func<TValue?, TValue2?, Task> button1Clicked,
		Dictionary<TValue, string> dropdownFilter1, Dictionary<TValue2, string> dropdownFilter2,
		Func<TValue?, TValue2?, Task>? button2Clicked = null, string? button1Label = null, string? button2Label = null,
		TValue? filter1InitialValue = default, TValue2? filter2InitialValue = default);

	/// <summary>
	/// Three-filter form, in which the three initial values, the second handler and both labels are
	/// optional.
	/// </summary>
	void Show<TValue, TValue2, TValue3>(string promptTitle, string message,
		Func<TValue?, TValue2?, TValue3?, Task> button1Clicked,
		Dictionary<TValue, string> dropdownFilter1, Dictionary<TValue2, string> dropdownFilter2,
		Dictionary<TValue3, string> dropdownFilter3,
		Func<TValue?, TValue2?, TValue3?, Task>? button2Clicked = null, string? button1Label = null,
		string? button2Label = null, TValue? filter1InitialValue = default, TValue2? filter2InitialValue = default,
		TValue3? filter3InitialValue = default);
}
