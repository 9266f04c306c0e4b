/*
 * Login outcomes numbered 1 to 8, with Unknown at 5 in the middle; the attribute only silences a
 * naming analyzer and has no effect at run time.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum LoginStatus
{
    Success = 1,
    InvalidCredentials = 2,
    AccountDisabled = 3,
    PasswordExpired = 4,
    Unknown = 5,
    AccountLocked = 6,
    InvalidUserType = 7,
    AccountSuspended = 8
}
