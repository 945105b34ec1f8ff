// Stand-in for Arction LightningChart: the enumerations of the chart settings

namespace Arction.WinForms.Charting
{
	public enum Highlight
	{
		None,
		Off,
		Raw
	}

	public enum GradientFill
	{
		Linear,
		Solid
	}

	public enum RectFillStyle
	{
		Bitmap,
		ColorAndBitmap,
		ColorOnly,
		None,
		Solid
	}

	public enum LinePattern
	{
		Dash,
		Dot,
		Solid,
		Dash_3_2
	}

	public enum CoordinateSystem
	{
		AxisValues,
		RelativeCoordinatesToTarget,
		ScreenCoordinates
	}

	public enum GradientFillPoint
	{
		No,
		None,
		Off,
		Solid
	}

	public enum ScaleType
	{
		Linear,
		Logarithmic
	}

	public enum AxisValueType
	{
		DateTime,
		DateTimeUTC,
		Number
	}

	public enum Shape
	{
		ArrowDownSolid,
		ArrowHeadRight,
		Ellipse,
		EmptyDot,
		Line,
		Polygon,
		SolidStar,
		Triangle,
		TriangleLeftPointing,
		VerticalTriangle,
		Polygon_X
	}

	public enum MessageSeverity
	{
		Debug,
		Error,
		Exception,
		Fatal,
		Info,
		Status,
		Warning
	}

	public enum AlignmentVertical
	{
		Bottom,
		Center,
		Middle,
		Top,
		Up
	}

	public enum AlignmentHorizontal
	{
		Center,
		Left,
		Right
	}

	public enum MouseOverHighlight
	{
		None
	}

	public enum BorderType
	{
		Continuous,
		Line,
		None,
		Raised
	}

	public enum BitmapFillLayout
	{
		Center,
		Stretch,
		Tile
	}

	public enum Alignment
	{
		Center,
		Detached,
		Far,
		InnerCenter,
		Near,
		Opposite
	}

	public enum TextShadowStyle
	{
		None,
		Off
	}

	public enum ScrollBarScrollType
	{
		Maximum,
		Minimum,
		MouseWheelHorizontally,
		MouseWheelVertically,
		ThumbPosition,
		ThumbTrack
	}

	public enum PointsType3D
	{
		Points,
		PointsCompact
	}

	public enum AnnotationRoundSizing
	{
		ScreenCoordinates
	}

	public enum AnnotationXYSizing
	{
		ScreenCoordinates
	}

	public enum XAxisScrollMode
	{
		None
	}

	public enum UserInteractiveDeviceButtonAction
	{
		Custom,
		PanWithCapture,
		PanWithoutCapture,
		Zoom
	}

	public enum YAxisTitleAlignmentHorizontal
	{
		Center,
		Right
	}

	public enum PaletteType
	{
		Gradient,
		Uniform
	}

	public enum LogLabelsType
	{
		FullPowersOf10Only,
		NumbersInTextMethod
	}

	public enum HorizontalScrollBarAlignment
	{
		Bottom
	}

	public enum VerticalScrollBarAlignment
	{
		Right
	}

	public enum SurfaceWireframeType
	{
		None
	}

	public enum SeriesEventMarkerVerticalPosition
	{
		Top
	}

	public enum SeriesEventMarkerHorizontalPosition
	{
		Left
	}

	public enum RendererDeviceType
	{
		AutoPreferD9,
		DirectWrite,
		HardwareAccelerated
	}

	public enum PointShape3D
	{
		Sphere
	}

	public enum LineOptimization
	{
		Normal,
		Precision
	}

	public enum LineAntialias
	{
		General,
		Normal
	}

	public enum HintsVisible
	{
		Disabled,
		Never,
		No
	}

	public enum FontsRenderingQuality
	{
		ClearType,
		Graphics,
		High,
		Normal
	}

	public enum CursorStyle
	{
		Vertical
	}

	public enum ContourLineTypeXY
	{
		None
	}

	public enum AxisWheelAction
	{
		Size,
		Zoom,
		ZoomAroundMouseCursor
	}

	public enum AxisAlignment3D
	{
		Left,
		Left_Bottom
	}

	public enum BarsTitleVerticalAlign
	{
	}

	public enum BarsGrouping
	{
		OverLapped
	}

	public enum BarsStacking
	{
		None
	}

	public enum AxisMouseWheelAction
	{
		Zoom,
		ZoomAroundMouse
	}

	public enum SeriesMarkerPointShape
	{
		Pyramid
	}

	public enum ArrowStyle
	{
		None
	}

	public enum PointsRenderOptimization3D
	{
		LowPointsMode,
		NoOptimization,
		Off
	}

	public enum ActiveView
	{
		View3D,
		ViewPolar,
		ViewXY
	}

	public enum ProjectionType
	{
		Orthogonal,
		Orthographic
	}

	public enum WallGridStripXY
	{
		MajorTickStrips,
		NoGrid,
		None
	}

	public enum Axis3DBinding
	{
		Primary
	}

	public enum ColorTheme
	{
		Light,
		LightGray,
		Dark
	}

	public enum WallGridStripXZ
	{
		None,
		NoGrid,
		MajorTickStrips
	}

	public enum WallGridStripYZ
	{
		None,
		NoGrid,
		MajorTickStrips
	}

	public enum UserInteractiveDeviceButtonAction3D
	{
		None,
		Pan,
		Zoom,
		ZoomPan,
		ZoomXYZ
	}

	public enum SurfaceLegendBoxTitlePosition
	{
		Bottom,
		Left
	}

	public enum LegendBoxPositionXY
	{
		RightBottom,
		RightCenter
	}

	public enum LegendBoxLayout
	{
		Matrix,
		Vertical
	}

	public enum MouseButtonAction3D
	{
		None,
		Pan,
		Rotate
	}

	public enum MouseButtonAction
	{
		Pan,
		Zoom
	}

	public enum RightToLeftZoomActionXY
	{
		PanOppositeAxesDirection,
		RightToLeftZoomType2
	}

	public enum XAxisAutoPlacement
	{
		PlaceToBottomEdge,
		TopThenBottom
	}

	public enum WheelZooming
	{
		Disabled
	}

	public enum MouseWheelZooming
	{
		Off
	}

	public enum RectangleZoomDirection
	{
		Both,
		Horizontal,
		Vertical
	}

	public enum RectangleZoomMode
	{
		Disabled,
		MouseDragZoomType1,
		MouseWheelZoomType2
	}
}
