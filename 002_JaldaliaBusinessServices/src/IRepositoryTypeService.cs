using System.Threading.Tasks;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services
{
	/// <summary>
	/// A single type of repository.  Kofax, Attachments, etc
	/// </summary>
	/// <remarks>
	/// No PDF support, wrap with TypedService Or Extend this
	/// </remarks>
	public interface IRepositoryTypeService
    {

		/// <summary>
		/// Get a stored repository file by Id
		/// </summary>
		/// <param name="id">RepositoryFileId in DB</param>
		/// <returns>ServiceResponse with Data set to FileContents</returns>
		Task<ServiceResponse<IRepositoryFile>> GetFileAsync(string id);


        /// <summary>
        /// Saves the IRepositoryFile
        /// </summary>
        /// <param name="file">IRepositoryFile to save</param>
        /// <returns>ServiceResponse with Data set to the Id of the Inserted record</returns>
        Task<ServiceResponse<string>> SaveFileAsync(IRepositoryFile file, bool archive = false);


		/// <summary>
		/// Get a stored repository file by Id and doesn't require casting after.  If cast issue we will return new object
		/// </summary>
		/// <typeparam name="T">The IRepositoryFile Type we want returned</typeparam>
		/// <param name="id">RepositoryFileId in DB</param>
		/// <returns>ServiceResponse with Data set to FileContents</returns>
		Task<ServiceResponse<T>> GetFileAsync<T>(string id) where T : IRepositoryFile, new();


        /// <summary>
        /// Archives a record, getting it from the current Repository table to the archive table
        /// </summary>
        /// <param name="id">id to archive</param>
        /// <returns>ServiceResponse</returns>
        Task<ServiceResponse<string>> ArchiveFileAsync(string id);


		/// <summary>
		/// Get a stored repository file by Id
		/// </summary>
		/// <param name="id">RepositoryFileId in DB</param>
		/// <returns>ServiceResponse with Data set to FileContents</returns>
		ServiceResponse<IRepositoryFile> GetFile(string id);


        /// <summary>
        /// Saves the IRepositoryFile
        /// </summary>
        /// <param name="file">IRepositoryFile to save</param>
        /// <returns>ServiceResponse with Data set to the Id of the Inserted record</returns>
        ServiceResponse<string> SaveFile(IRepositoryFile file, bool archive = false);

        /// <summary>
        /// Get a stored repository file by Id and doesn't require casting after.  If cast issue we will return new object
        /// </summary>
        /// <typeparam name="T">The IRepositoryFile Type we want returned</typeparam>
        /// <param name="id">RepositoryFileId in DB</param>
        /// <returns>ServiceResponse with Data set to FileContents</returns>
        ServiceResponse<T> GetFile<T>(string id) where T : IRepositoryFile, new();


        /// <summary>
        /// Archives a record, getting it from the current Repository table to the archive table
        /// </summary>
        /// <param name="id">id to archive</param>
        /// <returns>ServiceResponse</returns>
        ServiceResponse<string> ArchiveFile(string id);


        /// <summary>
        /// Identifies the repository this service works against.
        /// </summary>
        RepositoryType Type { get; }

    }
}
