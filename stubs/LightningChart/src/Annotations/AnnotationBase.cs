// Stand-in for Arction LightningChart: the base of the annotations, holding their text, location, size and styles
using Arction.WinForms.Charting.Titles;

namespace Arction.WinForms.Charting.Annotations
{
	public abstract class AnnotationBase : ChartNode
	{
		public AnnotationStyle Style { get; set; }

		public string Text { get; set; } = string.Empty;

		public AnnotationTextStyle TextStyle { get; } = new AnnotationTextStyle();

		public Fill Fill { get; set; } = new Fill();

		public LineStyle BorderLineStyle { get; set; } = new LineStyle();

		public bool BorderVisible { get; set; } = true;

		public LineStyle ArrowLineStyle { get; set; } = new LineStyle();

		public ArrowStyle ArrowStyleBegin { get; set; }

		public ArrowStyle ArrowStyleEnd { get; set; }

		public AnnotationShadow Shadow { get; } = new AnnotationShadow();

		public CoordinateSystem LocationCoordinateSystem { get; set; }

		public PointDoubleXY LocationScreenCoords { get; } = new PointDoubleXY();

		public PointDoubleXY LocationRelativeOffset { get; } = new PointDoubleXY();

		public SizeDoubleXY SizeScreenCoords { get; set; } = new SizeDoubleXY(100.0, 30.0);

		public double RotateAngle { get; set; }

		public bool ClipInsideGraph { get; set; } = true;

		public bool AllowAnchorAdjust { get; set; } = true;

		public bool AllowDragging { get; set; } = true;

		public bool AllowResize { get; set; } = true;

		public bool AllowRotate { get; set; } = true;

		public bool AllowTargetMove { get; set; } = true;

		public bool AnchorAdjustByMouse { get; set; } = true;

		public bool MoveByMouse { get; set; } = true;

		public bool ResizeByMouse { get; set; } = true;

		public bool RotateByMouse { get; set; } = true;

		public bool TargetMoveByMouse { get; set; } = true;

		public MouseOverHighlight MouseHighlight { get; set; }
	}

	public class AnnotationTextStyle : TitleBase
	{
		public AlignmentHorizontal HorizontalAlign { get; set; }

		public AlignmentVertical VerticalAlign { get; set; }
	}

	public class AnnotationShadow
	{
		public bool Visible { get; set; } = true;
	}

	public enum AnnotationStyle
	{
		Rectangle,
		Ellipse,
		GraduatedArrow
	}
}
