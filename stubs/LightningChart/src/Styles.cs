// Stand-in for Arction LightningChart: the fill, line, border and shape settings of chart objects

namespace Arction.WinForms.Charting
{
	public class Fill
	{
		public Color Color { get; set; } = Color.White;

		public Color GradientColor { get; set; } = Color.White;

		public GradientFill GradientFill { get; set; }

		public RectFillStyle Style { get; set; } = RectFillStyle.ColorOnly;

		public BitmapFill Bitmap { get; } = new BitmapFill();
	}

	public class BitmapFill
	{
		public Image Image { get; set; }

		public BitmapFillLayout Layout { get; set; }

		public int ImageAlpha { get; set; } = 255;
	}

	public class LineStyle
	{
		public Color Color { get; set; } = Color.Black;

		public float Width { get; set; } = 1f;

		public LinePattern Pattern { get; set; }

		public float PatternScale { get; set; } = 1f;
	}

	public class Border
	{
		public Color Color1 { get; set; }

		public Color Color2 { get; set; }

		public BorderType Style { get; set; }

		public float Width { get; set; } = 1f;
	}

	public class GridOptions
	{
		public Color Color { get; set; } = Color.Gray;

		public LinePattern Pattern { get; set; }

		public bool Visible { get; set; } = true;

		public Color LabelsColor { get; set; } = Color.Black;
	}

	public class PointShapeStyle
	{
		public PointShapeStyle()
		{
		}

		public PointShapeStyle(object owner)
		{
			Owner = owner;
		}

		public object Owner { get; }

		public Shape Shape { get; set; }

		public float Width { get; set; } = 5f;

		public float Height { get; set; } = 5f;

		public Color Color1 { get; set; } = Color.Black;

		public Color Color2 { get; set; } = Color.Black;

		public GradientFillPoint GradientFill { get; set; }

		public Border BorderStyle { get; } = new Border();

		public float BorderWidth { get; set; }

		public Color BorderColor { get; set; }

		public float Angle { get; set; }

		public bool Visible { get; set; } = true;

		public Image BitmapImage { get; set; }
	}

	public class SeriesMarkerPointShapeStyle
	{
		public SeriesMarkerPointShape Shape { get; set; }

		public float Width { get; set; } = 5f;

		public float Height { get; set; } = 5f;

		public Color Color1 { get; set; } = Color.Black;
	}
}
