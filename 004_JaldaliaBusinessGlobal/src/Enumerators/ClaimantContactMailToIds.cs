/*
 * Maps the three claimant contact mail-to choices to the fixed integers 1 through 3.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantContactMailToIds
    {
        Both = 1,
        Insured = 2,
        Contact = 3,
    }
}
