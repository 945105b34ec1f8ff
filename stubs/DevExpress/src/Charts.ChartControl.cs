// Stand-in for DevExpress.XtraCharts: a chart control that draws its numerical line and step line series on an XY diagram, with axis titles, custom axis labels and a legend; appearance, palette, crosshair and selection options are plain settings
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public enum ScaleType
	{
		Qualitative,
		Numerical,
		DateTime,
		Auto
	}

	public enum SeriesPointKey
	{
		Argument,
		Value_1,
		Value_2,
		Value_3,
		Value_4
	}

	public enum ElementSelectionMode
	{
		None,
		Single,
		Multiple,
		Extended
	}

	public enum DashStyle
	{
		Empty,
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}

	public class ChartElement : ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class SeriesPoint
	{
		public SeriesPoint(double argument, params double[] values)
		{
			NumericalArgument = argument;
			Values = values ?? new double[0];
		}

		public SeriesPoint(object argument, params object[] values)
		{
			NumericalArgument = Convert.ToDouble(argument);
			Values = (values ?? new object[0]).Select(v => Convert.ToDouble(v)).ToArray();
		}

		public double NumericalArgument { get; }

		public double[] Values { get; }
	}

	public class SeriesPointCollection : CollectionBase
	{
		public SeriesPoint this[int index] => (SeriesPoint)InnerList[index];

		public int Add(SeriesPoint point)
		{
			return InnerList.Add(point);
		}

		public void AddRange(SeriesPoint[] points)
		{
			InnerList.AddRange(points);
		}
	}

	public class LineStyle
	{
		public DashStyle DashStyle { get; set; } = DashStyle.Solid;
	}

	public class MarkerOptions
	{
		public Color BorderColor { get; set; }

		public Color Color { get; set; }
	}

	public class Shadow
	{
		public Color Color { get; set; }
	}

	public class SeriesViewBase : ChartElement
	{
		internal SeriesBase Owner { get; set; }

		public Color Color { get; set; } = Color.Empty;
	}

	public class XYDiagramSeriesViewBase : SeriesViewBase
	{
		private readonly AxisX m_axisX = new AxisX();

		private readonly AxisY m_axisY = new AxisY();

		private XYDiagram Diagram => (Owner?.Chart?.Diagram) as XYDiagram;

		public AxisX AxisX => Diagram?.AxisX ?? m_axisX;

		public AxisY AxisY => Diagram?.AxisY ?? m_axisY;
	}

	public class LineSeriesView : XYDiagramSeriesViewBase
	{
		public DefaultBoolean MarkerVisibility { get; set; }

		public LineStyle LineStyle { get; } = new LineStyle();

		public MarkerOptions LineMarkerOptions { get; } = new MarkerOptions();

		public Shadow Shadow { get; } = new Shadow();
	}

	public class StepLineSeriesView : LineSeriesView
	{
	}

	public class SeriesLabelBase : ChartElement
	{
		public DefaultBoolean LineVisibility { get; set; }
	}

	public class PointSeriesLabel : SeriesLabelBase
	{
	}

	public class SeriesBase : ChartElement
	{
		private SeriesViewBase m_view;

		internal ChartControl Chart { get; set; }

		public SeriesViewBase View
		{
			get
			{
				return m_view;
			}
			set
			{
				m_view = value;
				if (m_view != null)
				{
					m_view.Owner = this;
				}
			}
		}

		public ScaleType ArgumentScaleType { get; set; }

		public DefaultBoolean LabelsVisibility { get; set; }

		public string LegendText { get; set; }

		public SeriesLabelBase Label { get; set; }
	}

	public class Series : SeriesBase
	{
		public Series()
		{
			View = new LineSeriesView();
		}

		public string Name { get; set; }

		public SeriesPointCollection Points { get; } = new SeriesPointCollection();

		public bool ShowInLegend { get; set; } = true;

		public SeriesPointKey SeriesPointsSortingKey { get; set; }
	}

	public class SeriesCollection : CollectionBase
	{
		private readonly ChartControl m_chart;

		internal SeriesCollection(ChartControl chart)
		{
			m_chart = chart;
		}

		public Series this[int index] => (Series)InnerList[index];

		public int Add(Series series)
		{
			series.Chart = m_chart;
			return InnerList.Add(series);
		}

		protected override void OnClearComplete()
		{
			m_chart.Invalidate();
		}
	}

	public class TitleBase
	{
		public Font Font { get; set; }

		public DefaultBoolean Visibility { get; set; }
	}

	public class Title : TitleBase
	{
		public string Text { get; set; }
	}

	public class AxisTitle : Title
	{
	}

	public class CustomAxisLabel
	{
		public CustomAxisLabel(string name, object axisValue)
		{
			Name = name;
			AxisValue = axisValue;
		}

		public string Name { get; set; }

		public object AxisValue { get; set; }

		public bool Visible { get; set; } = true;
	}

	public class CustomAxisLabelCollection : CollectionBase
	{
		public CustomAxisLabel this[int index] => (CustomAxisLabel)InnerList[index];

		public int Add(CustomAxisLabel label)
		{
			return InnerList.Add(label);
		}
	}

	public class TickmarksBase
	{
		public bool MinorVisible { get; set; } = true;
	}

	public class Range
	{
		public bool AutoSideMargins { get; set; } = true;

		public double SideMarginsValue { get; set; }

		public bool AlwaysShowZeroLevel { get; set; } = true;
	}

	public class ResolveOverlappingOptions
	{
		public bool AllowHide { get; set; } = true;
	}

	public class AxisLabel
	{
		public ResolveOverlappingOptions ResolveOverlappingOptions { get; } = new ResolveOverlappingOptions();
	}

	public class AxisBase
	{
		public Range WholeRange { get; } = new Range();

		public Range VisualRange { get; } = new Range();
	}

	public partial class Axis2D : AxisBase
	{
		public AxisTitle Title { get; } = new AxisTitle();

		public CustomAxisLabelCollection CustomLabels { get; } = new CustomAxisLabelCollection();

		public TickmarksBase Tickmarks { get; } = new TickmarksBase();

		public AxisLabel Label { get; } = new AxisLabel();

		public string VisibleInPanesSerializable { get; set; }
	}

	public class Axis : Axis2D
	{
	}

	public class AxisX : Axis
	{
	}

	public class AxisY : Axis
	{
	}

	public class XYDiagramPaneBase
	{
		public Color BackColor { get; set; } = Color.White;
	}

	public class Diagram : ChartElement
	{
	}

	public class XYDiagram2D : Diagram
	{
		public XYDiagramPaneBase DefaultPane { get; } = new XYDiagramPaneBase();
	}

	public class XYDiagram : XYDiagram2D
	{
		public AxisX AxisX { get; } = new AxisX();

		public AxisY AxisY { get; } = new AxisY();
	}

	public class BorderBase
	{
		public DefaultBoolean Visibility { get; set; }
	}

	public class LegendBase
	{
		public Color BackColor { get; set; } = Color.Transparent;

		public BorderBase Border { get; } = new BorderBase();

		public DefaultBoolean Visibility { get; set; }
	}

	public class Legend : LegendBase
	{
	}

	public class CrosshairOptions
	{
		public bool HighlightPoints { get; set; }

		public bool ShowCrosshairLabels { get; set; }

		public bool ShowGroupHeaders { get; set; }
	}

	public class HotTrackEventArgs : EventArgs
	{
		public HotTrackEventArgs(object obj)
		{
			Object = obj;
		}

		public object Object { get; }

		public bool Cancel { get; set; }
	}

	public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);

	public class ChartControl : Control, ISupportInitialize
	{
		private Diagram m_diagram = new XYDiagram();

		public ChartControl()
		{
			Series = new SeriesCollection(this);
			DoubleBuffered = true;
		}

		public SeriesCollection Series { get; }

		public Series[] SeriesSerializable
		{
			get
			{
				return Series.Cast<Series>().ToArray();
			}
			set
			{
				Series.Clear();
				foreach (Series series in value ?? new Series[0])
				{
					Series.Add(series);
				}
			}
		}

		public SeriesBase SeriesTemplate { get; } = new SeriesBase();

		public Diagram Diagram
		{
			get
			{
				return m_diagram;
			}
			set
			{
				m_diagram = value;
				Invalidate();
			}
		}

		public Legend Legend { get; } = new Legend();

		public string AppearanceName { get; set; }

		public string AppearanceNameSerializable { get; set; }

		public string PaletteName { get; set; }

		public DefaultBoolean CrosshairEnabled { get; set; }

		public CrosshairOptions CrosshairOptions { get; } = new CrosshairOptions();

		public ElementSelectionMode SelectionMode { get; set; }

		public event HotTrackEventHandler ObjectSelected;

		public event HotTrackEventHandler ObjectHotTracked;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Invalidate();
		}

		private Rectangle PlotArea => Rectangle.FromLTRB(60, 10, Math.Max(61, Width - 10), Math.Max(11, Height - 40));

		private void GetBounds(out double minX, out double maxX, out double minY, out double maxY)
		{
			List<SeriesPoint> points = Series.Cast<Series>().SelectMany(s => s.Points.Cast<SeriesPoint>()).Where(p => p.Values.Length > 0).ToList();
			minX = points.Count > 0 ? points.Min(p => p.NumericalArgument) : 0.0;
			maxX = points.Count > 0 ? points.Max(p => p.NumericalArgument) : 1.0;
			minY = points.Count > 0 ? points.Min(p => p.Values[0]) : 0.0;
			maxY = points.Count > 0 ? points.Max(p => p.Values[0]) : 1.0;
			XYDiagram diagram = Diagram as XYDiagram;
			if (diagram != null && diagram.AxisY.WholeRange.AlwaysShowZeroLevel)
			{
				minY = Math.Min(minY, 0.0);
				maxY = Math.Max(maxY, 0.0);
			}
			if (maxX <= minX)
			{
				maxX = minX + 1.0;
			}
			if (maxY <= minY)
			{
				maxY = minY + 1.0;
			}
			double marginY = (maxY - minY) * 0.05;
			minY -= marginY;
			maxY += marginY;
		}

		private static PointF ToScreen(Rectangle area, double x, double y, double minX, double maxX, double minY, double maxY)
		{
			return new PointF((float)(area.Left + (x - minX) / (maxX - minX) * area.Width), (float)(area.Bottom - (y - minY) / (maxY - minY) * area.Height));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			graphics.Clear(BackColor);
			Rectangle area = PlotArea;
			XYDiagram diagram = Diagram as XYDiagram;
			using (SolidBrush paneBrush = new SolidBrush(diagram?.DefaultPane.BackColor ?? Color.White))
			{
				graphics.FillRectangle(paneBrush, area);
			}
			graphics.DrawRectangle(Pens.Black, area);
			GetBounds(out double minX, out double maxX, out double minY, out double maxY);
			Font font = Font;
			foreach (Series series in Series)
			{
				List<PointF> screen = series.Points.Cast<SeriesPoint>().Where(p => p.Values.Length > 0).OrderBy(p => p.NumericalArgument).Select(p => ToScreen(area, p.NumericalArgument, p.Values[0], minX, maxX, minY, maxY)).ToList();
				if (screen.Count < 2)
				{
					continue;
				}
				if (series.View is StepLineSeriesView)
				{
					List<PointF> steps = new List<PointF> { screen[0] };
					for (int i = 1; i < screen.Count; i++)
					{
						steps.Add(new PointF(screen[i].X, screen[i - 1].Y));
						steps.Add(screen[i]);
					}
					screen = steps;
				}
				Color color = series.View != null && !series.View.Color.IsEmpty ? series.View.Color : ForeColor;
				using (Pen pen = new Pen(color, 2f))
				{
					LineSeriesView lineView = series.View as LineSeriesView;
					pen.DashStyle = lineView != null && lineView.LineStyle.DashStyle == DashStyle.Dash ? System.Drawing.Drawing2D.DashStyle.Dash : (lineView != null && lineView.LineStyle.DashStyle == DashStyle.Dot ? System.Drawing.Drawing2D.DashStyle.Dot : System.Drawing.Drawing2D.DashStyle.Solid);
					graphics.DrawLines(pen, screen.ToArray());
				}
			}
			if (diagram != null)
			{
				foreach (CustomAxisLabel label in diagram.AxisX.CustomLabels)
				{
					if (label.Visible)
					{
						PointF p = ToScreen(area, Convert.ToDouble(label.AxisValue), minY, minX, maxX, minY, maxY);
						graphics.DrawString(label.Name, font, Brushes.Black, p.X, area.Bottom + 2);
					}
				}
				foreach (CustomAxisLabel label in diagram.AxisY.CustomLabels)
				{
					if (label.Visible)
					{
						PointF p = ToScreen(area, minX, Convert.ToDouble(label.AxisValue), minX, maxX, minY, maxY);
						graphics.DrawString(label.Name, font, Brushes.Black, 2, p.Y - font.Height / 2f);
					}
				}
				if (diagram.AxisX.Title.Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(diagram.AxisX.Title.Text))
				{
					graphics.DrawString(diagram.AxisX.Title.Text, diagram.AxisX.Title.Font ?? font, Brushes.Black, area.Left + area.Width / 2f, area.Bottom + font.Height + 4);
				}
				if (diagram.AxisY.Title.Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(diagram.AxisY.Title.Text))
				{
					graphics.DrawString(diagram.AxisY.Title.Text, diagram.AxisY.Title.Font ?? font, Brushes.Black, 2, 2);
				}
			}
			if (Legend.Visibility != DefaultBoolean.False)
			{
				float y = area.Top + 4;
				foreach (Series series in Series)
				{
					if (series.ShowInLegend && !string.IsNullOrEmpty(series.LegendText))
					{
						Color color = series.View != null && !series.View.Color.IsEmpty ? series.View.Color : ForeColor;
						using (SolidBrush brush = new SolidBrush(color))
						{
							graphics.FillRectangle(brush, area.Right - 120, y + 3, 10, 10);
						}
						graphics.DrawString(series.LegendText, font, Brushes.Black, area.Right - 106, y);
						y += font.Height + 2;
					}
				}
			}
		}

		private Series SeriesAt(Point location)
		{
			Rectangle area = PlotArea;
			GetBounds(out double minX, out double maxX, out double minY, out double maxY);
			foreach (Series series in Series)
			{
				foreach (SeriesPoint point in series.Points)
				{
					if (point.Values.Length == 0)
					{
						continue;
					}
					PointF p = ToScreen(area, point.NumericalArgument, point.Values[0], minX, maxX, minY, maxY);
					if (Math.Abs(p.X - location.X) <= 4f && Math.Abs(p.Y - location.Y) <= 4f)
					{
						return series;
					}
				}
			}
			return null;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ObjectHotTracked?.Invoke(this, new HotTrackEventArgs(SeriesAt(e.Location) ?? (object)Diagram));
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			ObjectSelected?.Invoke(this, new HotTrackEventArgs(SeriesAt(e.Location) ?? (object)Diagram));
		}
	}
}
