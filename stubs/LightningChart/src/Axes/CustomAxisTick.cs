// Stand-in for Arction LightningChart: a custom tick of an axis

namespace Arction.WinForms.Charting.Axes
{
	public class CustomAxisTick
	{
		public CustomAxisTick()
		{
		}

		public CustomAxisTick(AxisBase owner)
		{
			Owner = owner;
		}

		public CustomAxisTick(AxisBase owner, double axisValue, string labelText, int length, bool visible, Color color, CustomTickStyle style)
		{
			Owner = owner;
			AxisValue = axisValue;
			LabelText = labelText;
			Length = length;
			Visible = visible;
			Color = color;
			Style = style;
		}

		public AxisBase Owner { get; }

		public double AxisValue { get; set; }

		public string LabelText { get; set; } = string.Empty;

		public int Length { get; set; } = 5;

		public bool Visible { get; set; } = true;

		public Color Color { get; set; } = Color.Black;

		public CustomTickStyle Style { get; set; }
	}

	public enum CustomTickStyle
	{
		Grid,
		LargeTick,
		NoLine,
		Tick,
		TickAndGrid
	}
}
