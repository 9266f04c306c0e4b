/*
 * Fetches one person by id through the person service and stores it in person; LoadAsync changes
 * neither the loading flags nor OnChange.
 */
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.BusinessModels;
namespace Jaldalia.Business.Global.Client.ViewModels;

public class PersonSummaryViewModel:IViewModel
{
    private readonly PersonService _personService;
    public Action? OnChange { get; set; }
    public Person? person { get; private set; }

    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }

    public async Task LoadAsync(int id)
    {
        person = await _personService.GetPersonAsync(id);
    }
}
