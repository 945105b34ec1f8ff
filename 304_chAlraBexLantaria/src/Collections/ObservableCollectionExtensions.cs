using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Collections
{
	public static class ObservableCollectionExtensions
	{
		public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
		{
			foreach (T item in items.ToList())
			{
				collection.Add(item);
			}
		}

		public static void RemoveRange<T>(this ObservableCollection<T> collection, int index, int count)
		{
			if (index < 0 || count < 0 || index + count > collection.Count)
			{
				throw new ArgumentOutOfRangeException(nameof(count));
			}
			for (int i = 0; i < count; i++)
			{
				collection.RemoveAt(index);
			}
		}
	}
}
