// Stand-in for Arction LightningChart: the base of the polar axes, mapping angle and amplitude onto the round graph
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewPolar;

namespace Arction.WinForms.Charting.Axes
{
	public abstract class AxisPolarBase : AxisBase
	{
		protected AxisPolarBase(ViewPolar owner)
		{
			OwnerView = owner;
		}

		public ViewPolar OwnerView { get; }

		public AxisTitle Title { get; } = new AxisTitle();

		public AxisUnits Units { get; } = new AxisUnits();

		public double MinAmplitude
		{
			get => Minimum;
			set => Minimum = value;
		}

		public double MaxAmplitude
		{
			get => Maximum;
			set => Maximum = value;
		}

		public double AngleOrigin { get; set; }

		public bool AngularReversed { get; set; }

		public double InnerCircleRadiusPercentage { get; set; }

		private RectangleF GraphArea
		{
			get
			{
				if (OwnerView == null)
				{
					return RectangleF.Empty;
				}
				Size size = OwnerView.OwnerChart.ClientSize;
				return new RectangleF(OwnerView.Margins.Left, OwnerView.Margins.Top, Math.Max(0, size.Width - OwnerView.Margins.Horizontal), Math.Max(0, size.Height - OwnerView.Margins.Vertical));
			}
		}

		public PointFloat ValueToCoord(IPointRound point, bool useDIP = false)
		{
			PointPolar polar = point as PointPolar ?? new PointPolar();
			RectangleF area = GraphArea;
			double radius = Math.Min(area.Width, area.Height) / 2.0;
			double inner = radius * InnerCircleRadiusPercentage / 100.0;
			double span = MaxAmplitude - MinAmplitude;
			double r = inner + (span == 0.0 ? 0.0 : (polar.Amplitude - MinAmplitude) / span) * (radius - inner);
			double angle = (AngularReversed ? AngleOrigin - polar.Angle : AngleOrigin + polar.Angle) * Math.PI / 180.0;
			float x = (float)(area.Left + area.Width / 2.0 + r * Math.Cos(angle));
			float y = (float)(area.Top + area.Height / 2.0 - r * Math.Sin(angle));
			return useDIP ? new PointFloat(DpiHelper.PxToDip(x, true), DpiHelper.PxToDip(y, false)) : new PointFloat(x, y);
		}

		public PointPolar CoordToValue(PointFloat coord, bool useDIP = false)
		{
			CoordToValue(useDIP ? (int)DpiHelper.DipToPx(coord.X, true) : (int)coord.X, useDIP ? (int)DpiHelper.DipToPx(coord.Y, false) : (int)coord.Y, out double angle, out double amplitude);
			return new PointPolar(angle, amplitude);
		}

		public void CoordToValue(int x, int y, out double angle, out double amplitude)
		{
			RectangleF area = GraphArea;
			double radius = Math.Min(area.Width, area.Height) / 2.0;
			double inner = radius * InnerCircleRadiusPercentage / 100.0;
			double dx = x - (area.Left + area.Width / 2.0);
			double dy = area.Top + area.Height / 2.0 - y;
			double r = Math.Sqrt(dx * dx + dy * dy);
			double degrees = Math.Atan2(dy, dx) * 180.0 / Math.PI;
			angle = AngularReversed ? AngleOrigin - degrees : degrees - AngleOrigin;
			angle = (angle % 360.0 + 360.0) % 360.0;
			amplitude = radius - inner <= 0.0 ? MinAmplitude : MinAmplitude + (r - inner) / (radius - inner) * (MaxAmplitude - MinAmplitude);
		}

		public PointPolar ScaleToMasterAxis(AxisPolarBase masterAxis, double value)
		{
			double span = MaxAmplitude - MinAmplitude;
			double part = span == 0.0 ? 0.0 : (value - MinAmplitude) / span;
			return new PointPolar(0.0, masterAxis.MinAmplitude + part * (masterAxis.MaxAmplitude - masterAxis.MinAmplitude));
		}
	}
}
