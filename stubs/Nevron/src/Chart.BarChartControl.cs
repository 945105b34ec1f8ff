// Stand-in for the Nevron chart library: a chart control that draws its charts' bar series as horizontal bars over the
// axis view range, with the scale sections, constant lines and callout panels the callers set
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;

namespace Nevron.GraphicsCore
{
	public struct NRange1DF
	{
		public float Begin;
		public float End;

		public NRange1DF(float begin, float end)
		{
			Begin = begin;
			End = end;
		}

		public float GetLength()
		{
			return End - Begin;
		}

		public void Invert()
		{
			float begin = Begin;
			Begin = End;
			End = begin;
		}
	}

	public struct NRange1DD
	{
		public double Begin;
		public double End;

		public NRange1DD(double begin, double end)
		{
			Begin = begin;
			End = end;
		}

		public double GetLength()
		{
			return End - Begin;
		}
	}

	public enum NRelativeUnit
	{
		ParentPercentage
	}

	public class NLength
	{
		public NLength(float value)
		{
			Value = value;
		}

		public NLength(float value, NRelativeUnit unit)
		{
			Value = value;
			Unit = unit;
		}

		public float Value { get; }

		public NRelativeUnit Unit { get; }
	}

	public class NSizeL
	{
		public NSizeL(NLength width, NLength height)
		{
			Width = width;
			Height = height;
		}

		public NLength Width { get; }

		public NLength Height { get; }
	}

	public class NPointL
	{
		public NPointL(NLength x, NLength y)
		{
			X = x;
			Y = y;
		}

		public NLength X { get; }

		public NLength Y { get; }
	}

	public struct NVector3DF
	{
		public float X;
		public float Y;
		public float Z;

		public NVector3DF(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	public static class KnownArgbColorValue
	{
		public static readonly Color Transparent = Color.Transparent;
	}

	public class NColorFillStyle : IDisposable
	{
		public NColorFillStyle(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }

		public override bool Equals(object obj)
		{
			return obj is NColorFillStyle other && other.Color == Color;
		}

		public override int GetHashCode()
		{
			return Color.GetHashCode();
		}

		public void Dispose()
		{
		}
	}

	public class NStrokeStyle
	{
		public NStrokeStyle()
		{
			Color = Color.Black;
			Width = new NLength(1);
		}

		public NStrokeStyle(Color color)
			: this()
		{
			Color = color;
		}

		public Color Color { get; set; }

		public NLength Width { get; set; }
	}

	public class NFontStyle
	{
		public NFontStyle(Font font)
		{
			Font = font;
		}

		public Font Font { get; }

		public FontStyle Style => Font.Style;
	}

	public class NTextStyle
	{
		public NTextStyle()
			: this(Control.DefaultFont)
		{
		}

		public NTextStyle(Font font)
		{
			FontStyle = new NFontStyle(font);
		}

		public NFontStyle FontStyle { get; }
	}
}

namespace Nevron.Chart
{
	public enum StandardAxis
	{
		PrimaryY,
		PrimaryX
	}

	public enum PredefinedChartStyle
	{
		HorizontalLeft
	}

	public enum BoundsMode
	{
		None,
		Stretch
	}

	public enum PanelDockMode
	{
		None,
		Fill
	}

	public enum SeriesType
	{
		Bar
	}

	public enum SeriesLegendMode
	{
		None
	}

	public enum MultiBarMode
	{
		Series
	}

	public enum ScaleViewRangeInflateMode
	{
		Logical
	}

	public enum ChartWallType
	{
		Back,
		Right
	}

	public class NTooltipAttribute
	{
		public string Text { get; set; }
	}

	public class NInteractivityStyle
	{
		public NTooltipAttribute Tooltip { get; } = new NTooltipAttribute();
	}

	public abstract class NWallElement
	{
		private readonly HashSet<ChartWallType> m_hiddenWalls = new HashSet<ChartWallType>();

		public void SetShowAtWall(ChartWallType wall, bool show)
		{
			if (show)
			{
				m_hiddenWalls.Remove(wall);
			}
			else
			{
				m_hiddenWalls.Add(wall);
			}
		}

		public bool GetShowAtWall(ChartWallType wall)
		{
			return !m_hiddenWalls.Contains(wall);
		}
	}

	public class NGridStyle : NWallElement
	{
	}

	public class NScaleSectionStyle : NWallElement
	{
		public NRange1DD Range { get; set; }

		public NColorFillStyle RangeFillStyle { get; set; }
	}

	public class NScaleConfigurator
	{
		public List<object> Sections { get; } = new List<object>();
	}

	public class NStandardScaleConfigurator : NScaleConfigurator
	{
		public NGridStyle MinorGridStyle { get; } = new NGridStyle();

		public NGridStyle MajorGridStyle { get; } = new NGridStyle();

		public ScaleViewRangeInflateMode ViewRangeInflateMode { get; set; }
	}

	public class NNumericScaleConfigurator : NStandardScaleConfigurator
	{
	}

	public abstract class NAxisView
	{
		public abstract NRange1DD Range { get; }
	}

	public class NRangeAxisView : NAxisView
	{
		private readonly NRange1DD m_range;

		public NRangeAxisView(NRange1DD range)
		{
			m_range = range;
		}

		public override NRange1DD Range => m_range;
	}

	public class NReferenceAxisRange
	{
		public NReferenceAxisRange(NAxis axis, double begin, double end)
		{
			Axis = axis;
			Begin = begin;
			End = end;
		}

		public NAxis Axis { get; }

		public double Begin { get; }

		public double End { get; }
	}

	public class NAxisConstLine : NWallElement
	{
		public List<NReferenceAxisRange> ReferenceRanges { get; } = new List<NReferenceAxisRange>();

		public NStrokeStyle StrokeStyle { get; } = new NStrokeStyle();

		public double Value { get; set; }
	}

	public class NAxisConstLineCollection : List<NAxisConstLine>
	{
		public new NAxisConstLine Add()
		{
			var line = new NAxisConstLine();
			base.Add(line);
			return line;
		}
	}

	public class NAxis
	{
		public bool Visible { get; set; } = true;

		public NAxisView View { get; set; } = new NRangeAxisView(new NRange1DD(0, 100));

		public NScaleConfigurator ScaleConfigurator { get; set; } = new NNumericScaleConfigurator();

		public NAxisConstLineCollection ConstLines { get; } = new NAxisConstLineCollection();

		public NInteractivityStyle InteractivityStyle { get; set; } = new NInteractivityStyle();
	}

	public class NSeriesLegend
	{
		public SeriesLegendMode Mode { get; set; }
	}

	public class NDataLabelStyle
	{
		public string Format { get; set; }

		public bool Visible { get; set; } = true;
	}

	public class NDataSeriesDouble : List<double>
	{
		public void FillFromEnumerable(System.Collections.IEnumerable values)
		{
			Clear();
			foreach (object value in values)
			{
				Add(Convert.ToDouble(value));
			}
		}
	}

	public abstract class NSeriesBase
	{
		public string Name { get; set; }

		public bool Visible { get; set; } = true;

		public NSeriesLegend Legend { get; } = new NSeriesLegend();

		public NInteractivityStyle InteractivityStyle { get; set; } = new NInteractivityStyle();
	}

	public class NBarSeries : NSeriesBase
	{
		public MultiBarMode MultiBarMode { get; set; }

		public NColorFillStyle FillStyle { get; set; } = new NColorFillStyle(Color.SteelBlue);

		public NDataLabelStyle DataLabelStyle { get; } = new NDataLabelStyle();

		public NDataSeriesDouble Values { get; } = new NDataSeriesDouble();

		public float GapPercent { get; set; }

		public float WidthPercent { get; set; } = 100;
	}

	public class NSeriesCollection : List<NSeriesBase>
	{
		public NSeriesBase Add(SeriesType type)
		{
			NSeriesBase series = new NBarSeries();
			Add(series);
			return series;
		}
	}

	public abstract class NPanel
	{
		public bool Visible { get; set; } = true;

		public PanelDockMode DockMode { get; set; }

		public ContentAlignment ContentAlignment { get; set; }

		public BoundsMode BoundsMode { get; set; }
	}

	public class NChart : NPanel
	{
		private readonly Dictionary<StandardAxis, NAxis> m_axes = new Dictionary<StandardAxis, NAxis>
		{
			{ StandardAxis.PrimaryY, new NAxis() },
			{ StandardAxis.PrimaryX, new NAxis() }
		};

		public NSeriesCollection Series { get; } = new NSeriesCollection();

		public NSizeL Size { get; set; }

		public NPointL Location { get; set; }

		public PredefinedChartStyle PredefinedChartStyle { get; private set; }

		public NAxis Axis(StandardAxis axis)
		{
			return m_axes[axis];
		}

		public void SetPredefinedChartStyle(PredefinedChartStyle style)
		{
			PredefinedChartStyle = style;
		}
	}

	public class NModelPointAnchor
	{
		public NModelPointAnchor(NChart chart, NVector3DF point)
		{
			Chart = chart;
			Point = point;
		}

		public NChart Chart { get; }

		public NVector3DF Point { get; }
	}

	public class NRectangularCallout : NPanel
	{
		public NLength ArrowLength { get; set; }

		public NColorFillStyle FillStyle { get; set; }

		public bool UseAutomaticSize { get; set; }

		public float Orientation { get; set; }

		public NModelPointAnchor Anchor { get; set; }

		public string Text { get; set; }

		public NStrokeStyle StrokeStyle { get; set; } = new NStrokeStyle();

		public NTextStyle TextStyle { get; set; } = new NTextStyle();
	}

	public class NPanelCollection : List<NPanel>
	{
	}

	public class NController
	{
		public List<NTool> Tools { get; } = new List<NTool>();
	}
}

namespace Nevron.Chart.Windows
{
	public abstract class NTool
	{
	}

	public class NTooltipTool : NTool
	{
	}
}

namespace Nevron.Chart.WinForm
{
	public class NChartControl : Control
	{
		private readonly Timer m_refreshTimer = new Timer { Interval = 100 };

		private readonly ToolTip m_toolTip = new ToolTip();

		public NChartControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			Charts.Add(new NChart());
			m_refreshTimer.Tick += (sender, args) => Invalidate();
		}

		public bool AutoRefresh
		{
			get { return m_refreshTimer.Enabled; }
			set { m_refreshTimer.Enabled = value; }
		}

		public Keys[] InputKeys { get; set; } = new Keys[0];

		public List<NChart> Charts { get; } = new List<NChart>();

		public NPanelCollection Panels { get; } = new NPanelCollection();

		public NController Controller { get; } = new NController();

		public NInteractivityStyle InteractivityStyle { get; } = new NInteractivityStyle();

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			if (Controller.Tools.OfType<NTooltipTool>().Any())
			{
				m_toolTip.SetToolTip(this, InteractivityStyle.Tooltip.Text);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle bounds = ClientRectangle;
			foreach (NChart chart in Charts.Where(c => c.Visible))
			{
				NAxis axis = chart.Axis(StandardAxis.PrimaryY);
				NRange1DD range = axis.View.Range;
				double length = range.End - range.Begin;
				Func<double, float> toX = value => length == 0 ? bounds.Left : (float)(bounds.Left + (Clamp(value, range.Begin, range.End) - range.Begin) / length * bounds.Width);

				foreach (NScaleSectionStyle section in axis.ScaleConfigurator.Sections.OfType<NScaleSectionStyle>().Where(s => s.GetShowAtWall(ChartWallType.Back)))
				{
					float left = toX(section.Range.Begin);
					float right = toX(section.Range.End);
					using (var brush = new SolidBrush(section.RangeFillStyle?.Color ?? Color.White))
					{
						e.Graphics.FillRectangle(brush, left, bounds.Top, right - left, bounds.Height);
					}
				}

				foreach (NBarSeries series in chart.Series.OfType<NBarSeries>().Where(s => s.Visible && s.Values.Count > 0))
				{
					float right = toX(series.Values[0]);
					using (var brush = new SolidBrush(series.FillStyle?.Color ?? Color.SteelBlue))
					{
						e.Graphics.FillRectangle(brush, bounds.Left, bounds.Top, right - bounds.Left, bounds.Height);
					}
				}

				foreach (NAxisConstLine line in axis.ConstLines.Where(l => l.GetShowAtWall(ChartWallType.Back)))
				{
					float x = toX(line.Value);
					using (var pen = new Pen(line.StrokeStyle.Color, line.StrokeStyle.Width?.Value ?? 1))
					{
						e.Graphics.DrawLine(pen, x, bounds.Top, x, bounds.Bottom);
					}
				}
			}

			foreach (NRectangularCallout callout in Panels.OfType<NRectangularCallout>().Where(p => p.Visible && !string.IsNullOrEmpty(p.Text)))
			{
				using (var font = new Font(Font.FontFamily, Font.Size, callout.TextStyle.FontStyle.Style))
				{
					TextRenderer.DrawText(e.Graphics, callout.Text, font, bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_refreshTimer.Dispose();
				m_toolTip.Dispose();
			}
			base.Dispose(disposing);
		}

		private static double Clamp(double value, double min, double max)
		{
			if (double.IsNegativeInfinity(value) || value < min)
			{
				return min;
			}
			if (double.IsPositiveInfinity(value) || value > max)
			{
				return max;
			}
			return value;
		}
	}
}
