// Stands in for the provider's SAParameterCollection, the ordered parameters of an SACommand.
using System.Collections;
using System.Data.Common;

namespace iAnywhere.Data.SQLAnywhere
{
	public sealed class SAParameterCollection : DbParameterCollection
	{
		private readonly List<SAParameter> _items = new List<SAParameter>();

		private readonly object _syncRoot = new object();

		public override int Count
		{
			get { return _items.Count; }
		}

		public override object SyncRoot
		{
			get { return _syncRoot; }
		}

		public new SAParameter this[int index]
		{
			get { return _items[index]; }
			set { _items[index] = value; }
		}

		public new SAParameter this[string parameterName]
		{
			get
			{
				int index = IndexOf(parameterName);
				if (index < 0)
				{
					throw new IndexOutOfRangeException("Parameter '" + parameterName + "' not found.");
				}
				return _items[index];
			}
			set
			{
				int index = IndexOf(parameterName);
				if (index < 0)
				{
					throw new IndexOutOfRangeException("Parameter '" + parameterName + "' not found.");
				}
				_items[index] = value;
			}
		}

		internal SAParameterCollection()
		{
		}

		public SAParameter Add(SAParameter value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			_items.Add(value);
			return value;
		}

		public SAParameter Add(string parameterName, SADbType dbType)
		{
			return Add(new SAParameter(parameterName, dbType));
		}

		public SAParameter Add(string parameterName, SADbType dbType, int size)
		{
			return Add(new SAParameter(parameterName, dbType, size));
		}

		public SAParameter Add(string parameterName, object value)
		{
			return Add(new SAParameter(parameterName, value));
		}

		public override int Add(object value)
		{
			Add(ToParameter(value));
			return _items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
			{
				Add(ToParameter(value));
			}
		}

		public override void Clear()
		{
			_items.Clear();
		}

		public override bool Contains(object value)
		{
			return value is SAParameter && _items.Contains((SAParameter)value);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)_items).CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		public override int IndexOf(object value)
		{
			return value is SAParameter ? _items.IndexOf((SAParameter)value) : -1;
		}

		public override int IndexOf(string parameterName)
		{
			for (int i = 0; i < _items.Count; i++)
			{
				if (string.Equals(_items[i].ParameterName, parameterName, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			string bare = TrimMarker(parameterName);
			for (int i = 0; i < _items.Count; i++)
			{
				if (string.Equals(TrimMarker(_items[i].ParameterName), bare, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		public override void Insert(int index, object value)
		{
			_items.Insert(index, ToParameter(value));
		}

		public override void Remove(object value)
		{
			_items.Remove(ToParameter(value));
		}

		public override void RemoveAt(int index)
		{
			_items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index >= 0)
			{
				_items.RemoveAt(index);
			}
		}

		protected override DbParameter GetParameter(int index)
		{
			return _items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			return this[parameterName];
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			_items[index] = ToParameter(value);
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			this[parameterName] = ToParameter(value);
		}

		private static SAParameter ToParameter(object value)
		{
			SAParameter parameter = value as SAParameter;
			if (parameter == null)
			{
				throw new InvalidCastException("The parameter is not an SAParameter.");
			}
			return parameter;
		}

		private static string TrimMarker(string name)
		{
			return (name ?? string.Empty).TrimStart('@', ':', '?');
		}
	}
}
