using Jaldalia.Business.Services;
using Xunit;

namespace Jaldalia.Tests.Lower;

/// <summary>
/// The indexed form fields the back-end service clients send.
/// </summary>
public class ServicesTests
{
    private interface IPair
    {
        string Key { get; }
        string? Value { get; }
    }

    private record Pair(string Key, string? Value, string Hidden) : IPair;

    [Fact]
    public async Task MultipartFormHelper_IndexesItemsByDeclaredProperties()
    {
        using var content = new MultipartFormDataContent();
        content.CreateGenericFormContent<IPair>([new Pair("a", "1", "x"), new Pair("b", null, "y")], "TemplateFields");

        var fields = new List<(string?, string)>();
        foreach (var part in content)
        {
            fields.Add((part.Headers.ContentDisposition?.Name, await part.ReadAsStringAsync()));
        }

        Assert.Equal(
            [("TemplateFields[0].Key", "a"), ("TemplateFields[0].Value", "1"), ("TemplateFields[1].Key", "b"), ("TemplateFields[1].Value", "")],
            fields);
    }
}
