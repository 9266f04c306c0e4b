using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Models;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.RequestModels.Claimant;
using Xunit;

namespace Jaldalia.Tests.Lower;

/// <summary>
/// The model rules behind registration, the profile's address and the formatted strings.
/// </summary>
public class ModelsTests
{
    private static List<string?> Validate(object model)
    {
        var results = new List<ValidationResult>();
        Validator.TryValidateObject(model, new ValidationContext(model), results, validateAllProperties: true);
        return results.Select(r => r.ErrorMessage).ToList();
    }

    [Fact]
    public void DynamicStringFormatter_FormatsJoinsAndDecryptsNamedValues()
    {
        var formatter = new DynamicStringFormatter { Format = "{0} {1}", C0 = "Ann", C1 = "cipher", EncryptedContent = "C1|" };

        Assert.Equal("Ann cipher", formatter.ToString());
        Assert.Equal("Ann plain", formatter.ToString(_ => "plain"));
        Assert.Equal("AnnLee", new DynamicStringFormatter { C0 = "Ann", C2 = "Lee" }.ToString());
    }

    [Theory]
    [InlineData("Ann B Lee", "F M L", "Ann", "B", "Lee")]
    [InlineData("Lee, Ann Beth", "L, F M", "Ann", "B", "Lee")]
    [InlineData("Ann Lee", "F M L", "Ann", "", "Lee")]
    public void FullPersonNameImport_ParsesByFormat(string full, string format, string first, string middle, string last)
    {
        var name = new FullPersonNameImport();
        ((IFullPersonNameImport)name).FullPersonNameImport = full;

        Assert.True(name.Parse(format));
        Assert.Equal((first, middle, last), (name.FirstName, name.MiddleInitial, name.LastName));
    }

    [Fact]
    public void FullPersonNameImport_RefusesNamesThatDoNotFit()
    {
        var name = new FullPersonNameImport();
        ((IFullPersonNameImport)name).FullPersonNameImport = "Ann";

        Assert.False(name.Parse("F L"));
    }

    [Fact]
    public void AccountAddress_RequiresCountryOnlyWhenForeign()
    {
        var address = new AccountAddress { Address1 = "1 Main St", City = "Town", State = "OH", ZipCode = "43004" };
        Assert.DoesNotContain("Country is required", Validate(address));

        address.IsForeign = true;
        Assert.Contains("Country is required", Validate(address));
    }

    [Fact]
    public void AccountInitiateRequest_ComparesConfirmationsAndRequiresConsent()
    {
        var request = new AccountInitiateRequest(new AccountActivationBase { LetterCode = "ABC" }, "ann@example.org")
        {
            ConfirmEmail = "ann@example.org",
            Password = "Secret1!",
            ConfirmPassword = "Secret1!",
            ConsentToDigitalDelivery = true
        };
        Assert.Empty(Validate(request));

        request.ConfirmEmail = "other@example.org";
        request.ConfirmPassword = "other";
        request.ConsentToDigitalDelivery = false;
        Assert.Equal(["Emails must match", "Passwords must match", "You must consent"], Validate(request).Order());
    }
}
