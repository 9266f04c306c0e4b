/*
 * User record holding an id, a username and a failed login count.
 */
namespace Jaldalia.Business.Models.BusinessModels.Heartbeat;

public class User
{
    public int UserId { get; set; }
    public string Username { get; set; }
    public int FailedLoginAttempts { get; set; }
}
