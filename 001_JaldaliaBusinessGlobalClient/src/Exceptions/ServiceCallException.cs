/*
 * Wraps a failed call to an endpoint; every constructor starts the message with the endpoint, and
 * the longer ones append the given message after a period.
 */
namespace Jaldalia.Business.Global.Client.Exceptions;

public class ServiceCallException : Exception
{
	public ServiceCallException(string endpoint)
		: base($"An unexpected error occurred while calling {endpoint}")
	{
	}

	public ServiceCallException(string endpoint, string message)
		: base($"An unexpected error occurred while calling {endpoint}. {message}")
	{
	}

	public ServiceCallException(string endpoint, string message, Exception inner)
		: base($"An unexpected error occurred while calling {endpoint}. {message}", inner)
	{
	}
}
