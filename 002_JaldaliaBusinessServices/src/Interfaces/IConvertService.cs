using Jaldalia.Business.Services.Models;
using System.IO;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.Interfaces
{
    /// <summary>
    /// Turns a file, given as a path, bytes or a stream, into PDF bytes. The sync and async forms
    /// mirror each other.
    /// </summary>
    public interface IConvertService
    {

        /// <summary>
        /// Converts the Contents of a file to a PDF (if we can)
        /// </summary>
        /// <param name="filePath">Full file path</param>
        /// <returns>ServiceResponse with the contents from .ToString()</returns>
        Task<ServiceResponse<byte[]>> ToPdfAsync(string filePath);

        /// <summary>
        /// Converts the Contents of a file to a PDF (if we can)
        /// </summary>
        /// <param name="filePath">Full file path</param>
        /// <returns>ServiceResponse with the contents from .ToString()</returns>
        ServiceResponse<byte[]> ToPdf(string filePath);

        /// <summary>
        /// Converts the Contents of a file to a PDF (if we can)
        /// </summary>
        /// <param name="fileBytes">Contents of the file</param>
        /// <param name="fileName">The file name we will save as</param>
        /// <returns>ServiceResponse with the contents from .ToString()</returns>
        Task<ServiceResponse<byte[]>> ToPdfAsync(byte[] fileBytes, string fileName);

        /// <summary>
        /// Converts the Contents of a file to a PDF (if we can)
        /// </summary>
        /// <param name="fileBytes">Contents of the file</param>
        /// <param name="fileName">The file name we will save as</param>
        /// <returns>ServiceResponse with the contents from .ToString()</returns>
        ServiceResponse<byte[]> ToPdf(byte[] fileBytes, string fileName);

        /// <summary>
        /// Converts the Contents of a file to a PDF (if we can)
        /// </summary>
        /// <param name="stream">Contents of the file</param>
        /// <param name="fileName">The file name we will save as</param>
        /// <returns>ServiceResponse with the contents from .ToString()</returns>
        Task<ServiceResponse<byte[]>> ToPdfAsync(Stream stream, string fileName);

        /// <summary>
        /// Converts the Contents of a file to a PDF (if we can)
        /// </summary>
        /// <param name="stream">Contents of the file</param>
        /// <param name="fileName">The file name we will save as</param>
        /// <returns>ServiceResponse with the contents from .ToString()</returns>
        ServiceResponse<byte[]> ToPdf(Stream stream, string fileName);

    }
}
