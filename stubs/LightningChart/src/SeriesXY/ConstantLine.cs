// Stand-in for Arction LightningChart: a constant line of the XY view
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
	public class ConstantLine : ChartNode
	{
		private double m_value;

		public ConstantLine()
		{
		}

		public ConstantLine(ViewXY owner, AxisX axisX, AxisY axisY)
		{
			OwnerView = owner;
			if (owner != null)
			{
				AssignXAxisIndex = Math.Max(0, owner.XAxes.IndexOf(axisX));
				AssignYAxisIndex = Math.Max(0, owner.YAxes.IndexOf(axisY));
			}
		}

		public ViewXY OwnerView { get; }

		public int AssignXAxisIndex { get; set; }

		public int AssignYAxisIndex { get; set; }

		public LineStyle LineStyle { get; set; } = new LineStyle();

		public bool AllowMoveByUser { get; set; } = true;

		public bool Behind { get; set; }

		public bool ShowInLegendBox { get; set; } = true;

		public bool LimitYToStackSegment { get; set; }

		public double Value
		{
			get => m_value;
			set
			{
				if (m_value != value)
				{
					m_value = value;
					ValueChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler ValueChanged;

		public bool IsPositionOver(int x, int y, bool useDIP = false)
		{
			if (OwnerView == null || AssignYAxisIndex >= OwnerView.YAxes.Count || !OwnerView.IsPositionOverGraphArea(x, y))
			{
				return false;
			}
			float coord = OwnerView.YAxes[AssignYAxisIndex].ValueToCoord(m_value, useDIP);
			return Math.Abs(coord - y) <= Math.Max(2f, LineStyle.Width);
		}


		public bool IsMouseOver(int x, int y, bool useDIP = false)
		{
			return IsPositionOver(x, y, useDIP);
		}
	}
}
