using System.Collections;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
	public class RoundStack<T> : IEnumerable<T>, IEnumerable
	{
		private readonly T[] m_items;

		private int m_top;

		private int m_count;

		public int Capacity => m_items.Length;

		public int Count => m_count;

		public RoundStack(int capacity)
		{
			if (capacity < 1)
			{
				throw new ArgumentOutOfRangeException("capacity");
			}
			m_items = new T[capacity];
		}

		public void Push(T item)
		{
			m_items[m_top] = item;
			m_top = (m_top + 1) % m_items.Length;
			if (m_count < m_items.Length)
			{
				m_count++;
			}
		}

		public T Pop()
		{
			if (m_count == 0)
			{
				throw new InvalidOperationException();
			}
			m_top = (m_top - 1 + m_items.Length) % m_items.Length;
			T result = m_items[m_top];
			m_items[m_top] = default(T);
			m_count--;
			return result;
		}

		public T Peek()
		{
			if (m_count == 0)
			{
				throw new InvalidOperationException();
			}
			return m_items[(m_top - 1 + m_items.Length) % m_items.Length];
		}

		public void Clear()
		{
			Array.Clear(m_items, 0, m_items.Length);
			m_top = 0;
			m_count = 0;
		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 1; i <= m_count; i++)
			{
				yield return m_items[(m_top - i + m_items.Length) % m_items.Length];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
