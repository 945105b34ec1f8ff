// Stand-in for Arction LightningChart: a bar series of the XY view, holding its bar values
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
	public class BarSeries : ChartNode
	{
		private readonly List<BarSeriesValue> m_values = new List<BarSeriesValue>();

		public BarSeries(ViewXY owner, AxisX axisX, AxisY axisY)
		{
			OwnerView = owner;
			AxisX = axisX;
			AxisY = axisY;
		}

		public ViewXY OwnerView { get; }

		public AxisX AxisX { get; }

		public AxisY AxisY { get; }

		public EventMarkerTitle Title { get; } = new EventMarkerTitle();

		public Fill Fill { get; set; } = new Fill();

		public BarLabelStyle LabelStyle { get; } = new BarLabelStyle();

		public Color BorderColor { get; set; }

		public float BorderWidth { get; set; }

		public int BarThickness { get; set; } = 10;

		public BarSeriesValue[] Values
		{
			get => m_values.ToArray();
			set
			{
				m_values.Clear();
				m_values.AddRange(value ?? new BarSeriesValue[0]);
			}
		}

		public int ValuesCount => m_values.Count;

		public void AddValue(double location, double value, string text, bool invalidateChart)
		{
			m_values.Add(new BarSeriesValue(location, value, text));
			if (invalidateChart)
			{
				OwnerView?.OwnerChart.FullRepaint();
			}
		}

		public void SetValue(int index, double location, double value, string text, bool invalidateChart)
		{
			m_values[index] = new BarSeriesValue(location, value, text);
			if (invalidateChart)
			{
				OwnerView?.OwnerChart.FullRepaint();
			}
		}

		public void Clear()
		{
			m_values.Clear();
		}
	}

	public struct BarSeriesValue
	{
		public double Location;

		public double Value;

		public string Text;

		public BarSeriesValue(double location, double value, string text)
		{
			Location = location;
			Value = value;
			Text = text;
		}
	}

	public class BarLabelStyle : TitleBase
	{
		public double Angle { get; set; }

		public int Distance { get; set; }

		public bool Outside { get; set; }

		public BarsTitleVerticalAlign VerticalAlign { get; set; }
	}
}
