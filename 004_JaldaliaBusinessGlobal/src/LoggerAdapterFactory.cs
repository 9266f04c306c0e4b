using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global;

/// <summary>
/// A factory for creating <see cref="ILoggerAdapter"/> instances and <see cref="ILoggerAdapter{TType}"/> instances. This
/// exists as a service and gets registered with the service collection so we can construct different implementations of loggers
/// specific to the devices and applications we may run into.
/// </summary>
public class LoggerAdapterFactory : ILoggerAdapterFactory
{
    private readonly ILoggerFactory _loggerFactory;

    public LoggerAdapterFactory(ILoggerFactory loggerFactory)
    {
        _loggerFactory = loggerFactory;
    }

    /// <summary>
    /// This also disposes the injected ILoggerFactory, not just this wrapper.
    /// </summary>
    public void Dispose()
    {
        _loggerFactory.Dispose();
    }

    public ILoggerAdapter CreateLogger(string categoryName)
    {
        return new LoggerAdapter(_loggerFactory.CreateLogger(categoryName));
    }

    public ILoggerAdapter CreateLogger(Type type)
    {
        return new LoggerAdapter(_loggerFactory.CreateLogger(type));
    }

    /// <summary>
    /// The category name comes from TIn's full type name, the same name that injecting
    /// ILogger&lt;TIn&gt; produces.
    /// </summary>
    public ILoggerAdapter<TIn> CreateLogger<TIn>()
    {
        return new LoggerAdapter<TIn>(_loggerFactory.CreateLogger<TIn>());
    }
}
