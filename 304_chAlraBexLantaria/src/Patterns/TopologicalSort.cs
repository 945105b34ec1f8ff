using System;
using System.Collections.Generic;

namespace ch.AlraBex.Utils.Patterns
{
	public static class TopologicalSort
	{
		public static IEnumerable<T> Sort<T>(IEnumerable<T> source, Func<T, IEnumerable<T>> dependencies)
		{
			if (source == null)
			{
				throw new ArgumentNullException(nameof(source));
			}
			if (dependencies == null)
			{
				throw new ArgumentNullException(nameof(dependencies));
			}
			List<T> items = new List<T>(source);
			HashSet<T> members = new HashSet<T>(items);
			List<T> sorted = new List<T>(items.Count);
			HashSet<T> visited = new HashSet<T>();
			HashSet<T> visiting = new HashSet<T>();
			foreach (T item in items)
			{
				Visit(item, dependencies, members, visited, visiting, sorted);
			}
			return sorted;
		}

		private static void Visit<T>(T item, Func<T, IEnumerable<T>> dependencies, HashSet<T> members, HashSet<T> visited, HashSet<T> visiting, List<T> sorted)
		{
			if (visited.Contains(item))
			{
				return;
			}
			if (!visiting.Add(item))
			{
				throw new InvalidOperationException("Cyclic dependency found.");
			}
			IEnumerable<T> itemDependencies = dependencies(item);
			if (itemDependencies != null)
			{
				foreach (T dependency in itemDependencies)
				{
					if (members.Contains(dependency))
					{
						Visit(dependency, dependencies, members, visited, visiting, sorted);
					}
				}
			}
			visiting.Remove(item);
			visited.Add(item);
			sorted.Add(item);
		}
	}
}
