/*
 * Describes a stored file by its name, content type, data stream and attachment details.
 */
namespace Jaldalia.Business.Services.Interfaces
{
	using System.IO;

	public interface IRepositoryFile
	{
		string FileName { get; set; }

		string ContentType { get; set; }

		Stream InputStream { get; set; }

		/// <summary>
		/// Nullable, so a file may have no attachment id.
		/// </summary>
		long? AttachmentId { get; set; }

		string AttachmentName { get; set; }

		//Used for future expansion
		string FilePath { set; get; }
	}
}
