/*
 * Calls the string extension methods for phones, SSNs, emails and booleans, and Encryption64, on
 * literal inputs with no state shared between tests.
 */
using Jaldalia.Business.Utilities.Extensions;
using Jaldalia.Business.Utilities.Helpers.FastTrackIdentityServer.Helpers;
using Xunit;

namespace Jaldalia.Tests.Lower;

/// <summary>
/// The string rules the portal's forms and displays rest on, and the encryption round trip.
/// </summary>
public class UtilitiesTests
{
    [Theory]
    [InlineData("555-123-4567", "(555)123-4567")]
    [InlineData("1 555 123 4567", "+1 (555)123-4567")]
    [InlineData("123-4567", null)]
    public void ToFormattedPhone_FormatsTenAndMoreDigits(string input, string? expected)
    {
        // A seven-digit number gives null, while ten digits, or eleven with a leading 1, come back
        // formatted.
        Assert.Equal(expected, input.ToFormattedPhone());
    }

    [Fact]
    public void Ssn_IsMaskedFormattedAndChecked()
    {
        Assert.Equal("XXX-XX-6789", "123-45-6789".ToMaskedSsn());
        Assert.Equal("123-45-6789", "123456789".ToFormattedSsn());
        Assert.True("123-45-6789".IsValidSsn());
        Assert.False("12-345-678".IsValidSsn());
        Assert.True("234567890".IsValidSsnPattern());
        // Nine identical digits fail the pattern check even though the length is right.
        Assert.False("111111111".IsValidSsnPattern());
    }

    [Fact]
    public void Email_IsCheckedAndRedacted()
    {
        Assert.True("ann@example.org".IsValidEmailAddress());
        Assert.False("@example.org".IsValidEmailAddress());
        Assert.Equal("ann***@example.org", "ann@example.org".RedactEmail());
        // An input with no @ redacts to an empty string instead of being echoed back.
        Assert.Equal(string.Empty, "nope".RedactEmail());
    }

    [Theory]
    [InlineData("Yes", true)]
    [InlineData("0", false)]
    [InlineData("maybe", true)]
    public void ToBool_ReadsFirstLetterElseDefault(string input, bool expected)
    {
        // Yes and 0 are read by their first letter, and maybe matches neither, so the default true
        // comes back; ToNullableBool gives null for it, checked again in each case.
        Assert.Equal(expected, input.ToBool(defaultValue: true));
        Assert.Null("maybe".ToNullableBool());
    }

    [Fact]
    public void Encryption64_RoundTripsAndRefusesOtherKey()
    {
        var encryption = new Encryption64("first key");
        var encrypted = encryption.Encrypt("123-45-6789");

        Assert.NotEqual("123-45-6789", encrypted);
        Assert.Equal("123-45-6789", encryption.Decrypt(encrypted));
        // A different key must still return normally, with anything other than the plain text.
        Assert.NotEqual("123-45-6789", new Encryption64("other key").Decrypt(encrypted));
        // A blank input decrypts to an empty string rather than throwing.
        Assert.Equal(string.Empty, encryption.Decrypt(" "));
    }
}
