using Jaldalia.Business.Models.BusinessModels.Document;

namespace Jaldalia.Business.Global.Client.ViewModels;

public interface ISupportingDocumentUploader
{
	/// <summary>
	/// Launches a modal over the page to show the document uploader.
	/// </summary>
	/// <param name="claimSetId"></param>
	Task ShowUploader(int? claimSetId, int? claimantCarrierProductId, IEnumerable<int> carrierProductIds,
		Func<DocumentRecord, Task>? onUploadComplete = null);
}
