/*
 * Names a tier by id and name, with a flag marking it active.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
    public class Tier
    {
        public int TierId { get; set; }
        public string TierName { get; set; }
        public bool IsActive { get; set; }
    }
}
