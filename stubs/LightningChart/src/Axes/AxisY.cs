// Stand-in for Arction LightningChart: a Y axis of the XY view
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.Axes
{
	public class AxisY : AxisXYBase
	{
		public AxisY(ViewXY owner)
			: base(owner)
		{
		}

		public int SegmentIndex { get; set; }

		public bool AllowAutoYFit { get; set; } = true;

		public bool AutoDivSpacing { get; set; } = true;

		public bool PanningEnabled { get; set; } = true;

		public bool ZoomingEnabled { get; set; } = true;

		public bool UsePalette { get; set; }

		public PointLineSeriesBase PaletteSeries { get; set; }

		protected override bool IsHorizontal => false;

		public override Rectangle GetActiveAxisArea()
		{
			Rectangle area = GraphArea;
			int thickness = (int)Math.Ceiling(AxisThickness);
			return new Rectangle(area.Left - thickness, area.Top, thickness, area.Height);
		}

		public void GetGraphSegmentTopAndHeight(out float top, out float height)
		{
			Rectangle area = GraphArea;
			top = area.Top;
			height = area.Height;
		}
	}
}
