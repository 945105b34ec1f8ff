using System.Collections;

namespace ch.AlraBex.Lantaria
{
	public class RingBuffer<T> : IEnumerable<T>
	{
		private readonly T[] _items;

		private int _start;

		private int _count;

		public RingBuffer(int capacity)
		{
			if (capacity <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(capacity));
			}
			_items = new T[capacity];
		}

		public int Capacity => _items.Length;

		public int Count => _count;

		public T this[int index]
		{
			get
			{
				if (index < 0 || index >= _count)
				{
					throw new ArgumentOutOfRangeException(nameof(index));
				}
				return _items[(_start + index) % _items.Length];
			}
		}

		public void Add(T item)
		{
			if (_count < _items.Length)
			{
				_items[(_start + _count) % _items.Length] = item;
				_count++;
			}
			else
			{
				_items[_start] = item;
				_start = (_start + 1) % _items.Length;
			}
		}

		public bool Contains(T item)
		{
			return IndexOf(item) >= 0;
		}

		public int IndexOf(T item)
		{
			EqualityComparer<T> comparer = EqualityComparer<T>.Default;
			for (int i = 0; i < _count; i++)
			{
				if (comparer.Equals(this[i], item))
				{
					return i;
				}
			}
			return -1;
		}

		public void RemoveAt(int index)
		{
			if (index < 0 || index >= _count)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}
			for (int i = index; i < _count - 1; i++)
			{
				_items[(_start + i) % _items.Length] = _items[(_start + i + 1) % _items.Length];
			}
			_items[(_start + _count - 1) % _items.Length] = default(T);
			_count--;
		}

		public void Clear()
		{
			Array.Clear(_items, 0, _items.Length);
			_start = 0;
			_count = 0;
		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < _count; i++)
			{
				yield return this[i];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
