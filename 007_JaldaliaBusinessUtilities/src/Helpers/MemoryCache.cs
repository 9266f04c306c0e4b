using System.Collections.Concurrent;

using Microsoft.Extensions.Caching.Memory;

namespace Jaldalia.Business.Utilities.Helpers;

/// <summary>
/// Provides a thread-safe, generic memory cache.
/// </summary>
/// <typeparam name="TCacheItem">The type of item stored in the memory cacahe.</typeparam>
public sealed class MemoryCache<TCacheItem>
{
    private readonly MemoryCache _memoryCache;
    private readonly ConcurrentDictionary<object, SemaphoreSlim> _semaphoreSlim;
    /// <summary>
    /// ForceCacheReset is always false, so the reset branches stay off unless this field is set
    /// elsewhere.
    /// </summary>
    private bool _forceCacheReset = ForceCacheReset;

    private MemoryCache()
    {
        _memoryCache = new MemoryCache(new MemoryCacheOptions());
        _semaphoreSlim = new ConcurrentDictionary<object, SemaphoreSlim>();
    }

    /// <summary>
    /// Gets the singleton instance of private <see cref="MemoryCache{T}"/> class.
    /// </summary>
    public static MemoryCache<TCacheItem> Cache => MemoryCacheInstance.Value;

    /// <summary>
    /// Gets cache item from cache if exists or creates it if it does not.
    /// </summary>
    /// <param name="key">Cache item lookup key.</param>
    /// <param name="createItem">Function to create the cache item if cache item searched by key does not exist. </param>
    /// <param name="hours">Hours the cache item will be stored.</param>
    /// <returns>Cache item.</returns>
    public TCacheItem GetOrCreate(object key, Func<TCacheItem> createItem, int hours)
    {
        // Lock-free fast path for items that already exist.
        if (_memoryCache.TryGetValue(key, out TCacheItem? cacheItem) && !_forceCacheReset)
        {
            return cacheItem!;
        }

        // One semaphore per key, so only one caller builds the item for that key while the others
        // wait and then reuse it. Semaphores are kept for every key ever requested.
        var semaphoreSlim = _semaphoreSlim.GetOrAdd(key, _ => new SemaphoreSlim(1, 1));
        semaphoreSlim.Wait();
        try
        {
            // Checked again under the lock because another caller may have created the item while
            // this one waited.
            if (!_memoryCache.TryGetValue(key, out cacheItem) || _forceCacheReset)
            {
                _forceCacheReset = false;
                // If createItem throws, nothing is cached and the finally block still releases the
                // lock.
                cacheItem = createItem();
                // Absolute expiry based on local time. An hours value of 0 or less makes the item
                // expire at once.
                _memoryCache.Set(key, cacheItem, DateTime.Now.AddHours(hours));
            }
        }
        finally
        {
            semaphoreSlim.Release();
        }

        return cacheItem!;
    }

    /// <summary>
    /// Gets a value indicating whether we have a need to reset cache items inside the cache.
    /// </summary>
    private static bool ForceCacheReset => false;

    /// <summary>
    /// Gets cache item from cache if exists or returns default value.
    /// </summary>
    /// <param name="key">Cache item lookup key.</param>
    /// <returns>Cache item or null.</returns>
    public TCacheItem? Get(object key)
    {
        // Returns default both when the key is missing and when the stored value is not a
        // TCacheItem.
        _memoryCache.TryGetValue(key, out TCacheItem? cacheItem);
        return cacheItem;
    }

    /// <summary>
    /// Lazy gives one instance per TCacheItem type, created on first access.
    /// </summary>
    private static readonly Lazy<MemoryCache<TCacheItem>> MemoryCacheInstance = new(() => new MemoryCache<TCacheItem>());
}
