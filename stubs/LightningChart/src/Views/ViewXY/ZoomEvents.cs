// Stand-in for Arction LightningChart: the zoom and pan events of the XY view and their ranges
using Arction.WinForms.Charting.Axes;

namespace Arction.WinForms.Charting.Views.ViewXY
{
	public delegate void BeforeZoomingXYEventHandler(object sender, BeforeZoomingXYEventArgs e);

	public delegate void ZoomedXYEventHandler(object sender, ZoomedXYEventArgs e);

	public delegate void BeforePanningXYEventHandler(object sender, BeforePanningXYEventArgs e);

	public class RangeInfo
	{
		public RangeInfo(AxisXYBase axis, double newMin, double newMax)
		{
			Axis = axis;
			CurrentMin = axis.Minimum;
			CurrentMax = axis.Maximum;
			NewMin = newMin;
			NewMax = newMax;
		}

		public AxisXYBase Axis { get; }

		public double CurrentMin { get; }

		public double CurrentMax { get; }

		public double NewMin { get; set; }

		public double NewMax { get; set; }
	}

	public class RangeChangeInfo
	{
		public RangeChangeInfo(AxisXYBase axis, double newMin, double newMax)
		{
			Axis = axis;
			NewMin = newMin;
			NewMax = newMax;
		}

		public AxisXYBase Axis { get; }

		public double NewMin { get; set; }

		public double NewMax { get; set; }
	}

	public class BeforeZoomingXYEventArgs : EventArgs
	{
		public BeforeZoomingXYEventArgs(List<RangeInfo> xRanges, List<RangeInfo> yRanges)
		{
			XRanges = xRanges;
			YRanges = yRanges;
		}

		public List<RangeInfo> XRanges { get; }

		public List<RangeInfo> YRanges { get; }

		public bool Cancel { get; set; }
	}

	public class ZoomedXYEventArgs : EventArgs
	{
		public ZoomedXYEventArgs(List<RangeInfo> xRanges, List<RangeInfo> yRanges)
		{
			XRanges = xRanges;
			YRanges = yRanges;
		}

		public List<RangeInfo> XRanges { get; }

		public List<RangeInfo> YRanges { get; }
	}

	public class BeforePanningXYEventArgs : EventArgs
	{
		public BeforePanningXYEventArgs(List<RangeChangeInfo> xRanges, List<RangeChangeInfo> yRanges)
		{
			XRanges = xRanges;
			YRanges = yRanges;
		}

		public List<RangeChangeInfo> XRanges { get; }

		public List<RangeChangeInfo> YRanges { get; }

		public bool Cancel { get; set; }
	}
}
