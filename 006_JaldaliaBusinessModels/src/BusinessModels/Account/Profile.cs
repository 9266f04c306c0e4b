/*
 * Edit model for a user's profile: name, phones, email and address carry data-annotation rules,
 * and RequiredInternalAttribute skips the name checks when IsDisabled is true. Address
 * completeness is a computed bool that validation forces to be true. The communication preferences
 * behave as a single choice through CommPrefSelected.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Models.BusinessModels.Account;

public class Profile
{
    public Profile()
    {
        // Both lists start empty so a fresh profile can be enumerated without null checks.
        CommunicationPreferences = new List<CommunicationPreference>();
        NotificationPreferences = new List<NotificationPreference>();
    }

    #region properties

    [RequiredInternal]
    [StringLength(40, ErrorMessage = "First Name is required")]
    public string? FirstName { get; set; }

    [MaxLength(30)]
    public string? MiddleInitial { get; set; }

    [RequiredInternal]
    [StringLength(40, ErrorMessage = "Last Name is required")]
    public string? LastName { get; set; }

    [PhoneSelect("MobileNumber")]
    public string PhoneNumber { get; set; }

    [PhoneSelect("PhoneNumber")]
    public string MobileNumber { get; set; }

    /// <summary>
    /// A Range over bool with true as both bounds fails whenever the computed value is false; a
    /// foreign address also needs Country, while a domestic one ignores it.
    /// </summary>
    [RequiredInternalAttribute]
    [Range(typeof(bool), "true", "true", ErrorMessage = "Address is not valid")]
    public bool IsAddressValid =>
        Address1.HasContent() &&
        City.HasContent() &&
        State.HasContent() &&
        ZipCode.HasContent() &&
        (!IsForeign || IsForeign && Country.HasContent());

    // Validation for Email Address
    [Required(ErrorMessage = "Email Address is required")]
    [EmailAddress(ErrorMessage = "Not a valid Email Addess")]
    [StringLength(40, ErrorMessage = "Email Address is to long")]
    public string? EmailAddress { get; set; }

    public string? Address1 { get; set; }

    public string? Address2 { get; set; }

    public string? Address3 { get; set; }

    public string? City { get; set; }

    public string? State { get; set; }

    public string? ZipCode { get; set; }

    public string? Country { get; set; }

    public int LoginAccountId { get; set; }

    public int? ApplicationId { get; set; }

    public int InsuranceAgencyId { get; set; }

    public List<CommunicationPreference> CommunicationPreferences { get; set; }

    public List<NotificationPreference> NotificationPreferences { get; set; }

    [JsonIgnore]
    public int? CommPrefSelected
    {
        // Returns the channel id of the first enabled preference, or null when none is enabled or
        // the list is empty.
        get => CommunicationPreferences.Where(a => a.Enabled)
                                       .FirstOrDefault()?.CommunicationChannelId;
        set
        {
            // Enables only channels whose id matches and disables the rest; setting null disables
            // all, and duplicate ids would all be enabled.
            foreach (var a in CommunicationPreferences)
            {
                a.Enabled = a.CommunicationChannelId == value;
            }
        }
    }

    public bool IsForeign { get; set; }
    public bool IsDisabled { get; set; }
    #endregion
}

/// <summary>
/// Required check that is skipped when the validated object has an IsDisabled property set to true.
/// </summary>
public class RequiredInternalAttribute : RequiredAttribute
{
    protected override ValidationResult? IsValid(object? value, ValidationContext context)
    {
        try
        {
            // Get the instance of the model
            var instance = context.ObjectInstance;

            // Get the value of the IsDisabled property
            var isDisabledProperty = instance.GetType().GetProperty("IsDisabled");
            // Cast to bool?, so an object without IsDisabled yields null and the required check
            // still runs.
            var isDisabled = (bool?) isDisabledProperty?.GetValue(instance, null);

            // If IsDisabled is true, don't perform the required validation
            if (isDisabled == true)
            {
                return ValidationResult.Success;
            }

            // The base RequiredAttribute rule fails on null and, by default, on empty or
            // whitespace strings.
            var res= base.IsValid(value, context);

            return res ?? ValidationResult.Success;
        }
        catch (Exception ex)
        {
            // Any exception is written to the console and the value is treated as valid.
            Console.WriteLine(ex.Message);
            return ValidationResult.Success;
        }
    }
}
