// Stands in for the Account endpoints of the Zeus API: the signed-in account's messages and profile.
using System.ComponentModel.DataAnnotations;
using HashidsNet;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Stubs.Server;

public static class ApiAccount
{
    public static void MapAccountApi(this IEndpointRouteBuilder app)
    {
        var g = app.MapGroup("/Account").RequireAccount();

        // isRead, deleted and archived each filter when given as true or false; "null" or absent means either.
        g.MapGet("/Messages", (HttpContext ctx, string? isRead, string? deleted, string? archived, Store s) =>
        {
            var me = ctx.Account().LoginAccountId;
            bool? read = Flag(isRead), del = Flag(deleted), arch = Flag(archived);
            lock (s.Gate)
                return Results.Ok(s.Messages
                    .Where(m => m.ToLoginAccountId == me
                                && (read is null || m.IsRead == read)
                                && (del is null || m.Deleted == del)
                                && (arch is null || m.Archived == arch))
                    .OrderByDescending(m => m.CreatedDate)
                    .ToList());
        });

        g.MapPost("/Message/{hash}/Read", (HttpContext ctx, string hash, Store s, IHashids h) =>
            ChangeMessage(ctx, hash, s, h, m => { m.IsRead = true; m.ReadDate ??= DateTime.Now; }, "The message is marked as read."));

        g.MapPost("/Message/{hash}/Archive", (HttpContext ctx, string hash, Store s, IHashids h) =>
            ChangeMessage(ctx, hash, s, h, m => { m.Archived = true; m.ArchivedDate ??= DateTime.Now; }, "The message is archived."));

        g.MapGet("/Profile", (HttpContext ctx, Store s) =>
        {
            lock (s.Gate) return Results.Ok(ctx.Account().Profile);
        });

        // Answers a bare UserProfileResponse; its IsSuccess (not Successful) keeps the client from taking it for an envelope.
        g.MapPost("/Profile", (HttpContext ctx, Profile profile, Store s) =>
        {
            var account = ctx.Account();
            var errors = new List<ValidationResult>();
            if (!Validator.TryValidateObject(profile, new ValidationContext(profile), errors, validateAllProperties: true))
                return Results.BadRequest(new UserProfileResponse
                {
                    IsSuccess = false,
                    Message = string.Join(" ", errors.Select(e => e.ErrorMessage).Distinct()),
                });
            lock (s.Gate)
            {
                // The account, application and agency are the server's, whatever the body says.
                profile.LoginAccountId = account.LoginAccountId;
                profile.ApplicationId = account.ApplicationId;
                profile.InsuranceAgencyId = s.Agency.InsuranceAgencyID ?? account.Profile.InsuranceAgencyId;
                foreach (var n in profile.NotificationPreferences) n.LoginAccountId = account.LoginAccountId;
                account.Profile = profile;
                var fullName = $"{profile.FirstName} {profile.LastName}".Trim();
                if (fullName.Length > 0) account.FullName = fullName;
                return Results.Ok(new UserProfileResponse { IsSuccess = true, Message = "Your profile has been saved.", Profile = profile });
            }
        });
    }

    private static bool? Flag(string? value) => bool.TryParse(value, out var b) ? b : null;

    /// <summary>404 unless the hash decodes to a message sent to the signed-in account.</summary>
    private static IResult ChangeMessage(HttpContext ctx, string hash, Store s, IHashids h, Action<AccountMessage> change, string done)
    {
        var me = ctx.Account().LoginAccountId;
        if (!h.TryDecodeSingle(hash, out var id)) return Results.NotFound();
        lock (s.Gate)
        {
            if (s.Messages.FirstOrDefault(m => m.Id == id && m.ToLoginAccountId == me) is not { } message) return Results.NotFound();
            change(message);
        }
        return Results.Ok(new ApiResponse { Successful = true, Message = done });
    }
}
