using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria
{
	public static class EnumerableExtension
	{
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (T item in source)
			{
				action(item);
			}
		}

		public static T[] SubArray<T>(this T[] data, int index, int length)
		{
			T[] result = new T[length];
			Array.Copy(data, index, result, 0, length);
			return result;
		}

		public static bool IsOrdered<T>(this IEnumerable<T> source, ListSortDirection direction)
		{
			Comparer<T> comparer = Comparer<T>.Default;
			int sign = (direction == ListSortDirection.Ascending) ? 1 : -1;
			bool first = true;
			T previous = default(T);
			foreach (T item in source)
			{
				if (!first && sign * comparer.Compare(previous, item) > 0)
				{
					return false;
				}
				previous = item;
				first = false;
			}
			return true;
		}

		public static bool ContentEquals<T>(this IEnumerable<T> sourceA, IEnumerable<T> sourceB)
		{
			if (ReferenceEquals(sourceA, sourceB))
			{
				return true;
			}
			if (sourceA == null || sourceB == null)
			{
				return false;
			}
			List<T> remaining = new List<T>(sourceB);
			foreach (T item in sourceA)
			{
				if (!remaining.Remove(item))
				{
					return false;
				}
			}
			return remaining.Count == 0;
		}
	}
}
