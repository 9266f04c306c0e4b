/*
 * Adds a read-only line that joins the inherited address parts with spaces.
 */
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.Region;

public class RegionAddressField : AccountAddress
{
    public string CombinedAddress => string.Join(" ", AddressParts);
}
