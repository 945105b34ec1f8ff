// Stands in for Prism's region behaviours (Prism.Regions): an object attached to a region that reacts to it.
namespace Prism.Regions
{
	public interface IRegionBehavior
	{
		IRegion Region { get; set; }

		void Attach();
	}

	public abstract class RegionBehavior : IRegionBehavior
	{
		public IRegion Region { get; set; }

		public bool IsAttached { get; private set; }

		public void Attach()
		{
			IsAttached = true;
			OnAttach();
		}

		protected abstract void OnAttach();
	}
}
