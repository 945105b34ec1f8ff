// Stand-in for Arction LightningChart: a sector of the polar view
using Arction.WinForms.Charting.Axes;

namespace Arction.WinForms.Charting.Views.ViewPolar
{
	public class Sector : ChartNode
	{
		public enum BorderStyle
		{
			AllLines
		}

		public Sector()
		{
		}

		public Sector(ViewPolar owner, AxisPolar axis)
		{
			OwnerView = owner;
			if (owner != null)
			{
				AssignPolarAxisIndex = Math.Max(0, owner.Axes.IndexOf(axis));
			}
		}

		public ViewPolar OwnerView { get; }

		public int AssignPolarAxisIndex { get; set; }

		public double BeginAngle { get; set; }

		public double EndAngle { get; set; }

		public double MinAmplitude { get; set; }

		public double MaxAmplitude { get; set; }

		public Fill Fill { get; set; } = new Fill();

		public LineStyle BorderlineStyle { get; set; } = new LineStyle();

		public BorderStyle BorderLocation { get; set; }

		public bool Behind { get; set; }

		public bool ShowInLegendBox { get; set; } = true;

		public bool AllowDragging { get; set; } = true;

		protected override void OnDisposed()
		{
			OwnerView?.Sectors.Remove(this);
		}
	}
}
