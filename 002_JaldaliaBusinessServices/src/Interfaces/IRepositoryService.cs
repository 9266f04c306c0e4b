/*
 * Exposes one IRepositoryTypeService per repository type, each able to get, save and archive
 * files.
 */
namespace Jaldalia.Business.Services.Interfaces
{
    public interface IRepositoryService : IJaldaliaService
    {
        IRepositoryTypeService Attachments { get; }
        IRepositoryTypeService CustomCarrierDocuments { get; }
        IRepositoryTypeService IncompleteDocument { get; }
        IRepositoryTypeService Kofax { get; }
        IRepositoryTypeService Validator { get; }
    }
}
