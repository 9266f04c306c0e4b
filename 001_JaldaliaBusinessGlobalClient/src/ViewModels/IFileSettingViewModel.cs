/*
 * View model reporting a maximum file size as a long and a maximum file count.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IFileSettingViewModel : IViewModel
{
	long GetMaxFileSize();

	int GetMaxAllowedFiles();
}
