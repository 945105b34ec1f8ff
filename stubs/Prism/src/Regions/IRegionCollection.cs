// Stands in for Prism's region collection contract (Prism.Regions).
using System.Collections.Generic;

namespace Prism.Regions
{
	public interface IRegionCollection
	{
		IRegion this[string regionName] { get; }

		bool ContainsRegionWithName(string regionName);

		void Add(IRegion region);
	}

	public class RegionCollection : IRegionCollection
	{
		private readonly Dictionary<string, IRegion> _regions = new Dictionary<string, IRegion>();

		public IRegion this[string regionName] => _regions[regionName];

		public bool ContainsRegionWithName(string regionName)
		{
			return _regions.ContainsKey(regionName);
		}

		public void Add(IRegion region)
		{
			_regions[region.Name] = region;
		}
	}
}
