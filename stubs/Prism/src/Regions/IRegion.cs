// Stands in for Prism's region contract (Prism.Regions): a named place holding views.
using System.Collections.Generic;

namespace Prism.Regions
{
	public interface IRegion
	{
		string Name { get; }

		IEnumerable<object> Views { get; }

		void Add(object view);

		void Remove(object view);
	}
}
