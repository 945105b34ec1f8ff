// Stand-in for Arction LightningChart: the tick style of an axis

namespace Arction.WinForms.Charting.Axes
{
	public class AxisTickStyle
	{
		public Alignment Alignment { get; set; }

		public Color Color { get; set; } = Color.Black;

		public bool Visible { get; set; } = true;

		public int TickMarkWidth { get; set; } = 1;
	}
}
