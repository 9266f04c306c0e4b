/*
 * Reports that an endpoint's JSON could not be read as the expected type, with a message naming
 * both the type and the endpoint.
 */
namespace Jaldalia.Business.Global.Client.Exceptions;

public class ApiDataTypeMismatchException : Exception
{
	public ApiDataTypeMismatchException(Type objectType, string endpoint)
		: base($"Expected to deserialize JSON to {objectType} but '{endpoint}' returned a different object type.")
	{
	}

	public ApiDataTypeMismatchException(Type objectType, string endpoint, Exception inner)
		: base($"Expected to deserialize JSON to {objectType} but '{endpoint}' returned a different object type.", inner)
	{
	}
}
