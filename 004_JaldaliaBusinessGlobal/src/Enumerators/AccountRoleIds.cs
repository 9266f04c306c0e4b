/*
 * Names the numeric ids of account roles, so code can refer to a role by name instead of by a bare
 * number.
 */
namespace Jaldalia.Business.Global.Enumerators {

    #region AccountRoleIds

    public enum AccountRoleIds {
        EmployerAdminRole = 1,
        SalesRepRole = 2,
        JobSeekerRole = 3,
        CustomerSupportRepRole = 4,
        AdvertiserRole = 5,
        JobBoardTenantRole = 6,
        ServiceProviderAdminRole = 7,
        CaseWorkerRole = 8,
        InsuranceAdminRole = 9,
        ClaimantLTDRole = 10,
        ClaimantLTDCloneRole = 11,

        AffiliateRole = 20,

        /// <summary>
        /// Every value is explicit, so declaration order changes nothing: DeveloperRole (255) sits
        /// between 20 and 30. No member is 0, so default(AccountRoleIds) is an unnamed value.
        /// </summary>
        DeveloperRole = 255,
        JobTrackerApprovalRole = 30,
        FinanceAdminRole = 40,
        DataEntryRole = 50,
        DocumentAdminRole = 60,
        DocumentReviewerRole = 70,
        EmployerDocumentAdminRole = 80,
        SystemUserRole = 90,
        SuperInsuranceAdminRole = 256,
        SuperClaimantRole = 257,
        LetterTemplateRole = 258,
        InsuranceAdminAccessManager = 259,
        CaseWorkerManagerRole = 260,
        ImporterRole = 265
    }

    #endregion
}
