// Stand-in for Arction LightningChart: a band between two values of an axis of the XY view
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
	public class Band : ChartNode
	{
		private double m_valueBegin;

		private double m_valueEnd;

		public Band()
		{
		}

		public Band(ViewXY owner, AxisX axisX, AxisY axisY)
		{
			OwnerView = owner;
			AxisX = axisX;
			AxisY = axisY;
		}

		public ViewXY OwnerView { get; }

		public AxisX AxisX { get; }

		public AxisY AxisY { get; }

		public Fill Fill { get; set; } = new Fill();

		public int BorderWidth { get; set; }

		public bool Behind { get; set; }

		public bool AllowMoveByUser { get; set; } = true;

		public double ValueBegin
		{
			get => m_valueBegin;
			set => m_valueBegin = value;
		}

		public double ValueEnd
		{
			get => m_valueEnd;
			set => m_valueEnd = value;
		}

		public event EventHandler DraggedByUser;

		public event EventHandler<BandResizedByUserEventArgs> ResizedByUser;

		public void SetValues(double valueBegin, double valueEnd)
		{
			m_valueBegin = valueBegin;
			m_valueEnd = valueEnd;
		}
	}

	public class BandResizedByUserEventArgs : EventArgs
	{
		public BandResizedByUserEventArgs(double newValueBegin, double newValueEnd)
		{
			NewValueBegin = newValueBegin;
			NewValueEnd = newValueEnd;
		}

		public double NewValueBegin { get; }

		public double NewValueEnd { get; }
	}
}
