/*
 * Declares a disposable factory that creates logger adapters by category name, by Type or by
 * generic type parameter.
 */
namespace Jaldalia.Business.Global
{
    public interface ILoggerAdapterFactory : IDisposable
    {
        ILoggerAdapter CreateLogger(string categoryName);
        ILoggerAdapter CreateLogger(Type type);
        ILoggerAdapter<TIn> CreateLogger<TIn>();
    }

}
