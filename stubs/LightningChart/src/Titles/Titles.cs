// Stand-in for Arction LightningChart: the titles and unit labels of axes and markers

namespace Arction.WinForms.Charting.Titles
{
	public class TextShadow
	{
		public TextShadowStyle Style { get; set; }

		public Color Color { get; set; } = Color.Gray;
	}

	public abstract class TitleBase
	{
		public string Text { get; set; } = string.Empty;

		public Color Color { get; set; } = Color.Black;

		public Font Font { get; set; } = SystemFonts.DefaultFont;

		public bool Visible { get; set; } = true;

		public bool AllowUserInteraction { get; set; } = true;

		public bool AllowDragging { get; set; } = true;

		public Highlight Highlight { get; set; }

		public TextShadow Shadow { get; } = new TextShadow();
	}

	public class AxisTitle : TitleBase
	{
		public YAxisTitleAlignmentHorizontal HorizontalAlign { get; set; }

		public AlignmentVertical VerticalAlign { get; set; }

		public double DistanceToAxis { get; set; }

		public int RadialOffsetPixels { get; set; }

		public int RadialOffsetPercentage { get; set; }
	}

	public class AxisUnits : TitleBase
	{
		public double Angle { get; set; }

		public int RadialOffsetPixels { get; set; }
	}

	public class AxisTitle3D : TitleBase
	{
		public double DistanceToAxis { get; set; }
	}

	public class EventMarkerTitle : TitleBase
	{
		public EventMarkerTitle()
		{
		}

		public EventMarkerTitle(object owner)
		{
			Owner = owner;
		}

		public object Owner { get; }
	}
}
