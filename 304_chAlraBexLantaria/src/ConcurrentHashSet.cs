/*
 * Wraps a HashSet so that every member runs under one private lock, which makes each call atomic
 * against the others. ForEach runs the callback while that lock is held, so the callback must not
 * wait on another thread that uses this set. ToIEnumerableCopy instead returns a List snapshot
 * that later changes do not affect.
 */
namespace ch.AlraBex.Lantaria
{
    public class ConcurrentHashSet<T> : IConcurrentEnumerable<T>
    {
        private readonly HashSet<T> _hashSet = new HashSet<T>();
        private readonly object _lockObject = new object();

        public void AddRange(IEnumerable<T> items)
        {
            // Null items throws before the lock is taken; duplicates are ignored by the HashSet.
            if (items == null)
            {
                throw new ArgumentNullException(EncryptedStrings.Get(17813));
            }
            lock (_lockObject)
            {
                foreach (T item in items)
                {
                    _hashSet.Add(item);
                }
            }
        }

        public void ForEach(Action<T> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(EncryptedStrings.Get(17766));
            }
            lock (_lockObject)
            {
                _hashSet.ForEach(action);
            }
        }

        public bool Contains(T item)
        {
            lock (_lockObject)
            {
                return _hashSet.Contains(item);
            }
        }

        public bool Any()
        {
            lock (_lockObject)
            {
                return _hashSet.Any();
            }
        }

        public IEnumerable<T> ToIEnumerableCopy()
        {
            lock (_lockObject)
            {
                return _hashSet.ToList();
            }
        }
    }
}
