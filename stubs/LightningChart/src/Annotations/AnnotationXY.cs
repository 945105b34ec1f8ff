// Stand-in for Arction LightningChart: an annotation of the XY view
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.Annotations
{
	public class AnnotationXY : AnnotationBase
	{
		public AnnotationXY()
		{
		}

		public AnnotationXY(ViewXY owner, AxisX axisX, AxisY axisY)
		{
			OwnerView = owner;
			AxisX = axisX;
			AxisY = axisY;
		}

		public ViewXY OwnerView { get; }

		public AxisX AxisX { get; }

		public AxisY AxisY { get; }

		public AnnotationXYSizing Sizing { get; set; }

		public PointDoubleXY LocationAxisValues { get; set; } = new PointDoubleXY();

		public PointDoubleXY TargetAxisValues { get; set; } = new PointDoubleXY();

		protected override void OnDisposed()
		{
			OwnerView?.Annotations.Remove(this);
		}
	}
}
