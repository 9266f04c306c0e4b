/*
 * Wraps an ILogger<TType> exactly as the generic LoggerAdapter does, adding no members.
 */
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global;

public class SerilogLoggerAdapter<TType>(ILogger<TType> logger) : LoggerAdapter(logger), ILoggerAdapter<TType>
{
}
