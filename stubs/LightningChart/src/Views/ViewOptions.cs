// Stand-in for Arction LightningChart: the layout, zoom and legend settings of the views
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes.Radial;
using Arction.WinForms.Charting.Views.ViewRound;

namespace Arction.WinForms.Charting.Views
{
	public class AxisLayout
	{
		public bool AutoAdjustMargins { get; set; } = true;

		public XAxisAutoPlacement XAxisAutoPlacement { get; set; }
	}

	public class AutoFitOptions
	{
		public bool Enabled { get; set; }
	}

	public class ZoomPanOptionsXY
	{
		public AutoFitOptions AutoYFit { get; } = new AutoFitOptions();

		public AxisWheelAction AxisWheelAction { get; set; }

		public AxisMouseWheelAction AxisMouseWheelAction { get; set; }

		public bool CtrlEnabled { get; set; } = true;

		public UserInteractiveDeviceButtonAction DevicePrimaryButtonAction { get; set; }

		public MouseButtonAction LeftMouseButtonAction { get; set; }

		public MouseWheelZooming MouseWheelZooming { get; set; }

		public WheelZooming WheelZooming { get; set; }

		public RectangleZoomDirection RectangleZoomDirection { get; set; }

		public RectangleZoomMode RectangleZoomMode { get; set; }

		public RightToLeftZoomActionXY RightToLeftZoomAction { get; set; }
	}

	public class ZoomPanOptionsPolar
	{
		public AxisWheelAction AxisWheelAction { get; set; }

		public UserInteractiveDeviceButtonAction DevicePrimaryButtonAction { get; set; }

		public RightToLeftZoomActionRound RightToLeftZoomAction { get; set; }

		public PolarAxisRotateAction WheelRotateAction { get; set; }
	}

	public class ZoomPanOptions3D
	{
		public AxisWheelAction AxisWheelAction { get; set; }

		public AxisMouseWheelAction AxisMouseWheelAction { get; set; }

		public UserInteractiveDeviceButtonAction3D DevicePrimaryButtonAction { get; set; }

		public UserInteractiveDeviceButtonAction3D DeviceTertiaryButtonAction { get; set; }

		public MouseButtonAction3D LeftMouseButtonAction { get; set; }

		public MouseButtonAction3D MiddleMouseButtonAction { get; set; }
	}

	public class LegendBox
	{
		public bool Visible { get; set; } = true;
	}

	public abstract class LegendBoxBase
	{
		public enum LegendBoxScrollBarVisibility
		{
			Auto,
			Off
		}

		public bool Visible { get; set; } = true;

		public bool AutoSize { get; set; } = true;

		public bool AllowUserInteraction { get; set; } = true;

		public bool MouseInteraction { get; set; } = true;

		public bool ShowCheckboxes { get; set; } = true;

		public LegendBoxScrollBarVisibility ScrollBarVisibility { get; set; }

		public Color ValueLabelColor { get; set; } = Color.Black;

		public Font ValueLabelFont { get; set; } = SystemFonts.DefaultFont;

		public Color SeriesTitleColor { get; set; } = Color.Black;

		public LegendBoxLayout Layout { get; set; }

		public PointIntXY Offset { get; set; } = new PointIntXY();

		public Fill Fill { get; set; } = new Fill();

		public AnnotationShadow Shadow { get; } = new AnnotationShadow();

		public int BorderWidth { get; set; }

		public IntensityScaleOptions IntensityScales { get; } = new IntensityScaleOptions();
	}

	public class LegendBoxXY : LegendBoxBase
	{
		public LegendBoxPositionXY Position { get; set; }
	}

	public class IntensityScaleOptions
	{
		public SurfaceLegendBoxTitlePosition TitlePosition { get; set; }

		public Color ScaleBorderColor { get; set; }

		public int ScaleSizeDim1 { get; set; }

		public int ScaleSizeDim2 { get; set; }
	}

	public class BarViewOptions
	{
		public BarsGrouping Grouping { get; set; }

		public BarsStacking Stacking { get; set; }
	}
}
