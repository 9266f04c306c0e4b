/*
 * Holds an account's notification and communication preferences with flags for whether it has a
 * mobile number, email and address. When no communication channel is enabled, the constructor
 * turns on the one with channel id 1, if present. MinimumOneSelectedAttribute checks the
 * notification list against the three flags, reading them by name through reflection, so those
 * property names must stay as written.
 */
using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Models.BusinessModels.Account;

public class ProfilePreferences
{
    #region constructor

    public ProfilePreferences(
        List<NotificationPreference> notificationPreferences,
        List<CommunicationPreference> communicationPreferences,
        bool hasMobile, bool hasEmail, bool hasAddress)
    {
        HasMobilePhoneNumber = hasMobile;
        HasEmailAddress = hasEmail;
        HasAddress = hasAddress;

        // The lists are stored by reference, so Enabled changes made here, including the default
        // below, show in the caller's objects.
        NotificationPreferences = notificationPreferences;
        CommunicationPreferences = communicationPreferences;

        // All is true on an empty list, but FirstOrDefault then finds nothing, so an empty list
        // gets no default.
        if (CommunicationPreferences.All(a => !a.Enabled))
        {
            var defaultChannel = CommunicationPreferences.FirstOrDefault(a => a.CommunicationChannelId == 1);
            if (defaultChannel != null) defaultChannel.Enabled = true;
        }
    }

    #endregion

    #region properties

    public List<CommunicationPreference> CommunicationPreferences { get; } = new();

    [MinimumOneSelected]
    public List<NotificationPreference> NotificationPreferences { get; } = new(); // at least one within must be set

    public int? CommPrefSelected
    {
        // Returns the first enabled channel id, or null when the list is null or none is enabled.
        get => CommunicationPreferences?.FirstOrDefault(a => a.Enabled)?.CommunicationChannelId;
        set
        {
            foreach (var a in CommunicationPreferences)
            {
                a.Enabled = a.CommunicationChannelId == value;
            }
        }
    }

    public bool HasMobilePhoneNumber { get; }
    public bool HasEmailAddress { get; }
    public bool HasAddress { get; }
    #endregion
}

public class MinimumOneSelectedAttribute : ValidationAttribute
{
    /// <summary>
    /// Stops at the first failure, in this order: no list or none enabled, then channel 1 without a
    /// mobile number, channel 2 without email, channel 3 without an address.
    /// </summary>
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        ArgumentNullException.ThrowIfNull(validationContext, nameof(validationContext));

        if (value is not IEnumerable<NotificationPreference> notificationPreferences ||
            notificationPreferences.All(a => !a.Enabled))
            return new ValidationResult("Notification selection required");

        // A flag whose property is missing counts as false. For example, with channel 2 enabled
        // and HasEmailAddress false, the email message is returned even when channel 1 passes.
        var hasMobilePhoneNumber =
            (bool?) validationContext.ObjectType.GetProperty("HasMobilePhoneNumber")
                                     ?.GetValue(validationContext.ObjectInstance)
            ?? false;

        var hasEmailAddress =
            (bool?) validationContext.ObjectType.GetProperty("HasEmailAddress")
                                     ?.GetValue(validationContext.ObjectInstance)
            ?? false;

        var hasAddress =
            (bool?) validationContext.ObjectType.GetProperty("HasAddress")?.GetValue(validationContext.ObjectInstance)
            ?? false;

        if (
            notificationPreferences.Any(a =>
                                            a.NotificationChannelId == 1 && a.Enabled) &&
            !hasMobilePhoneNumber
        )
        {
            return new ValidationResult(
                "You must have a Mobile Number to receive text messages. You can add this number by editing your Profile.");
        }

        if (
            notificationPreferences.Any(a =>
                                            a.NotificationChannelId == 2 && a.Enabled) &&
            !hasEmailAddress)
        {
            return new ValidationResult(
                "You must have an Email Address to receive email messages. You can add an email address by editing your Profile.");
        }

        if (
            notificationPreferences.Any(a =>
                                            a.NotificationChannelId == 3 && a.Enabled) &&
            !hasAddress)
        {
            return new ValidationResult(
                "You must have an Address to receive corespondance. You can add your Address by editing your Profile.");
        }

        return ValidationResult.Success;
    }
}
