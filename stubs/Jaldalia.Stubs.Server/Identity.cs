// Stands in for the sign-in server: plain OpenID Connect (authorization code + PKCE S256) under /identity, and the bearer check of the APIs.
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.WebUtilities;

namespace Jaldalia.Stubs.Server;

/// <summary>What a code, an access token or a refresh token stands for.</summary>
public sealed record Grant(
    int LoginAccountId,
    string ClientId,
    string Scope,
    string SessionId,
    long AuthTime,
    DateTimeOffset Expires,
    string? RedirectUri = null,
    string? Nonce = null,
    string? CodeChallenge = null);

/// <summary>A signed-in browser, known by its cookie.</summary>
public sealed record Session(int LoginAccountId, long AuthTime, DateTimeOffset Expires);

public sealed partial class IdentityServer
{
    public const string SessionCookie = "jaldalia.identity";
    public const string BasePath = "/identity";
    public const string InvalidCredentials = "Invalid user name or password.";

    private readonly RSA _key = RSA.Create(2048);
    private readonly string _kid = Base64Url(RandomNumberGenerator.GetBytes(8));
    private readonly ConcurrentDictionary<string, Grant> _codes = new();
    private readonly ConcurrentDictionary<string, Grant> _accessTokens = new();
    private readonly ConcurrentDictionary<string, Grant> _refreshTokens = new();
    private readonly ConcurrentDictionary<string, Session> _sessions = new();
    private readonly Store _store;
    private readonly string? _issuerSetting;

    public IdentityServer(IConfiguration config, Store store)
    {
        _store = store;
        ClientId = config["Identity:ClientId"] ?? "claimant-portal";
        Scopes = (config["Identity:Scopes"] ?? "openid profile Zeus Athena")
            .Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("offline_access").Distinct().ToArray();
        AccessTokenLifetime = TimeSpan.FromSeconds(config.GetValue("Identity:AccessTokenSeconds", 3600));
        RefreshTokenLifetime = TimeSpan.FromSeconds(config.GetValue("Identity:RefreshTokenSeconds", 86400));
        CodeLifetime = TimeSpan.FromSeconds(config.GetValue("Identity:CodeSeconds", 300));
        _issuerSetting = config["Identity:Issuer"];
    }

    public string ClientId { get; }
    public string[] Scopes { get; }
    public TimeSpan AccessTokenLifetime { get; }
    public TimeSpan RefreshTokenLifetime { get; }
    public TimeSpan CodeLifetime { get; }

    /// <summary>This server's origin as the request reached it, e.g. http://localhost:5080.</summary>
    public static string Origin(HttpRequest r) => $"{r.Scheme}://{r.Host}{r.PathBase}";

    /// <summary>The issuer: the setting Identity:Issuer, else the origin plus /identity with no trailing slash.</summary>
    public string Issuer(HttpRequest r) => _issuerSetting?.TrimEnd('/') ?? Origin(r) + BasePath;

    /// <summary>True when the URI is absolute and on this server's own scheme, host and port.</summary>
    public static bool IsOwnOrigin(HttpRequest r, string? uri) =>
        Uri.TryCreate(uri, UriKind.Absolute, out var u)
        && string.Equals(u.GetLeftPart(UriPartial.Authority), $"{r.Scheme}://{r.Host}", StringComparison.OrdinalIgnoreCase);

    // ---- tokens -------------------------------------------------------------------------------

    public int? AccountIdFromBearer(HttpRequest r)
    {
        var header = r.Headers.Authorization.ToString();
        if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return null;
        var token = header["Bearer ".Length..].Trim();
        return _accessTokens.TryGetValue(token, out var g) && g.Expires > DateTimeOffset.UtcNow ? g.LoginAccountId : null;
    }

    private string NewToken(ConcurrentDictionary<string, Grant> into, Grant grant)
    {
        Sweep(into);
        var token = Base64Url(RandomNumberGenerator.GetBytes(32));
        into[token] = grant;
        return token;
    }

    private static void Sweep(ConcurrentDictionary<string, Grant> d)
    {
        var now = DateTimeOffset.UtcNow;
        foreach (var (k, v) in d)
            if (v.Expires <= now) d.TryRemove(k, out _);
    }

    private string IdToken(HttpRequest r, LoginAccount a, Grant g, DateTimeOffset now)
    {
        var header = new JsonObject { ["alg"] = "RS256", ["typ"] = "JWT", ["kid"] = _kid };
        var payload = new JsonObject
        {
            ["iss"] = Issuer(r),
            ["aud"] = g.ClientId,
            ["sub"] = a.LoginAccountId.ToString(),
            ["iat"] = now.ToUnixTimeSeconds(),
            ["exp"] = (now + AccessTokenLifetime).ToUnixTimeSeconds(),
            ["auth_time"] = g.AuthTime,
        };
        if (!string.IsNullOrEmpty(g.Nonce)) payload["nonce"] = g.Nonce;
        foreach (var (k, v) in ProfileClaims(a)) payload[k] = v?.DeepClone();
        var signingInput = Base64Url(Encoding.UTF8.GetBytes(header.ToJsonString())) + "."
                         + Base64Url(Encoding.UTF8.GetBytes(payload.ToJsonString()));
        var signature = _key.SignData(Encoding.ASCII.GetBytes(signingInput), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return signingInput + "." + Base64Url(signature);
    }

    /// <summary>name = the login, fullname = the account's full name, role = its roles as an array.</summary>
    private static JsonObject ProfileClaims(LoginAccount a) => new()
    {
        ["name"] = a.Login,
        ["fullname"] = a.FullName,
        ["role"] = new JsonArray(a.Roles.Select(x => (JsonNode)JsonValue.Create(x)!).ToArray()),
    };

    private IResult TokenResponse(HttpRequest r, LoginAccount a, Grant g)
    {
        var now = DateTimeOffset.UtcNow;
        var access = NewToken(_accessTokens, g with { Expires = now + AccessTokenLifetime, RedirectUri = null, CodeChallenge = null });
        var refresh = NewToken(_refreshTokens, g with { Expires = now + RefreshTokenLifetime, RedirectUri = null, CodeChallenge = null });
        var body = new JsonObject
        {
            ["access_token"] = access,
            ["token_type"] = "Bearer",
            ["expires_in"] = (int)AccessTokenLifetime.TotalSeconds,
            ["id_token"] = IdToken(r, a, g, now),
            ["refresh_token"] = refresh,
            ["scope"] = g.Scope,
        };
        r.HttpContext.Response.Headers.CacheControl = "no-store";
        return Results.Text(body.ToJsonString(), "application/json");
    }

    private static IResult TokenError(string error, string description, int status = 400) =>
        Results.Json(new Dictionary<string, string> { ["error"] = error, ["error_description"] = description }, statusCode: status);

    private LoginAccount? ActiveAccount(int loginAccountId)
    {
        lock (_store.Gate)
            return _store.FindAccount(loginAccountId) is { Active: true } a ? a : null;
    }

    // ---- endpoints ----------------------------------------------------------------------------

    public IResult Discovery(HttpRequest r)
    {
        var iss = Issuer(r);
        return Results.Json(new Dictionary<string, object>
        {
            ["issuer"] = iss,
            ["authorization_endpoint"] = iss + "/connect/authorize",
            ["token_endpoint"] = iss + "/connect/token",
            ["userinfo_endpoint"] = iss + "/connect/userinfo",
            ["end_session_endpoint"] = iss + "/connect/endsession",
            ["jwks_uri"] = iss + "/jwks",
            ["response_types_supported"] = new[] { "code" },
            ["response_modes_supported"] = new[] { "query" },
            ["subject_types_supported"] = new[] { "public" },
            ["id_token_signing_alg_values_supported"] = new[] { "RS256" },
            ["scopes_supported"] = Scopes,
            ["claims_supported"] = new[] { "sub", "name", "fullname", "role", "iss", "aud", "iat", "exp", "auth_time", "nonce" },
            ["code_challenge_methods_supported"] = new[] { "S256" },
            ["grant_types_supported"] = new[] { "authorization_code", "refresh_token" },
            ["token_endpoint_auth_methods_supported"] = new[] { "none" },
        });
    }

    public IResult Jwks()
    {
        var p = _key.ExportParameters(false);
        return Results.Json(new
        {
            keys = new[]
            {
                new { kty = "RSA", use = "sig", alg = "RS256", kid = _kid, n = Base64Url(p.Modulus!), e = Base64Url(p.Exponent!) },
            },
        });
    }

    /// <summary>GET shows the form (or answers at once for a signed-in browser); POST checks the credentials.</summary>
    public async Task<IResult> Authorize(HttpContext ctx)
    {
        var r = ctx.Request;
        var isPost = HttpMethods.IsPost(r.Method);
        Dictionary<string, string> q = isPost && r.HasFormContentType
            ? (await r.ReadFormAsync()).ToDictionary(k => k.Key, k => k.Value.ToString())
            : r.Query.ToDictionary(k => k.Key, k => k.Value.ToString());
        string P(string k) => q.TryGetValue(k, out var v) ? v : "";

        if (P("client_id") != ClientId)
            return Page(400, "Sign-in error", $"<p>Unknown client &quot;{Enc(P("client_id"))}&quot;.</p>");
        var redirectUri = P("redirect_uri");
        // Any absolute address on this server's own origin is accepted as redirect_uri in this
        // stub, whereas OpenID Connect requires an exact match with a redirect URI registered for
        // the client.
        if (!IsOwnOrigin(r, redirectUri))
            return Page(400, "Sign-in error", "<p>The redirect_uri must be an address on this server.</p>");

        IResult Fail(string error, string description) =>
            Results.Redirect(AddQuery(redirectUri, ("error", error), ("error_description", description), ("state", P("state"))));

        if (P("response_type") != "code")
            return Fail("unsupported_response_type", "Only response_type=code is supported.");
        var scopes = P("scope").Split(' ', StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray();
        if (!scopes.Contains("openid"))
            return Fail("invalid_scope", "The openid scope is required.");
        if (scopes.FirstOrDefault(s => !Scopes.Contains(s)) is { } unknown)
            return Fail("invalid_scope", $"Unknown scope {unknown}.");
        // This stub refuses any request without PKCE or with the plain method, although OAuth 2.0
        // leaves PKCE optional and also defines plain; a challenge shorter than 43 characters, the
        // length of a base64url SHA-256 digest, is refused as well.
        if (P("code_challenge").Length < 43 || P("code_challenge_method") != "S256")
            return Fail("invalid_request", "PKCE with code_challenge_method=S256 is required.");

        int loginAccountId;
        long authTime;
        string sessionId;
        if (!isPost)
        {
            var session = CurrentSession(ctx);
            // Of the OpenID Connect prompt values only login and none are acted on here; consent
            // and select_account are ignored and max_age is never read, so a live session is
            // reused whatever its age.
            if (session is null || P("prompt") == "login")
            {
                if (P("prompt") == "none") return Fail("login_required", "The user is not signed in.");
                return LoginForm(q, P("login_hint"), null);
            }
            (sessionId, loginAccountId, authTime) = session.Value;
        }
        else
        {
            var login = P("username");
            var password = P("password");
            LoginAccount? account;
            lock (_store.Gate) account = _store.FindAccountByLogin(login);
            if (account is not { Active: true } || !FixedEquals(account.Password, password))
                return LoginForm(q, login, InvalidCredentials);
            loginAccountId = account.LoginAccountId;
            authTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            sessionId = Base64Url(RandomNumberGenerator.GetBytes(32));
            _sessions[sessionId] = new Session(loginAccountId, authTime, DateTimeOffset.UtcNow + RefreshTokenLifetime);
            ctx.Response.Cookies.Append(SessionCookie, sessionId, new CookieOptions
            {
                HttpOnly = true, SameSite = SameSiteMode.Lax, Path = BasePath, Secure = r.IsHttps,
            });
        }

        var code = NewToken(_codes, new Grant(loginAccountId, ClientId, string.Join(' ', scopes), sessionId, authTime,
            DateTimeOffset.UtcNow + CodeLifetime, redirectUri, q.GetValueOrDefault("nonce"), P("code_challenge")));
        return Results.Redirect(AddQuery(redirectUri, ("code", code), ("state", P("state"))));
    }

    private (string Id, int LoginAccountId, long AuthTime)? CurrentSession(HttpContext ctx)
    {
        if (ctx.Request.Cookies[SessionCookie] is not { } id || !_sessions.TryGetValue(id, out var s)) return null;
        if (s.Expires <= DateTimeOffset.UtcNow || ActiveAccount(s.LoginAccountId) is null)
        {
            _sessions.TryRemove(id, out _);
            return null;
        }
        return (id, s.LoginAccountId, s.AuthTime);
    }

    public async Task<IResult> Token(HttpContext ctx)
    {
        var r = ctx.Request;
        if (!r.HasFormContentType) return TokenError("invalid_request", "Send the parameters as a form.");
        var f = await r.ReadFormAsync();
        string P(string k) => f[k].ToString();
        if (P("client_id") != ClientId) return TokenError("invalid_client", "Unknown client.", 401);

        switch (P("grant_type"))
        {
            case "authorization_code":
            {
                // A second use of a code is only refused in this stub; OAuth 2.0 also advises
                // revoking the tokens already issued from that code.
                if (!_codes.TryRemove(P("code"), out var g) || g.Expires <= DateTimeOffset.UtcNow)
                    return TokenError("invalid_grant", "The code is unknown, used or expired.");
                if (g.ClientId != P("client_id") || g.RedirectUri != P("redirect_uri"))
                    return TokenError("invalid_grant", "The code was issued to another client or redirect_uri.");
                var verifier = P("code_verifier");
                var challenge = Base64Url(SHA256.HashData(Encoding.ASCII.GetBytes(verifier)));
                if (verifier.Length is < 43 or > 128 || !FixedEquals(challenge, g.CodeChallenge ?? ""))
                    return TokenError("invalid_grant", "The code_verifier does not match the code_challenge.");
                if (ActiveAccount(g.LoginAccountId) is not { } a) return TokenError("invalid_grant", "The account is gone.");
                return TokenResponse(r, a, g);
            }
            case "refresh_token":
            {
                if (!_refreshTokens.TryRemove(P("refresh_token"), out var g) || g.Expires <= DateTimeOffset.UtcNow)
                    return TokenError("invalid_grant", "The refresh token is unknown, used or expired.");
                if (g.ClientId != P("client_id")) return TokenError("invalid_grant", "The refresh token belongs to another client.");
                var asked = P("scope").Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var granted = g.Scope.Split(' ');
                if (asked.Any(s => !granted.Contains(s))) return TokenError("invalid_scope", "A scope was not granted before.");
                if (ActiveAccount(g.LoginAccountId) is not { } a) return TokenError("invalid_grant", "The account is gone.");
                return TokenResponse(r, a, asked.Length > 0 ? g with { Scope = string.Join(' ', asked) } : g);
            }
            default:
                return TokenError("unsupported_grant_type", "Use authorization_code or refresh_token.");
        }
    }

    public IResult UserInfo(HttpContext ctx)
    {
        if (AccountIdFromBearer(ctx.Request) is not { } id || ActiveAccount(id) is not { } a)
        {
            ctx.Response.Headers.WWWAuthenticate = "Bearer error=\"invalid_token\"";
            return Results.Unauthorized();
        }
        var body = ProfileClaims(a);
        body.Insert(0, "sub", a.LoginAccountId.ToString());
        return Results.Text(body.ToJsonString(), "application/json");
    }

    /// <summary>Ends the browser's session, revokes its tokens and goes back to the portal.</summary>
    public IResult EndSession(HttpContext ctx)
    {
        var r = ctx.Request;
        if (r.Cookies[SessionCookie] is { } id)
        {
            _sessions.TryRemove(id, out _);
            foreach (var d in new[] { _accessTokens, _refreshTokens, _codes })
                foreach (var (k, v) in d)
                    if (v.SessionId == id) d.TryRemove(k, out _);
            ctx.Response.Cookies.Delete(SessionCookie, new CookieOptions { Path = BasePath });
        }
        // An absolute address on this origin, or a local path such as "/", is honoured; anything else goes home.
        var back = r.Query["post_logout_redirect_uri"].ToString();
        // This stub ignores id_token_hint, accepts local paths, and checks
        // post_logout_redirect_uri only for its origin, whereas OpenID Connect RP-Initiated Logout
        // requires that address to have been registered for the client.
        var local = back.StartsWith('/') && !back.StartsWith("//") && !back.StartsWith("/\\");
        return IsOwnOrigin(r, back) || local
            ? Results.Redirect(AddQuery(back, ("state", r.Query["state"].ToString())))
            : Results.Redirect("/");
    }

    // ---- HTML ---------------------------------------------------------------------------------

    private IResult LoginForm(Dictionary<string, string> q, string userName, string? error)
    {
        string agency;
        lock (_store.Gate) agency = _store.Agency.InsuranceAgency ?? "Claimant portal";
        var hidden = new StringBuilder();
        foreach (var (k, v) in q)
            if (k is not ("username" or "password" or "prompt"))
                hidden.Append($"<input type=\"hidden\" name=\"{Enc(k)}\" value=\"{Enc(v)}\">");
        var message = error is null ? "" : $"<p class=\"error\" role=\"alert\">{Enc(error)}</p>";
        return Page(200, $"Sign in - {agency}", $"""
            <form method="post" action="{BasePath}/connect/authorize">
            <h1>{Enc(agency)}</h1>
            <p>Sign in to the claimant portal.</p>
            {message}
            <label for="username">User name</label>
            <input id="username" name="username" autocomplete="username" value="{Enc(userName)}" required autofocus>
            <label for="password">Password</label>
            <input id="password" name="password" type="password" autocomplete="current-password" required>
            {hidden}
            <button type="submit">Sign in</button>
            </form>
            """);
    }

    private static IResult Page(int status, string title, string body) => Results.Content($$"""
        <!DOCTYPE html>
        <html lang="en"><head><meta charset="utf-8"><meta name="viewport" content="width=device-width, initial-scale=1">
        <title>{{Enc(title)}}</title>
        <style>
        body{font-family:system-ui,sans-serif;background:#f5f5f5;color:#333;display:flex;justify-content:center;padding-top:4rem}
        form,main{background:#fff;padding:2rem;border:1px solid #bdbdbd;border-radius:6px;width:20rem}
        label,input,button{display:block;width:100%;box-sizing:border-box}
        input{margin:.25rem 0 1rem;padding:.5rem}
        button{padding:.6rem;background:#3775d0;color:#fff;border:0;border-radius:4px;cursor:pointer}
        .error{color:#b20d15}
        </style></head>
        <body>{{(body.StartsWith("<form") ? body : "<main>" + body + "</main>")}}</body></html>
        """, "text/html", Encoding.UTF8, status);

    // ---- helpers ------------------------------------------------------------------------------

    private static string Enc(string? s) => WebUtility.HtmlEncode(s ?? "");

    public static string Base64Url(byte[] bytes) => WebEncoders.Base64UrlEncode(bytes);

    private static bool FixedEquals(string a, string b) =>
        CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(a), Encoding.UTF8.GetBytes(b));

    private static string AddQuery(string uri, params (string Key, string Value)[] pairs) =>
        QueryHelpers.AddQueryString(uri, pairs.Where(p => !string.IsNullOrEmpty(p.Value))
            .Select(p => new KeyValuePair<string, string?>(p.Key, p.Value)));
}

public static class IdentityEndpoints
{
    public static void MapIdentity(this IEndpointRouteBuilder app)
    {
        var id = app.MapGroup(IdentityServer.BasePath);
        id.MapGet("/.well-known/openid-configuration", (HttpRequest r, IdentityServer s) => s.Discovery(r));
        id.MapGet("/jwks", (IdentityServer s) => s.Jwks());
        id.MapMethods("/connect/authorize", ["GET", "POST"], (HttpContext c, IdentityServer s) => s.Authorize(c));
        id.MapPost("/connect/token", (HttpContext c, IdentityServer s) => s.Token(c));
        id.MapMethods("/connect/userinfo", ["GET", "POST"], (HttpContext c, IdentityServer s) => s.UserInfo(c));
        id.MapGet("/connect/endsession", (HttpContext c, IdentityServer s) => s.EndSession(c));
        id.MapMethods("/Account/ChangePassword", ["GET", "POST"], (HttpContext c, IdentityServer s) => s.ChangePassword(c));
    }

    /// <summary>The account the request's bearer access token was issued to, or null.</summary>
    public static LoginAccount? CurrentAccount(this HttpContext ctx)
    {
        if (ctx.Items.TryGetValue(typeof(LoginAccount), out var known)) return (LoginAccount?)known;
        LoginAccount? account = null;
        if (ctx.RequestServices.GetRequiredService<IdentityServer>().AccountIdFromBearer(ctx.Request) is { } id)
        {
            var store = ctx.RequestServices.GetRequiredService<Store>();
            lock (store.Gate) account = store.FindAccount(id) is { Active: true } a ? a : null;
        }
        ctx.Items[typeof(LoginAccount)] = account;
        return account;
    }

    /// <summary>Answers 401 unless the request carries a valid access token; handlers then use <c>ctx.Account()</c>.</summary>
    public static TBuilder RequireAccount<TBuilder>(this TBuilder builder) where TBuilder : IEndpointConventionBuilder =>
        builder.AddEndpointFilter(async (ic, next) =>
        {
            if (ic.HttpContext.CurrentAccount() is not null) return await next(ic);
            ic.HttpContext.Response.Headers.WWWAuthenticate = "Bearer";
            return Results.Unauthorized();
        });

    /// <summary>The signed-in account inside an endpoint guarded by <see cref="RequireAccount{TBuilder}"/>.</summary>
    public static LoginAccount Account(this HttpContext ctx) =>
        ctx.CurrentAccount() ?? throw new InvalidOperationException("The endpoint is not guarded by RequireAccount.");
}
