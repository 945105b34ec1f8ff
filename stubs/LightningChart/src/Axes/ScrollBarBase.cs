// Stand-in for Arction LightningChart: the base of the chart scroll bars, holding the value and raising Scroll
using System.Windows.Forms;

namespace Arction.WinForms.Charting.Axes
{
	public abstract class ScrollBarBase : ChartNode
	{
		private double m_value;

		protected ScrollBarBase(LightningChart owner)
		{
			Owner = owner;
		}

		public LightningChart Owner { get; }

		public ulong Minimum { get; set; }

		public ulong Maximum { get; set; } = 100;

		public double LargeChange { get; set; } = 10.0;

		public int SmallChange { get; set; } = 1;

		public int MouseWheelChange { get; set; } = 1;

		public int WheelChange { get; set; } = 1;

		public bool KeyControlEnabled { get; set; } = true;

		public PointIntXY Offset { get; set; } = new PointIntXY();

		public SizeDoubleXY Size { get; set; } = new SizeDoubleXY();

		public Fill BackgroundFill { get; } = new Fill();

		public Border Border { get; } = new Border();

		public ScrollBarButtonOptions ButtonOptions { get; } = new ScrollBarButtonOptions();

		public ScrollBoxOptions ScrollBoxOptions { get; } = new ScrollBoxOptions();

		public double Value
		{
			get => m_value;
			set => m_value = Math.Max(Minimum, Math.Min(Maximum, value));
		}

		public event EventHandler<ScrollEventArgs> Scroll;

		public void InitializeScrollbar(ulong maximum, float largeChange)
		{
			Minimum = 0;
			Maximum = maximum;
			LargeChange = largeChange;
			m_value = 0.0;
		}
	}

	public class ScrollBarButtonOptions
	{
		public PointShapeStyle Icon { get; } = new PointShapeStyle();
	}

	public class ScrollBoxOptions
	{
		public float BorderWidth { get; set; }

		public Color Color1 { get; set; }

		public Color Color2 { get; set; }

		public GradientFillPoint GradientFill { get; set; }
	}
}
