using System;
using System.Collections.Generic;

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
	}
}
