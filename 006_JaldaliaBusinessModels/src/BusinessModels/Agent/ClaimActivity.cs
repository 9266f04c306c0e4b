/*
 * Holds a single status string; the constructor does nothing.
 */
namespace Jaldalia.Business.Models.BusinessModels.Agent
{
    public class ClaimActivity
    {
        public ClaimActivity()
        {
        }

        public string Status { get; set; }
    }
}
