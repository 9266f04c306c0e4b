/*
 * Message kinds with short display names; Information and Warning are aliases that share Info's
 * and Alert's values and names.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Global.Client.ViewModels;

public enum ClientMessageType
{
	[Display(ShortName = "info")] Info,
	[Display(ShortName = "alert")] Alert,
	[Display(ShortName = "error")] Error,
	[Display(ShortName = "confirm")] Confirm,
	[Display(ShortName = "info")] Information = Info,
	[Display(ShortName = "alert")] Warning = Alert
}
