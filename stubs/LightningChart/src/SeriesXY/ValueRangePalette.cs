// Stand-in for Arction LightningChart: a value range palette and its steps

namespace Arction.WinForms.Charting.SeriesXY
{
	public class ValueRangePalette
	{
		public ValueRangePalette()
		{
		}

		public ValueRangePalette(object owner)
		{
			Owner = owner;
		}

		public object Owner { get; }

		public PaletteType Type { get; set; }

		public double MinValue { get; set; }

		public bool ShowMinValueLegendLabel { get; set; }

		public List<PaletteStep> Steps { get; set; } = new List<PaletteStep>();
	}

	public class PaletteStep
	{
		public PaletteStep()
		{
		}

		public PaletteStep(ValueRangePalette owner, Color color, double maxValue)
		{
			Owner = owner;
			Color = color;
			MaxValue = maxValue;
		}

		public ValueRangePalette Owner { get; }

		public Color Color { get; set; }

		public double MaxValue { get; set; }
	}
}
