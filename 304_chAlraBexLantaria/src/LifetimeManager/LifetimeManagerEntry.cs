using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.LifetimeManager
{
    /// <summary>
    /// One cache slot: the key, a lazily built item and a sliding end of life moved forward on each
    /// read.
    /// </summary>
    internal class LifetimeManagerEntry<T, TV> : IDisposable where T : class, IDisposable
    {
        #region Fields

        private readonly object _lock = new object();
        private readonly TimeSpan _lifeTime;
        private readonly Func<TV, CancellationToken, T> _factoryFunction;

        private T _cachedItem;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Key of the item. You can for example store a Subscription ID and use it to find the corresponding entry. 
        /// </summary>
        public TV CachedItemKey { get; }
        /// <summary>
        /// The time of end of life for this entry. When this time (in UTC), is reached, this item is removed from cache
        /// as well as disposed
        /// </summary>
        public DateTime EndOfLife { get; private set; }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Create an entry
        /// </summary>
        /// <param name="cachedItemKey">The key to select it</param>
        /// <param name="lifeTime">The time before this item must be removed</param>
        /// <param name="factoryFunction">The function to execute if item is not in the cache</param>
        public LifetimeManagerEntry(TV cachedItemKey, TimeSpan lifeTime, Func<TV, CancellationToken, T> factoryFunction)
        {
            CachedItemKey = cachedItemKey;
            _lifeTime = lifeTime;
            _factoryFunction = factoryFunction;
            ResetEndOfLife();
        }
        #endregion Constructor
        #region IDisposable Members
        /// <summary>
        /// Dispose the cached item 
        /// </summary>
        public void Dispose()
        {
            // After disposal the slot is empty, so a later GetCachedItem on the same entry calls
            // the factory again.
            lock (_lock)
            {
                _cachedItem?.Dispose();
                _cachedItem = default(T);
            }
        }
        #endregion IDisposable Members
        #region Public methods
        /// <summary>
        /// Return the cached item
        /// </summary>
        /// <param name="cancellationToken">The cancellationToken for the item creation / retrieval</param>
        /// <returns>The cached item</returns>
        public T GetCachedItem(CancellationToken cancellationToken)
        {
            lock (_lock)
            {
                // The factory runs under the entry lock, so concurrent callers for one key get a
                // single instance. A null result makes the next call run the factory again.
                if (_cachedItem == null)
                {
                    _cachedItem = _factoryFunction(CachedItemKey, cancellationToken);
                }
                // Every read restarts the lifetime; the time to live counts from the last use, not
                // from creation.
                ResetEndOfLife();
                return _cachedItem;
            }
        }
        #endregion Public methods
        #region Private methods

        private void ResetEndOfLife()
        {
            EndOfLife = DateTime.UtcNow + _lifeTime;
        }
        #endregion Private methods
    }
}
