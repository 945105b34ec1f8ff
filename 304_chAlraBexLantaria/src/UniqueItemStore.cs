using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
	public class UniqueItemStore
	{
		private readonly object _lock = new object();
		private readonly Dictionary<Guid, IUniqueItem> _items = new Dictionary<Guid, IUniqueItem>();

		public static UniqueItemStore Instance { get; } = new UniqueItemStore();

		private UniqueItemStore()
		{
		}

		public void Register(IUniqueItem item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			lock (_lock)
			{
				_items[item.Id] = item;
			}
		}

		public T Get<T>(Guid id) where T : IUniqueItem
		{
			lock (_lock)
			{
				if (_items.TryGetValue(id, out var item) && item is T typedItem)
				{
					return typedItem;
				}
			}
			return default(T);
		}
	}
}
