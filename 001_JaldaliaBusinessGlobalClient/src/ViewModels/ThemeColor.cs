/*
 * String constants for theme colors, each value being the lowercase form of its constant name,
 * suitable for string themeColor arguments such as the one IFtNotification.Show takes.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public static class ThemeColor
{
	public const string Base = "base";
	public const string Primary = "primary";
	public const string Secondary = "secondary";
	public const string Tertiary = "tertiary";
	public const string Info = "info";
	public const string Success = "success";
	public const string Warning = "warning";
	public const string Error = "error";
	public const string Dark = "dark";
	public const string Light = "light";
	public const string Inverse = "inverse";
}
