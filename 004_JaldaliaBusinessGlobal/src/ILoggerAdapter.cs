/*
 * Wraps logging behind an interface shaped like the Microsoft.Extensions.Logging calls, each
 * taking a message template with params arguments.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Global
{
    public interface ILoggerAdapter : IServiceLogger
    {
        void Log(LogLevel logLevel, string message, params object[] args);
        void LogDebug(string message, params object[] args);
        void LogInformation(string message, params object[] args);
        /// <summary>
        /// The overloads taking an Exception first attach it to warnings and errors; the others log
        /// the message alone.
        /// </summary>
        void LogWarning(Exception exception, string message, params object[] args);
        void LogWarning(string message, params object[] args);
        void LogError(Exception exception, string message, params object[] args);
        void LogError(string message, params object[] args);

        /// <summary>
        /// Lets callers check a level before building costly log arguments.
        /// </summary>
        bool IsEnabled(LogLevel logLevel);
    }
}

namespace Jaldalia.Business.Global
{
    /// <summary>
    /// A logger adapter whose category is the type T, as ILogger&lt;T&gt; is for ILogger.
    /// </summary>
    public interface ILoggerAdapter<T> : ILoggerAdapter
    {
    }
}
