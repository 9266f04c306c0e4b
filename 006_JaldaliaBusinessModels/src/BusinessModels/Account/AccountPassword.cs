/*
 * Plain record of a stored password value, its salt and creation time for one login account.
 */
namespace Jaldalia.Business.Models.BusinessModels.Account;

public class AccountPassword
{
    public int Id { get; set; }
    public int LoginAccountId { get; set; }
    public string Password { get; set; }
    public string PasswordSalt { get; set; }
    public DateTime CreatedDate { get; set; }
}
