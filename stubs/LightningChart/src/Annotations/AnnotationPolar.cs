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

		public PointPolar LocationAxisValues { get; set; } = new PointPolar();

		public PointPolar TargetAxisValues { get; set; } = new PointPolar();

		protected override void OnDisposed()
		{
			OwnerView?.Annotations.Remove(this);
		}
	}
}
