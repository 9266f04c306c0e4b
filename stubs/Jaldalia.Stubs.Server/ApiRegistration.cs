// Stands in for the registration endpoints of the Zeus API (Claimant/Account): the letter passcode check, the start of an account with a one-time code e-mailed through the Delivery outbox, and its activation.
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Stubs.Server;

public static class ApiRegistration
{
    public sealed record VerifyBody(string? LetterCode);
    public sealed record InitiateBody(string? LetterCode, string? EmailAddress, string? ConfirmEmail, string? Password, string? ConfirmPassword, bool ConsentToDigitalDelivery);
    public sealed record ActivateBody(string? LetterCode, string? OneTimePassCode);

    /// <summary>
    /// An account registers through the letter code it was seeded with (LoginAccount.LetterCode) while it
    /// is not Active. Initiate sets its e-mail and password and sends a code; Activate makes it Active, so
    /// the sign-in accepts the password from then on. Every answer is an ApiResponse envelope.
    /// </summary>
    public static void MapRegistrationApi(this IEndpointRouteBuilder app)
    {
        // The one-time code last sent to each account being registered, by login account id (under the store's gate).
        var codes = new Dictionary<int, string>();
        var g = app.MapGroup("/Claimant/Account");

        // Answers the e-mail and the login of the claimant the code belongs to.
        g.MapPost("/Verify", (VerifyBody body, Store s) =>
        {
            lock (s.Gate)
                return Unregistered(s, body.LetterCode, out var a) ?? Answer(200, "The letter code is valid.",
                    new { EmailAddress = a.Profile.EmailAddress ?? a.Login, a.Login });
        });

        g.MapPost("/Initiate", (InitiateBody body, Store s, ServicesStore outbox, IConfiguration cfg) =>
        {
            var email = body.EmailAddress?.Trim() ?? "";
            string? wrong =
                !Regex.IsMatch(email, @"^[^@\s<>]+@[^@\s<>]+\.[^@\s<>]+$") ? "Enter a valid e-mail address."
                : !string.Equals(email, body.ConfirmEmail?.Trim(), StringComparison.OrdinalIgnoreCase) ? "Emails must match"
                : string.IsNullOrEmpty(body.Password) ? "Enter a password."
                : body.Password != body.ConfirmPassword ? "Passwords must match"
                : !body.ConsentToDigitalDelivery ? "You must consent" : null;
            if (wrong is not null) return Answer(400, wrong);

            LoginAccount account;
            string code, agency;
            int? agencyId;
            lock (s.Gate)
            {
                if (Unregistered(s, body.LetterCode, out account) is { } refused) return refused;
                account.Password = body.Password!;
                account.Profile.EmailAddress = email;
                codes[account.LoginAccountId] = code = RandomNumberGenerator.GetInt32(1_000_000).ToString("D6");
                (agency, agencyId) = (s.Agency.InsuranceAgency, s.Agency.InsuranceAgencyID);
            }
            var from = cfg["BackEndServices:DefaultSender"] ?? "noreply@localhost";
            outbox.Queue("Email", new()
            {
                ["InsuranceAgencyId"] = agencyId,
                ["LoginAccountId"] = account.LoginAccountId,
                ["From"] = from,
                ["FromDisplayName"] = agency,
                ["To"] = new[] { new Dictionary<string, string> { ["DisplayName"] = account.FullName, ["Address"] = email } },
                ["Subject"] = "Your one-time passcode",
                ["Body"] = $"Your one-time passcode for the {agency} claimant portal is {code}. Your login is {account.Login}.",
                ["IsHtml"] = false,
                ["Priority"] = "Urgent",
                ["RecipientLoginAccountId"] = account.LoginAccountId,
            }, []);
            return Answer(200, $"A one-time passcode was sent to {email}.");
        });

        g.MapPost("/Activate", (ActivateBody body, Store s) =>
        {
            lock (s.Gate)
            {
                if (Unregistered(s, body.LetterCode, out var account) is { } refused) return refused;
                if (!codes.TryGetValue(account.LoginAccountId, out var code)) return Answer(409, "No one-time passcode has been sent yet.");
                if (code != body.OneTimePassCode?.Trim()) return Answer(400, "The one-time passcode is not correct.");
                codes.Remove(account.LoginAccountId);
                account.Active = true;
            }
            return Answer(200, "The account is active; sign in with your login and password.");
        });
    }

    /// <summary>Null with the account when the letter code is a not-yet-registered claimant's; else the refusal.</summary>
    private static IResult? Unregistered(Store s, string? letterCode, out LoginAccount account)
    {
        account = s.Accounts.FirstOrDefault(a => !string.IsNullOrEmpty(a.LetterCode)
            && string.Equals(a.LetterCode, letterCode?.Trim(), StringComparison.OrdinalIgnoreCase))!;
        return account is null ? Answer(404, "No claimant has that letter code.")
            : account.Active ? Answer(409, "This claimant has already registered; sign in instead.")
            : null;
    }

    private static IResult Answer(int status, string message, object? result = null) =>
        Results.Json(new ApiResponse<object> { Successful = status < 300, Message = message, Result = result }, statusCode: status);
}
