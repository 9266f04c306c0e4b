/*
 * Holds one caseworker's settings for one carrier product: whether it is enabled, and which
 * permissions, role group, user type and correspondence access level apply.
 */
namespace Jaldalia.Business.Models.BusinessModels.CaseworkerModels
{
    public class CaseworkerCarrierProduct
    {
        public int Id { get; set; }
        public int CaseWorkerId { get; set; }
        public int CarrierProductId { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Nullable, so null is a third state beside true and false.
        /// </summary>
        public bool? AllowToViewAllClaimants { get; set; }
        public int? InsuranceAgencyRoleGroupId { get; set; }
        public int? CaseWorkerUserTypeId { get; set; }
        public bool AllowToDeleteNotes { get; set; }
        public bool ReportManager { get; set; }
        public int? CorrespondenceAccessLevelId { get; set; }
        public bool AllowExportOfData { get; set; }
    }
}
