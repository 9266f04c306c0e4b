namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.Dalbetix
{
    /// <summary>
    /// A Dalbetix plan and class coverage row for one employee group under a case.
    /// </summary>
    public class EmployeeGroupPlan
    {
        public int Id;
        public int CaseId;
        public string CoverageCode;
        public int ProductTypeId;
        public string CoverageType;
        public int ClaimantCoverageTypeId;
        public string PlanNumber;
        public string PlanDescription;
        public int? FundingMethodPlanId;
        public string ClassCode;
        public string ClassDescription;
        /// <summary>
        /// Both class dates are non-nullable, so an open-ended class cannot be stored as null.
        /// </summary>
        public DateTime ClassEffectiveDate;
        public DateTime ClassTermedDate;
        public int LossUnitId;
        public int EmployeeGroupId;
    }
}
