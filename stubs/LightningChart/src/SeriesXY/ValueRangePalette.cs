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

		public Color GetColorByValue(double value)
		{
			foreach (PaletteStep step in Steps)
			{
				if (value <= step.MaxValue)
				{
					return step.Color;
				}
			}
			return Steps.Count > 0 ? Steps[Steps.Count - 1].Color : Color.Empty;
		}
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
