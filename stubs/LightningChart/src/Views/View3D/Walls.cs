// Stand-in for Arction LightningChart: the walls of the 3D view

namespace Arction.WinForms.Charting.Views.View3D
{
	public class WallXY
	{
		public bool Visible { get; set; } = true;

		public WallGridStripXY GridStrips { get; set; }
	}

	public class WallXZ
	{
		public bool Visible { get; set; } = true;

		public WallGridStripXZ GridStrips { get; set; }
	}

	public class WallYZ
	{
		public bool Visible { get; set; } = true;

		public WallGridStripYZ GridStrips { get; set; }
	}
}
