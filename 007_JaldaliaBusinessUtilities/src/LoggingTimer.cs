/*
 * Logs a start message when constructed and, on Dispose, the elapsed milliseconds for the same
 * action, through either an ILoggerAdapter or an ILogger. Each constructor records the level and
 * action text, checks whether that level is enabled, and only then logs the start and starts the
 * stopwatch. The enabled flag captured at construction decides whether Dispose logs anything, so a
 * level switched on later is not reported for this instance.
 */
using System.Diagnostics;

using Microsoft.Extensions.Logging;

using Jaldalia.Business.Global;

namespace Jaldalia.Business.Utilities;

/// <summary>
/// Provides an logger timer implementation. Executing it within a using clase will display a message upon end of using.
/// </summary>
/// <typeparam name="T">Logger type of the logger.</typeparam>
public class LoggingTimer<T> : IDisposable
{
    private readonly ILogger<T>? _logger;
    private readonly ILoggerAdapter<T>? _loggerAdapter;
    private readonly LogLevel _logLevel;
    private readonly string? _action;
    private readonly Stopwatch? _sw;
    private readonly bool _enabled;

    public LoggingTimer(ILoggerAdapter<T> loggerAdapter, LogLevel logLevel, string action = "T")
    {
        _loggerAdapter = loggerAdapter;
        _logLevel = logLevel;
        _action = action;

        // When the level is off, _sw stays null and nothing is logged now or on Dispose.
        _enabled = _loggerAdapter.IsEnabled(logLevel);
        if (!_enabled)
        {
            return;
        }

        _loggerAdapter.Log(_logLevel, "Starting {Action}.", _action);
        _sw = Stopwatch.StartNew();
    }

    public LoggingTimer(ILoggerAdapter<T> loggerAdapter, LogLevel logLevel, string stringFormatAction, params object[] actionArgs)
    {
        _loggerAdapter = loggerAdapter;
        _logLevel = logLevel;
        // string.Format runs even when the level is disabled, so a format string whose
        // placeholders exceed actionArgs throws here.
        _action = string.Format(stringFormatAction, actionArgs);

        _enabled = _loggerAdapter.IsEnabled(logLevel);
        if (!_enabled)
        {
            return;
        }

        _loggerAdapter.Log(_logLevel, "Starting {Action}.", _action);
        _sw = Stopwatch.StartNew();
    }

    public LoggingTimer(ILogger<T> logger, LogLevel logLevel, string action = "T")
    {
        _logger = logger;
        _logLevel = logLevel;
        _action = action;

        _enabled = _logger.IsEnabled(logLevel);
        if (!_enabled)
        {
            return;
        }

        _logger.Log(_logLevel, "Starting {Action}.", _action);
        _sw = Stopwatch.StartNew();
    }

    public LoggingTimer(ILogger<T> logger, LogLevel logLevel, string stringFormatAction, params object[] actionArgs)
    {
        _logger = logger;
        _logLevel = logLevel;
        _action = string.Format(stringFormatAction, actionArgs);

        _enabled = _logger.IsEnabled(logLevel);
        if (!_enabled)
        {
            return;
        }

        _logger.Log(_logLevel, "Starting {Action}.", _action);
        _sw = Stopwatch.StartNew();
    }

    public void Dispose()
    {
        if (!_enabled)
        {
            return;
        }

        _sw?.Stop();
        // Each constructor sets only one of _loggerAdapter and _logger, so exactly one of these
        // two lines writes.
        _loggerAdapter?.Log(_logLevel, "{Action} was performed in {Milliseconds}ms.", _action, _sw?.ElapsedMilliseconds);
        _logger?.Log(_logLevel, "{Action} was performed in {Milliseconds}ms.", _action, _sw?.ElapsedMilliseconds);
    }
}
