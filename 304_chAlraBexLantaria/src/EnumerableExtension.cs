using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria
{
	public static partial class EnumerableExtension
	{
		public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
		{
			return source.ExtremeBy(keySelector, 1);
		}

		public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
		{
			return source.ExtremeBy(keySelector, -1);
		}

		private static TSource ExtremeBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, int sign)
		{
			if (source == null)
			{
				throw new ArgumentNullException(nameof(source));
			}
			if (keySelector == null)
			{
				throw new ArgumentNullException(nameof(keySelector));
			}
			Comparer<TKey> comparer = Comparer<TKey>.Default;
			using (IEnumerator<TSource> enumerator = source.GetEnumerator())
			{
				if (!enumerator.MoveNext())
				{
					if (default(TSource) == null)
					{
						return default(TSource);
					}
					throw new InvalidOperationException("Sequence contains no elements");
				}
				TSource result = enumerator.Current;
				TKey resultKey = keySelector(result);
				while (enumerator.MoveNext())
				{
					TKey key = keySelector(enumerator.Current);
					if (comparer.Compare(key, resultKey) * sign > 0)
					{
						result = enumerator.Current;
						resultKey = key;
					}
				}
				return result;
			}
		}

		public static int IndexOf<T>(this IEnumerable<T> source, T value)
		{
			int index = 0;
			EqualityComparer<T> comparer = EqualityComparer<T>.Default;
			foreach (T item in source)
			{
				if (comparer.Equals(item, value))
				{
					return index;
				}
				index++;
			}
			return -1;
		}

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
