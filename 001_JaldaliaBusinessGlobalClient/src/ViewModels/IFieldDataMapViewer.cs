namespace Jaldalia.Business.Global.Client.ViewModels;

/// <summary>
/// The view model behind the field-data-map page.
/// </summary>
public interface IFieldDataMapViewer
{
}
