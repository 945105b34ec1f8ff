// Stands in for the NModbus library: one address-keyed table of a slave's data store.
using System.Collections.Generic;

namespace Modbus.Data
{
	public class ModbusDataDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, TValue> _values = new Dictionary<TKey, TValue>();

		internal object SyncRoot => _values;

		public TValue this[TKey key]
		{
			get
			{
				lock (_values)
				{
					return _values[key];
				}
			}
			set
			{
				lock (_values)
				{
					_values[key] = value;
				}
			}
		}

		public bool ContainsKey(TKey key)
		{
			lock (_values)
			{
				return _values.ContainsKey(key);
			}
		}

		public void Add(TKey key, TValue value)
		{
			lock (_values)
			{
				_values.Add(key, value);
			}
		}

		public void Clear()
		{
			lock (_values)
			{
				_values.Clear();
			}
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			lock (_values)
			{
				return _values.TryGetValue(key, out value);
			}
		}
	}
}
