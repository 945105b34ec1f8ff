using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Common.Windows.Prism
{
	public static class PrismContainerExtensions
	{
		public static IEnumerable<T> ResolveAll<T>(this IContainerProvider container)
		{
			if (!(container is DefaultContainerExtension defaultContainer))
			{
				throw new NotSupportedException($"{container?.GetType().FullName} cannot resolve all registrations of a type.");
			}
			return defaultContainer.ResolveAll(typeof(T)).Cast<T>().ToList();
		}
	}
}
