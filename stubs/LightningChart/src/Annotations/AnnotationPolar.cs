// Stand-in for Arction LightningChart: an annotation of the polar view
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewPolar;

namespace Arction.WinForms.Charting.Annotations
{
	public class AnnotationPolar : AnnotationBase
	{
		public AnnotationPolar()
		{
		}

		public AnnotationPolar(ViewPolar owner, AxisPolar axis)
		{
			OwnerView = owner;
			Axis = axis;
		}

		public ViewPolar OwnerView { get; }

		public AxisPolar Axis { get; }

		public AnnotationRoundSizing Sizing { get; set; }

		public PointPolarValue LocationAxisValues { get; set; } = new PointPolarValue();

		public PointPolarValue TargetAxisValues { get; set; } = new PointPolarValue();

		protected override void OnDisposed()
		{
			OwnerView?.Annotations.Remove(this);
		}
	}

	public class PointPolarValue
	{
		public double Angle { get; set; }

		public double Amplitude { get; set; }
	}
}
