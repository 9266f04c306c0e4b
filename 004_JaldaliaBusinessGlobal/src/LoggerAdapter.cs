/*
 * Wraps a Microsoft.Extensions.Logging ILogger and forwards each call to it. It offers the usual
 * templated methods, a few simpler overloads, Task-returning versions and the raw ILogger members.
 * The generic form passes in an ILogger<TType>, so entries carry that type's category.
 */
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global;

/// <summary>
/// a generic type LoggerAdapter that's an implementation of the
/// IServiceLogger in the Services project. Instead of calling GetLogger and referencing the ILogger<T>
/// directly, services can only reference IServiceLogger and the LoggerAdapter can be used here instead.
/// </summary>
public class LoggerAdapter<TType>(ILogger<TType> logger) : LoggerAdapter(logger), ILoggerAdapter<TType>;

public class LoggerAdapter : ILoggerAdapter
{
    /// <summary>
    /// Set once in the constructor and never replaced; every method writes through it.
    /// </summary>
    private readonly ILogger logger;

    public LoggerAdapter(ILogger logger)
    {
        this.logger = logger;
    }

    /// <inheritdoc />
    public void Log(LogLevel logLevel, string message, params object[] args)
    {
        logger.Log(logLevel, message, args);
    }

    public void LogDebug(string message, params object[] args)
    {
        logger.LogDebug(message, args);
    }

    public void LogInformation(string message, params object[] args)
    {
        logger.LogInformation(message, args);
    }

    public void LogWarning(Exception exception, string message, params object[] args)
    {
        logger.LogWarning(exception, message, args);
    }

    public void LogWarning(string message, params object[] args)
    {
        logger.LogWarning(message, args);
    }

    public void LogError(Exception exception, string message, params object[] args)
    {
        logger.LogError(exception, message, args);
    }

    public void LogError(string message, params object[] args)
    {
        logger.LogError(message, args);
    }

    #region IServiceLogger Methods

    /// <summary>
    /// Passes the exception ahead of the message, in the ILogger extension's order. A null
    /// exception logs the message alone.
    /// </summary>
    public void LogError(string message, Exception? exception)
    {
        logger.LogError(exception, message);
    }

    public void LogError(Exception exception)
    {
        // Uses the exception's own Message as the log text, so the entry reads the same as the
        // exception.
        logger.LogError(exception, exception.Message);
    }

    public void LogInformation(string message)
    {
        logger.LogInformation(message);
    }

    public void LogWarning(string message)
    {
        logger.LogWarning(message);
    }

    /// <summary>
    /// Logs synchronously and hands back an already completed Task. The call binds to the (string,
    /// Exception?) overload above rather than the params one, so the exception is recorded as an
    /// exception and not as a format argument.
    /// </summary>
    public Task LogErrorAsync(string message, Exception exception)
    {
        LogError(message, exception);
        return Task.CompletedTask;
    }

    public Task LogInformationAsync(string message)
    {
        LogInformation(message);
        return Task.CompletedTask;
    }

    public Task LogWarningAsync(string message)
    {
        LogWarning(message);
        return Task.CompletedTask;
    }

    #endregion

    #region ILogger Methods

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception,
        Func<TState, Exception?, string> formatter)
    {
        logger.Log<TState>(logLevel, eventId, state, exception, formatter);
    }

    public bool IsEnabled(LogLevel logLevel)
    {
        return logger.IsEnabled(logLevel);
    }

    /// <summary>
    /// Returns the wrapped logger's scope, which may be null; the caller disposes it to end the
    /// scope.
    /// </summary>
    public IDisposable? BeginScope<TState>(TState state) where TState : notnull
    {
        return logger.BeginScope(state);
    }

    #endregion
}
