// Stands in for Prism's region manager contract (Prism.Regions).
using System;

namespace Prism.Regions
{
	public interface IRegionManager
	{
		IRegionCollection Regions { get; }

		IRegionManager RegisterViewWithRegion(string regionName, Type viewType);

		void RequestNavigate(string regionName, Uri source);

		void RequestNavigate(string regionName, string source);
	}
}
