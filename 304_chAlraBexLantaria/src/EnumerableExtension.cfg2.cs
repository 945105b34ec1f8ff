using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
	public static partial class EnumerableExtension
	{
		public static int IndexOfMin<T>(this IEnumerable<T> source) where T : IComparable<T>
		{
			if (source == null)
			{
				throw new ArgumentNullException(nameof(source));
			}
			int index = -1;
			int i = 0;
			T min = default(T);
			foreach (T value in source)
			{
				if (index < 0 || value.CompareTo(min) < 0)
				{
					min = value;
					index = i;
				}
				i++;
			}
			if (index < 0)
			{
				throw new InvalidOperationException();
			}
			return index;
		}
	}
}
