// Stand-in for Arction LightningChart: a vertical line cursor of the XY view
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
	public class LineSeriesCursor : ChartNode
	{
		private double m_valueAtXAxis;

		public LineSeriesCursor()
		{
		}

		public LineSeriesCursor(ViewXY owner, AxisX axisX)
		{
			OwnerView = owner;
			if (owner != null)
			{
				AssignXAxisIndex = Math.Max(0, owner.XAxes.IndexOf(axisX));
			}
		}

		public ViewXY OwnerView { get; }

		public int AssignXAxisIndex { get; set; }

		public LineStyle LineStyle { get; set; } = new LineStyle();

		public bool SnapToPoints { get; set; }

		public CursorStyle Style { get; set; }

		public double ValueAtXAxis
		{
			get => m_valueAtXAxis;
			set
			{
				if (m_valueAtXAxis != value)
				{
					m_valueAtXAxis = value;
					PositionChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler PositionChanged;

		public bool IsPositionOver(int x, int y, bool useDIP = false)
		{
			if (OwnerView == null || AssignXAxisIndex >= OwnerView.XAxes.Count || !OwnerView.IsPositionOverGraphArea(x, y))
			{
				return false;
			}
			float coord = OwnerView.XAxes[AssignXAxisIndex].ValueToCoord(m_valueAtXAxis, useDIP);
			return Math.Abs(coord - x) <= Math.Max(2f, LineStyle.Width);
		}


		public bool IsMouseOver(int x, int y, bool useDIP = false)
		{
			return IsPositionOver(x, y, useDIP);
		}
	}
}
