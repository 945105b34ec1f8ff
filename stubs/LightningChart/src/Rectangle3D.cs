// Stand-in for Arction LightningChart: a rectangle placed in the 3D view
using Arction.WinForms.Charting.Views.View3D;

namespace Arction.WinForms.Charting
{
	public class Rectangle3D : ChartNode
	{
		public Rectangle3D(View3D owner, Axis3DBinding xAxisBinding, Axis3DBinding yAxisBinding, Axis3DBinding zAxisBinding)
		{
			OwnerView = owner;
		}

		public View3D OwnerView { get; }

		public PointDoubleXYZ Center { get; } = new PointDoubleXYZ();

		public PointDoubleXYZ Rotation { get; } = new PointDoubleXYZ();

		public SizeDoubleXY Size { get; } = new SizeDoubleXY();

		public Fill3D Fill { get; } = new Fill3D();

		protected override void OnDisposed()
		{
			OwnerView?.Rectangles.Remove(this);
		}
	}

	public class Fill3D
	{
		public bool UseImage { get; set; }

		public Image Image { get; set; }

		public FillLayout Layout { get; set; }

		public Material3D Material { get; set; } = new Material3D();
	}

	public enum FillLayout
	{
		Stretch
	}
}
