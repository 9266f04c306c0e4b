/*
 * Assigns a pool code to a caseworker; ToString gives "PoolCode:x|CaseworkerId:y", with a null id
 * left empty.
 */
namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class PoolCodeAssignment
    {
        public string PoolCode { get; set; }
        public int? CaseworkerId { get; set; }

        public override string ToString() {
            return "PoolCode:" + PoolCode + "|CaseworkerId:" + CaseworkerId.ToString();
        }
    }
}
