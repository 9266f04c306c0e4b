/*
 * Plain data record for one login account: credentials, lockout counters, timestamps, an API key
 * and the holder's name, with no behaviour.
 */
namespace Jaldalia.Business.Models.BusinessModels.Account
{
    public class AccountLogin
    {
        public int LoginAccountId { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string EmailAddress { get; set; }
        /// <summary>
        /// Nullable, so an unset status stays distinct from any numeric id.
        /// </summary>
        public int? AccountStatusId { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime UpdatedDate { get; set; }
        public DateTime? LastLoginDate { get; set; }
        public long VisitorId { get; set; }
        public bool IsClone { get; set; }
        public string PasswordSalt { get; set; }
        public int EncryptionLevelId { get; set; }
        public DateTime? PasswordLastChangedDate { get; set; }
        /// <summary>
        /// FailedAttempts and Locked are both nullable, and nothing here ties them together.
        /// </summary>
        public int? FailedAttempts { get; set; }
        public bool? Locked { get; set; }

        public string ApiKey { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
