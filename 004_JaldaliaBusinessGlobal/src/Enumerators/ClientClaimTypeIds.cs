/*
 * Maps client claim kinds to integers: GroupClaim is 1 and IDClaim is 2.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClientClaimTypeIds
    {
        GroupClaim = 1,
        IDClaim = 2,
        /// <summary>
        /// With no explicit value, this member follows 2 and so equals 3; inserting a member above
        /// it would shift that number.
        /// </summary>
        NotApplicable
    }
}
