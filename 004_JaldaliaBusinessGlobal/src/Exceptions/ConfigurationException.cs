/*
 * A distinct Exception subtype that callers can catch on its own. It adds only the three standard
 * constructors.
 */
namespace Jaldalia.Business.Global.Exceptions;

public class ConfigurationException : Exception
{
    public ConfigurationException()
    {
    }

    public ConfigurationException(string message)
        : base(message)
    {
    }

    public ConfigurationException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
