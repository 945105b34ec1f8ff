// Stand-in for Arction LightningChart: the walls of the 3D view

namespace Arction.WinForms.Charting.Views.View3D
{
	public class WallXY
	{
		public bool Visible { get; set; } = true;

		public bool AllowUserInteraction { get; set; } = true;

		public bool MouseInteraction { get; set; } = true;

		public double Thickness { get; set; } = 1.0;

		public Material3D Material { get; set; } = new Material3D();

		public WallGridStripXY GridStrips { get; set; }
	}

	public class WallXZ
	{
		public bool Visible { get; set; } = true;

		public bool AllowUserInteraction { get; set; } = true;

		public bool MouseInteraction { get; set; } = true;

		public double Thickness { get; set; } = 1.0;

		public Material3D Material { get; set; } = new Material3D();

		public WallGridStripXZ GridStrips { get; set; }
	}

	public class WallYZ
	{
		public bool Visible { get; set; } = true;

		public bool AllowUserInteraction { get; set; } = true;

		public bool MouseInteraction { get; set; } = true;

		public double Thickness { get; set; } = 1.0;

		public Material3D Material { get; set; } = new Material3D();

		public WallGridStripYZ GridStrips { get; set; }
	}
}
