/*
 * Carrier product and agency data for one customer, together with its users.
 */
namespace Jaldalia.Business.Models.BusinessModels.Heartbeat;

public class Customer
{
    public Customer()
    {
        // Users starts empty rather than null, so a new instance can be enumerated at once.
        Users = new List<User>();
    }

    public int CustomerId { get; set; }
    public int CarrierProductId { get; set; }
    public string CustomerName { get; set; }
    public string CarrierProductName { get; set; }
    public int InsuranceAgencyId { get; set; }
    public string LogoPath { get; set; }
    public IEnumerable<User> Users { get; set; }

}
