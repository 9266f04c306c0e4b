/*
 * Numbers the admin tabs from 1, so the default value 0 matches no tab.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum InsuranceAdminTabs
{
    Content = 1,
    ContentSettings = 2,
    ContentClaimantFields = 3,
    NavigationControl = 4,
    Documents = 5,
    Accounts = 6,
    Employers = 7,
    Templates = 8,
    Dashboard = 9
}
