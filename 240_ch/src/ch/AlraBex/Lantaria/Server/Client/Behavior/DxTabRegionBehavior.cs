using System.Linq;
using System.Windows.Controls;
using Prism.Regions;

namespace ch.AlraBex.Lantaria.Server.Client.Behavior
{
	public class DxTabRegionBehavior : RegionBehavior
	{
		protected override void OnAttach()
		{
			if (Region.Host is TabControl tabControl)
			{
				tabControl.SelectionChanged += OnSelectionChanged;
			}
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (!ReferenceEquals(e.OriginalSource, sender))
			{
				return;
			}
			object selectedView = ((TabControl)sender).SelectedItem;
			if (selectedView != null && Region.Views.Contains(selectedView) && !ReferenceEquals(Region.ActiveView, selectedView))
			{
				Region.Activate(selectedView);
			}
		}
	}
}
