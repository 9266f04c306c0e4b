/*
 * An organization whose members are OrganizationAgent rows, plus contact email, phone and fax.
 */
namespace Jaldalia.Business.Models.BusinessModels.Agent
{
    public class Agency : Organization<OrganizationAgent>
    {
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
    }
}
