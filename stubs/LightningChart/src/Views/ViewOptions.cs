// Stand-in for Arction LightningChart: the layout, zoom and legend settings of the views

namespace Arction.WinForms.Charting.Views
{
	public class AxisLayout
	{
		public bool AutoAdjustMargins { get; set; } = true;
	}

	public class AutoFitOptions
	{
		public bool Enabled { get; set; }
	}

	public class ZoomPanOptions
	{
		public AutoFitOptions AutoYFit { get; } = new AutoFitOptions();

		public AxisWheelAction AxisWheelAction { get; set; }

		public AxisMouseWheelAction AxisMouseWheelAction { get; set; }
	}

	public class LegendBox
	{
		public bool Visible { get; set; } = true;
	}
}
