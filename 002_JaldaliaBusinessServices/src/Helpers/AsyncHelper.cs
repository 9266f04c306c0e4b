using System;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.Helpers
{
    /// <summary>
    /// Runs asynchronous service calls from the synchronous wrappers, blocking until they finish.
    /// The work runs on the thread pool so a caller's synchronization context cannot deadlock it.
    /// </summary>
    public static class AsyncHelper
    {
        /// <summary>
        /// Starts the task on the thread pool and waits for its result; exceptions surface unwrapped.
        /// </summary>
        public static T RunSync<T>(Func<Task<T>> func)
        {
            return Task.Run(func).GetAwaiter().GetResult();
        }
    }
}
