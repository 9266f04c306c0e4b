/*
 * Non-generic view of a prompt: up to three filter dictionaries and their selections typed as
 * object, plus the two button actions.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IPromptDetails
{
	bool HasFiltering { get; }

	Dictionary<object, string> DropdownFilter1 { get; }
	Dictionary<object, string> DropdownFilter2 { get; }
	Dictionary<object, string> DropdownFilter3 { get; }

	object? Filter1 { get; set; }
	object? Filter2 { get; set; }
	object? Filter3 { get; set; }

	Task Button1Clicked();
	Task Button2Clicked();
}
