/*
 * Logging contract for error, information and warning, each in sync and async form, plus a
 * sync-only debug call.
 */
using System;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.Interfaces
{
    public interface IServiceLogger
    {
        /// <summary>
        /// The exception may be null here, unlike in LogErrorAsync.
        /// </summary>
        void LogError(string message, Exception? exception);

        void LogInformation(string message);

        void LogWarning(string message);

        Task LogErrorAsync(string message, Exception exception);

        Task LogInformationAsync(string message);

        Task LogWarningAsync(string message);

        void LogDebug(string message, params object[] args);

        void LogError(Exception exception);
    }
}
