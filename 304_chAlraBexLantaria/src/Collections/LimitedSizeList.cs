using System;
using System.Collections;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Collections
{
	public class LimitedSizeList<T> : IEnumerable<T>, IEnumerable
	{
		private readonly LinkedList<T> _items = new LinkedList<T>();

		private readonly object _sync = new object();

		private int _capacity;

		public int Capacity
		{
			get
			{
				return _capacity;
			}
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException(nameof(value));
				}
				lock (_sync)
				{
					_capacity = value;
					TrimToCapacity();
				}
			}
		}

		public int Count
		{
			get
			{
				lock (_sync)
				{
					return _items.Count;
				}
			}
		}

		public LimitedSizeList(int capacity)
		{
			Capacity = capacity;
		}

		public void Add(T item)
		{
			lock (_sync)
			{
				_items.AddLast(item);
				TrimToCapacity();
			}
		}

		public void Clear()
		{
			lock (_sync)
			{
				_items.Clear();
			}
		}

		public T[] ToArray()
		{
			lock (_sync)
			{
				T[] array = new T[_items.Count];
				_items.CopyTo(array, 0);
				return array;
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			return ((IEnumerable<T>)ToArray()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private void TrimToCapacity()
		{
			while (_items.Count > _capacity)
			{
				_items.RemoveFirst();
			}
		}
	}
}
