using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Localization.Common;

namespace ch.AlraBex.Lantaria
{
	public static partial class EnumerableExtension
	{
		public static int GetContentHashCode<T>(this IEnumerable<T> source)
		{
			if (source == null)
			{
				return 0;
			}
			EqualityComparer<T> comparer = EqualityComparer<T>.Default;
			int hashCode = 0;
			foreach (T item in source)
			{
				hashCode = unchecked(hashCode + ((item == null) ? 0 : comparer.GetHashCode(item)));
			}
			return hashCode;
		}

		public static string JoinWithOr(this IEnumerable<string> source, string blank)
		{
			List<string> items = source.ToList();
			if (items.Count <= 1)
			{
				return string.Concat(items);
			}
			return string.Join(", ", items.Take(items.Count - 1)) + blank + Base.Or + blank + items[items.Count - 1];
		}
	}
}
