/*
 * Asynchronous search that returns items of T for a query string.
 */
namespace Jaldalia.Business.Global.Client.Services;

public interface ISearchService<T>
{
	Task<IEnumerable<T>> Search(string q);
}
