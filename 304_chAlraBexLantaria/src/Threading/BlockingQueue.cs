using System;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.Threading
{
	public class BlockingQueue<T> : IDisposable
	{
		private readonly Queue<T> _queue;

		private readonly int _capacity;

		private readonly bool _blockWhenFull;

		private bool _isDisposed;

		public BlockingQueue(int capacity, bool blockWhenFull)
		{
			if (capacity <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(capacity));
			}
			_capacity = capacity;
			_blockWhenFull = blockWhenFull;
			_queue = new Queue<T>(capacity);
		}

		public int Count
		{
			get
			{
				lock (_queue)
				{
					return _queue.Count;
				}
			}
		}

		public void Enqueue(T item)
		{
			lock (_queue)
			{
				while (!_isDisposed && _queue.Count >= _capacity)
				{
					if (!_blockWhenFull)
					{
						_queue.Dequeue();
						break;
					}
					Monitor.Wait(_queue);
				}
				if (_isDisposed)
				{
					return;
				}
				_queue.Enqueue(item);
				Monitor.PulseAll(_queue);
			}
		}

		public T Dequeue()
		{
			lock (_queue)
			{
				while (!_isDisposed && _queue.Count == 0)
				{
					Monitor.Wait(_queue);
				}
				if (_isDisposed)
				{
					return default(T);
				}
				T item = _queue.Dequeue();
				Monitor.PulseAll(_queue);
				return item;
			}
		}

		public bool TryDequeue(int millisecondsTimeout, out T item)
		{
			lock (_queue)
			{
				DateTime deadline = DateTime.UtcNow.AddMilliseconds(millisecondsTimeout);
				while (!_isDisposed && _queue.Count == 0)
				{
					TimeSpan remaining = deadline - DateTime.UtcNow;
					if (millisecondsTimeout != Timeout.Infinite && (remaining <= TimeSpan.Zero || !Monitor.Wait(_queue, remaining)))
					{
						break;
					}
					if (millisecondsTimeout == Timeout.Infinite)
					{
						Monitor.Wait(_queue);
					}
				}
				if (_isDisposed || _queue.Count == 0)
				{
					item = default(T);
					return false;
				}
				item = _queue.Dequeue();
				Monitor.PulseAll(_queue);
				return true;
			}
		}

		public void Dispose()
		{
			lock (_queue)
			{
				_isDisposed = true;
				_queue.Clear();
				Monitor.PulseAll(_queue);
			}
		}
	}
}
