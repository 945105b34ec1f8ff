// Stands in for Prism's region collection contract (Prism.Regions).
namespace Prism.Regions
{
	public interface IRegionCollection
	{
		IRegion this[string regionName] { get; }

		bool ContainsRegionWithName(string regionName);
	}
}
