#region

using System.Collections.Generic;
using System.Threading.Tasks;
using Jaldalia.Business.Services.Models;

#endregion

namespace Jaldalia.Business.Services.Interfaces
{
    /// <summary>
    /// Stamps field values onto a custom carrier document. The values come either from a document
    /// key or from an explicit list, and the result is PDF bytes.
    /// </summary>
    public interface IDocumentService : IJaldaliaService
    {
        /// <summary>
        /// The will Stamp a CarrierDocument and drop or reorder the Page that were stamped, drops are if the page isStampable
        /// </summary>
        /// <param name="documentKeyId">The questionaire Add or RateSummaryKeyid to pull default datavalues</param>
        /// <param name="customCarrierDocumentId">The Document containing the fields to stamp</param>
        /// <param name="drawGrid">Used for debugging</param>
        /// <returns></returns>
        ServiceResponse<byte[]> Stamp(int documentKeyId, int customCarrierDocumentId,
            bool drawGrid);

        /// <summary>
        /// The will Stamp a CarrierDocument and drop or reorder the Page that were stamped, drops are if the page isStampable
        /// </summary>
        /// <param name="customCarrierDocumentId">The Document containing the fields to stamp</param>
        /// <param name="documentValues">The field data to be stamped to the document</param>
        /// <returns></returns>
        ServiceResponse<byte[]> Stamp(int customCarrierDocumentId, IEnumerable<IStampDocumentValue> documentValues);

        /// <summary>
        /// The will Stamp a CarrierDocument and drop or reorder the Page that were stamped, drops are if the page isStampable
        /// </summary>
        /// <param name="documentKeyId">The questionaire Add or RateSummaryKeyid to pull default datavalues</param>
        /// <param name="customCarrierDocumentId">The Document containing the fields to stamp</param>
        /// <param name="drawGrid">Used for debugging</param>
        /// <returns></returns>
        Task<ServiceResponse<byte[]>> StampAsync(int documentKeyId, int customCarrierDocumentId,
            bool drawGrid);

        /// <summary>
        /// The will Stamp a CarrierDocument and drop or reorder the Page that were stamped, drops are if the page isStampable
        /// </summary>
        /// <param name="customCarrierDocumentId">The Document containing the fields to stamp</param>
        /// <param name="documentValues">The field data to be stamped to the document</param>
        /// <returns></returns>
        Task<ServiceResponse<byte[]>> StampAsync(int customCarrierDocumentId, IEnumerable<IStampDocumentValue> documentValues);
    }
}
