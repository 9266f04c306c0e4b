/*
 * Load parameters for a dynamic form, optionally tied to a claimant carrier product and a document
 * key.
 */
namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class LoadDynamicFormParameters : ILoadParameters
    {
        public LoadDynamicFormParameters(int dynamicFormId, int? claimantCarrierProductId = null, int? documentKeyId = null)
        {
            DynamicFormId = dynamicFormId;
            ClaimantCarrierProductId = claimantCarrierProductId;
            DocumentKeyId = documentKeyId;
            TriggerOnChanged = true;
        }

        public int DynamicFormId { get; set; }
        public int? ClaimantCarrierProductId { get; set; }
        /// <summary>
        /// Has no setter, so it can only be given through the constructor.
        /// </summary>
        public int? DocumentKeyId { get; }
        public bool ForceReload { get; set; } = false;
        /// <summary>
        /// The constructor overrides this initializer, so instances start with TriggerOnChanged
        /// true.
        /// </summary>
        public bool TriggerOnChanged { get; set; } = false;
    }
}
