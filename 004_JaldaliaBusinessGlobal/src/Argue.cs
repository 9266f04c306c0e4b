using Jaldalia.Business.Global.Exceptions;

namespace Jaldalia.Business.Global;

/// <summary>
/// Guards for arguments and settings, throwing when a value is missing.
/// </summary>
public static class Argue
{
    /// <summary>
    /// Throws a ConfigurationException with the message when the value is null or empty.
    /// </summary>
    public static string HasContent(string? value, string message)
    {
        return string.IsNullOrEmpty(value) ? throw new ConfigurationException(message) : value;
    }

    /// <summary>
    /// Throws an ArgumentNullException when the value is null, else returns it.
    /// </summary>
    public static T ItIsNotNull<T>(T? value)
    {
        return value ?? throw new ArgumentNullException(nameof(value));
    }
}
