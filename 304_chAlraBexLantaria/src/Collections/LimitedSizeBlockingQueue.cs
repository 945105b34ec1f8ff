using System;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.Collections
{
	public class LimitedSizeBlockingQueue<T> : IDisposable
	{
		private readonly Queue<T> _queue = new Queue<T>();

		private readonly object _sync = new object();

		private readonly SemaphoreSlim _itemsAvailable = new SemaphoreSlim(0);

		private readonly int _capacity;

		private readonly int _freeThreshold;

		private bool _limitReached;

		private bool _ignoreIncomingItems;

		private bool _disposed;

		public string Name { get; }

		public int Capacity => _capacity;

		public int Count
		{
			get
			{
				lock (_sync)
				{
					return _queue.Count;
				}
			}
		}

		public event Action<LimitedSizeBlockingQueue<T>, string> QueueLimitReached;

		public event Action<LimitedSizeBlockingQueue<T>, string> QueueFreeThresholdReached;

		public event EventHandler<EventArgs<T>> ElementTrashed;

		public LimitedSizeBlockingQueue(int capacity, string name)
		{
			if (capacity <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(capacity));
			}
			_capacity = capacity;
			_freeThreshold = capacity / 2;
			Name = name;
		}

		public void Enqueue(T item)
		{
			bool trashed = false;
			T trashedItem = default(T);
			bool limitReached = false;
			lock (_sync)
			{
				if (_disposed)
				{
					throw new ObjectDisposedException(Name);
				}
				if (_ignoreIncomingItems)
				{
					return;
				}
				if (_queue.Count >= _capacity)
				{
					trashedItem = _queue.Dequeue();
					trashed = true;
				}
				_queue.Enqueue(item);
				if (_queue.Count >= _capacity && !_limitReached)
				{
					_limitReached = true;
					limitReached = true;
				}
				if (!trashed)
				{
					_itemsAvailable.Release();
				}
			}
			if (limitReached)
			{
				QueueLimitReached?.Invoke(this, $"{Name}: queue limit of {_capacity} items reached");
			}
			if (trashed)
			{
				ElementTrashed?.Invoke(this, new EventArgs<T>(trashedItem));
			}
		}

		public T Dequeue(CancellationToken cancellationToken)
		{
			T item;
			TryDequeue(Timeout.Infinite, out item, cancellationToken);
			return item;
		}

		public bool TryDequeue(int millisecondsTimeout, out T item, CancellationToken cancellationToken = default(CancellationToken))
		{
			item = default(T);
			SemaphoreSlim itemsAvailable;
			lock (_sync)
			{
				if (_disposed)
				{
					throw new ObjectDisposedException(Name);
				}
				itemsAvailable = _itemsAvailable;
			}
			if (!itemsAvailable.Wait(millisecondsTimeout, cancellationToken))
			{
				return false;
			}
			bool freeThresholdReached = false;
			lock (_sync)
			{
				if (_disposed)
				{
					throw new ObjectDisposedException(Name);
				}
				item = _queue.Dequeue();
				if (_limitReached && _queue.Count <= _freeThreshold)
				{
					_limitReached = false;
					freeThresholdReached = true;
				}
				Monitor.PulseAll(_sync);
			}
			if (freeThresholdReached)
			{
				QueueFreeThresholdReached?.Invoke(this, $"{Name}: queue back to {_freeThreshold} of {_capacity} items");
			}
			return true;
		}

		public void WaitEmptyQueueAndIgnoreIncomingItems()
		{
			lock (_sync)
			{
				_ignoreIncomingItems = true;
				while (_queue.Count > 0 && !_disposed)
				{
					Monitor.Wait(_sync);
				}
			}
		}

		public void Dispose()
		{
			lock (_sync)
			{
				if (_disposed)
				{
					return;
				}
				_disposed = true;
				_queue.Clear();
				Monitor.PulseAll(_sync);
			}
			_itemsAvailable.Dispose();
		}
	}
}
