namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.Dalbetix
{
    /// <summary>
    /// Dalbetix case data held in public fields, not properties.
    /// </summary>
    public class CaseDetails
    {
        public int Id;
        public string CaseIdNumber;
        /// <summary>
        /// Not nullable, unlike TermDate, so it defaults to DateTime.MinValue when unset.
        /// </summary>
        public DateTime EffectiveDate;
        public string SitusState;
        public string CaseStatus;
        public DateTime? TermDate;
        public string CaseName;
        public int? EmployerAccountId;
    }
}
