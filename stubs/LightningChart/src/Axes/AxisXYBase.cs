// Stand-in for Arction LightningChart: the base of the XY view axes, mapping values onto the graph area
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.Axes
{
	public abstract class AxisXYBase : AxisBase
	{
		protected AxisXYBase(ViewXY owner)
		{
			OwnerView = owner;
		}

		public ViewXY OwnerView { get; }

		public AxisTitle Title { get; } = new AxisTitle();

		public AxisUnits Units { get; } = new AxisUnits();

		public List<CustomAxisTick> CustomTicks { get; } = new List<CustomAxisTick>();

		public bool CustomTicksEnabled { get; set; }

		public bool RangeRevertEnabled { get; set; } = true;

		public double RangeRevertMinimum { get; set; }

		public double RangeRevertMaximum { get; set; } = 10.0;

		public event RangeChangedEventHandler RangeChanged;

		protected abstract bool IsHorizontal { get; }

		protected Rectangle GraphArea => OwnerView?.GetGraphArea() ?? Rectangle.Empty;

		public abstract Rectangle GetActiveAxisArea();

		public void InvalidateCustomTicks()
		{
			OwnerView?.OwnerChart.FullRepaint();
		}

		public float ValueToCoord(double value, bool useDIP = false)
		{
			Rectangle area = GraphArea;
			double span = Maximum - Minimum;
			double part = span == 0.0 ? 0.0 : (value - Minimum) / span;
			if (Reversed)
			{
				part = 1.0 - part;
			}
			float coord = IsHorizontal ? (float)(area.Left + part * area.Width) : (float)(area.Bottom - part * area.Height);
			return useDIP ? DpiHelper.PxToDip(coord, IsHorizontal) : coord;
		}

		public bool CoordToValue(int coord, out double value, bool useDIP = false, bool clampToRange = false)
		{
			Rectangle area = GraphArea;
			float pixel = useDIP ? DpiHelper.DipToPx(coord, IsHorizontal) : coord;
			int length = IsHorizontal ? area.Width : area.Height;
			if (length <= 0)
			{
				value = double.NaN;
				return false;
			}
			double part = IsHorizontal ? (pixel - area.Left) / length : (area.Bottom - pixel) / length;
			if (Reversed)
			{
				part = 1.0 - part;
			}
			if (clampToRange && (part < 0.0 || part > 1.0))
			{
				value = double.NaN;
				return false;
			}
			value = Minimum + part * (Maximum - Minimum);
			return true;
		}

		protected override void OnRangeChanged(double minimum, double maximum)
		{
			RangeChanged?.Invoke(this, new RangeChangedEventArgs(this, minimum, maximum));
		}
	}
}
