using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.Exceptions;

/// <summary>
/// Occurs when a call to another microservice is made
/// and the base URL has not been set in configuration.
/// </summary>
public class ServiceEndpointNotDefinedException : Exception
{
	/// <summary>
	/// Appended to every message this exception produces.
	/// </summary>
	private const string AdditionalMessage = "This application does not have a defined service endpoint.";

	public ServiceEndpointNotDefinedException()
		:base(AdditionalMessage)
	{
	}
	
	/// <summary>
	/// Uses the enum's display label, not its raw name, as the prefix.
	/// </summary>
	public ServiceEndpointNotDefinedException(ApplicationIds applicationId)
		: base($"{applicationId.ToLabel<ApplicationIds>()}: {AdditionalMessage}")
	{
	}
	
	/// <summary>
	/// A period is added after the message, so passing text that already ends with one doubles it.
	/// </summary>
	public ServiceEndpointNotDefinedException(string message)
		: base($"{message}. {AdditionalMessage}")
	{
	}

	public ServiceEndpointNotDefinedException(string message, Exception inner)
		: base($"{message}. {AdditionalMessage}", inner)
	{
	}
}
