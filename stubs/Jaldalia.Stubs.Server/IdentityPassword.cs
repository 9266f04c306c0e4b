// Stands in for the sign-in server's change-password page, which the portal's profile opens under Local:Authority.
namespace Jaldalia.Stubs.Server;

public sealed partial class IdentityServer
{
    /// <summary>
    /// GET shows the form to the browser's signed-in account; POST checks the current password and the
    /// confirmation, then changes the account's password in the store.
    /// </summary>
    public async Task<IResult> ChangePassword(HttpContext ctx)
    {
        var r = ctx.Request;
        var form = HttpMethods.IsPost(r.Method) && r.HasFormContentType ? await r.ReadFormAsync() : null;
        var back = form?["returnUrl"].ToString() ?? r.Query["returnUrl"].ToString();
        var local = back.StartsWith('/') && !back.StartsWith("//") && !back.StartsWith("/\\");
        if (!IsOwnOrigin(r, back) && !local) back = "/";
        var link = $"<p><a href=\"{Enc(back)}\">Back to the portal</a></p>";

        if (CurrentSession(ctx) is not { } session || ActiveAccount(session.LoginAccountId) is not { } account)
            return Page(401, "Change password", "<h1>Change password</h1><p>Sign in to the portal first.</p>" + link);
        if (form is null)
            return PasswordForm(account, back, null);

        string current = form["currentPassword"].ToString(), next = form["newPassword"].ToString();
        var error = !FixedEquals(account.Password, current) ? "The current password is wrong."
            : string.IsNullOrEmpty(next) ? "Enter a new password."
            : next != form["confirmPassword"].ToString() ? "Passwords must match"
            : null;
        if (error is not null)
            return PasswordForm(account, back, error);

        lock (_store.Gate) account.Password = next;
        return Page(200, "Password changed", "<h1>Password changed</h1><p role=\"status\">Your password has been changed.</p>" + link);
    }

    private static IResult PasswordForm(LoginAccount account, string back, string? error) => Page(error is null ? 200 : 400, "Change password", $"""
        <form method="post" action="{BasePath}/Account/ChangePassword">
        <h1>Change password</h1>
        <p>Signed in as {Enc(account.Login)}.</p>
        {(error is null ? "" : $"<p class=\"error\" role=\"alert\">{Enc(error)}</p>")}
        <label for="currentPassword">Current password</label>
        <input id="currentPassword" name="currentPassword" type="password" autocomplete="current-password" required autofocus>
        <label for="newPassword">New password</label>
        <input id="newPassword" name="newPassword" type="password" autocomplete="new-password" required>
        <label for="confirmPassword">Confirm new password</label>
        <input id="confirmPassword" name="confirmPassword" type="password" autocomplete="new-password" required>
        <input type="hidden" name="returnUrl" value="{Enc(back)}">
        <button type="submit">Change password</button>
        <p><a href="{Enc(back)}">Cancel</a></p>
        </form>
        """);
}
