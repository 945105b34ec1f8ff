using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.LifetimeManager
{
    /// <summary>
    /// Class maintaining items for a custom lifetime 
    /// </summary>
    /// <typeparam name="T">The type of the managed item</typeparam>
    /// <typeparam name="TV">The type of the manager's single item key</typeparam>
    public class LifetimeManager<T, TV> : IDisposable where T : class, IDisposable
    {
        #region Fields

        private readonly object _cacheLock = new object();
        private readonly TimeSpan _timeToLive;
        private readonly Dictionary<TV, LifetimeManagerEntry<T, TV>> _cache = new Dictionary<TV, LifetimeManagerEntry<T, TV>>();
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private static readonly Logger _logger = LoggerProvider.GetLogger("LifetimeManager");

        private readonly Func<TV, CancellationToken, T> _factoryFunction;
        /// <summary>
        /// Set once Dispose starts; the flag is not synchronised, and later Get calls can still
        /// create entries.
        /// </summary>
        private bool _disposing;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor of the LifetimeManager
        /// </summary>
        /// <param name="timeToLive">The time before an entry is removed from the cache</param>
        /// <param name="factoryFunction">The function to execute when the item is not yet cached</param>
        public LifetimeManager(TimeSpan timeToLive, Func<TV, CancellationToken, T> factoryFunction)
        {
            _timeToLive = timeToLive;
            _factoryFunction = factoryFunction;
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Retrieve an item from the cache or materialize one if not cached
        /// </summary>
        /// <param name="key">The key of the item</param>
        /// <param name="cancellationToken"> The cancellation token for that item creation</param>
        /// <returns>The cached item</returns>
        public T Get(TV key, CancellationToken cancellationToken)
        {
            // Only the dictionary lookup is locked; the item is built outside the cache lock under
            // the entry's own lock. A slow factory then blocks only callers of the same key.
            LifetimeManagerEntry<T, TV> item;

            while (true)
            {
                lock (_cacheLock)
                {
                    if (!_cache.TryGetValue(key, out item))
                    {
                        item = CreateNewItem(key);
                    }
                }
                T result = item.GetCachedItem(cancellationToken);
                lock (_cacheLock)
                {
                    if (_cache.TryGetValue(key, out LifetimeManagerEntry<T, TV> current) && ReferenceEquals(current, item))
                    {
                        return result;
                    }
                }
                // The entry was taken out of the cache meanwhile; its item is released and the lookup repeats.
                item.Dispose();
            }
        }

        /// <summary>
        /// Manually remove an entry.
        /// </summary>
        /// <param name="key">The key to remove</param>
        public void Remove(TV key)
        {
            lock (_cacheLock)
            {
                if (_cache.TryGetValue(key, out LifetimeManagerEntry<T, TV> entry))
                {
                    LifetimeManager<T, TV>._logger.Debug("Manually removing item with key " + key);
                    entry.Dispose();
                    _cache.Remove(key);
                }
            }
        }

        #endregion Public methods

        #region IDisposable Members

        /// <summary>
        /// Stop the task and dispose the cached items
        /// </summary>
        public void Dispose()
        {
            // A second call returns at once, so entries are not disposed twice by this method.
            if (_disposing)
            {
                return;
            }
            _disposing = true;
            // Cancelling wakes the watcher from its wait so it can stop.
            _cancellationTokenSource?.Cancel();
            lock (_cacheLock)
            {
                // Entries are disposed but stay in the dictionary.
                foreach (var entry in _cache)
                {
                    entry.Value.Dispose();
                }
            }
        }

        #endregion IDisposable Members

        #region Private Methods

        /// <summary>
        /// Must be called under the cache lock; the watcher is started only when the cache goes
        /// from empty to one entry, since a running watcher already covers the rest.
        /// </summary>
        private LifetimeManagerEntry<T, TV> CreateNewItem(TV key)
        {
            var startTask = !_cache.Any();

            LifetimeManager<T, TV>._logger.Information("Creating new entry for " + key);
            var item = new LifetimeManagerEntry<T, TV>(key, _timeToLive, _factoryFunction);
            _cache.Add(key, item);
            if (startTask)
            {
                StartWatcher();
            }
            return item;
        }

        private void StartWatcher()
        {
            _logger.Information("Starting the timeout task");
            MonitoredTask.ExecuteTask(RunWatcher, _cancellationTokenSource.Token, "Timeout-LifetimeManager");
        }

        /// <summary>
        /// Each pass takes expired entries out under the lock, disposes them outside it so item
        /// disposal cannot block Get, then sleeps until the earliest remaining expiry or
        /// cancellation.
        /// </summary>
        private void RunWatcher()
        {
            do
            {
                List<LifetimeManagerEntry<T, TV>> deadEntries;
                DateTime nextEntryEndOfLife = default(DateTime);
                DateTime now = DateTime.UtcNow;
                bool startNextWait;
                lock (_cacheLock)
                {
                    deadEntries = _cache.Values.Where(v => v.EndOfLife <= now).ToList();
                    foreach (var deadEntry in deadEntries)
                    {
                        _cache.Remove(deadEntry.CachedItemKey);
                    }
                    // With no entries left the watcher stops; the next CreateNewItem starts a new
                    // one because it sees an empty cache.
                    startNextWait = _cache.Any();
                    if (startNextWait)
                    {
                        nextEntryEndOfLife = _cache.Values.Min(v => v.EndOfLife);
                    }
                }
                foreach (var deadEntry in deadEntries)
                {
                    LifetimeManager<T, TV>._logger.Information("Item: " + deadEntry.CachedItemKey + " reached end of life.");
                    deadEntry.Dispose();
                }

                if (startNextWait == false)
                {
                    _logger.Information("Terminating the timeout task as no cached items are left");
                    break;
                }

                // The wait is the gap to the nearest expiry, for example 30 s when that entry ends
                // 30 s after now. Get can push an end of life later meanwhile, so a wake may find
                // nothing expired and just wait again.
                _cancellationTokenSource.Token.WaitHandle.WaitOne(nextEntryEndOfLife - now);
            } while (_cancellationTokenSource.IsCancellationRequested == false);
        }

        #endregion Private Methods
    }
}
