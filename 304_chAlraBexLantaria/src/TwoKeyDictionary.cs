using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria
{
	public class Dictionary<TKey1, TKey2, TValue>
	{
		private readonly System.Collections.Generic.Dictionary<TKey1, System.Collections.Generic.Dictionary<TKey2, TValue>> m_entries = new System.Collections.Generic.Dictionary<TKey1, System.Collections.Generic.Dictionary<TKey2, TValue>>();

		public TValue this[TKey1 key1, TKey2 key2]
		{
			get
			{
				return m_entries[key1][key2];
			}
		}

		public void Add(TKey1 key1, TKey2 key2, TValue value)
		{
			if (!m_entries.TryGetValue(key1, out System.Collections.Generic.Dictionary<TKey2, TValue> inner))
			{
				inner = new System.Collections.Generic.Dictionary<TKey2, TValue>();
				m_entries.Add(key1, inner);
			}
			inner.Add(key2, value);
		}

		public bool ContainsKey(TKey1 key1, TKey2 key2)
		{
			return m_entries.TryGetValue(key1, out System.Collections.Generic.Dictionary<TKey2, TValue> inner) && inner.ContainsKey(key2);
		}

		public bool TryGetValue(TKey1 key1, TKey2 key2, out TValue value)
		{
			if (m_entries.TryGetValue(key1, out System.Collections.Generic.Dictionary<TKey2, TValue> inner))
			{
				return inner.TryGetValue(key2, out value);
			}
			value = default(TValue);
			return false;
		}

		public IEnumerable<TKey2> GetKeys(TKey1 key1)
		{
			if (m_entries.TryGetValue(key1, out System.Collections.Generic.Dictionary<TKey2, TValue> inner))
			{
				return inner.Keys.ToArray();
			}
			return new TKey2[0];
		}

		public void Clear()
		{
			m_entries.Clear();
		}
	}
}
