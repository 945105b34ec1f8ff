// Stand-in for DevExpress.Utils: the default tooltip controller holder and multi-colour string drawing of the paint helper
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
	public partial class DefaultToolTipController : Component
	{
		public DefaultToolTipController()
		{
		}

		public DefaultToolTipController(IContainer container)
			: this()
		{
			container?.Add(this);
		}

		public ToolTipController DefaultController { get; } = new ToolTipController();

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DefaultController.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.Utils.Paint
{
	public class CharacterRangeWithFormat
	{
		public CharacterRangeWithFormat(int first, int length, Color foreColor, Color backColor)
		{
			First = first;
			Length = length;
			ForeColor = foreColor;
			BackColor = backColor;
		}

		public int First { get; set; }

		public int Length { get; set; }

		public Color ForeColor { get; set; }

		public Color BackColor { get; set; }
	}

	public class MultiColorDrawStringParams
	{
		public MultiColorDrawStringParams(AppearanceObject appearance)
		{
			Appearance = appearance;
		}

		public AppearanceObject Appearance { get; }

		public Rectangle Bounds { get; set; }

		public string Text { get; set; }

		public CharacterRangeWithFormat[] Ranges { get; set; }
	}

	public partial class XPaint
	{
		public virtual void MultiColorDrawString(GraphicsCache cache, MultiColorDrawStringParams drawParams)
		{
			string text = drawParams.Text ?? string.Empty;
			Font font = drawParams.Appearance?.Font ?? Control.DefaultFont;
			Color defaultForeColor = drawParams.Appearance?.GetForeColor() ?? SystemColors.ControlText;
			TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix;
			Rectangle bounds = drawParams.Bounds;
			int x = bounds.X;
			int index = 0;
			foreach (CharacterRangeWithFormat range in (drawParams.Ranges ?? new CharacterRangeWithFormat[0]).Where(r => r.Length > 0).OrderBy(r => r.First))
			{
				if (range.First > index)
				{
					x = DrawPart(cache.Graphics, text.Substring(index, Math.Min(range.First, text.Length) - index), font, x, bounds, defaultForeColor, Color.Empty, flags);
					index = Math.Min(range.First, text.Length);
				}
				int first = Math.Max(range.First, index);
				int end = Math.Min(range.First + range.Length, text.Length);
				if (end > first)
				{
					x = DrawPart(cache.Graphics, text.Substring(first, end - first), font, x, bounds, range.ForeColor, range.BackColor, flags);
					index = end;
				}
			}
			if (index < text.Length)
			{
				DrawPart(cache.Graphics, text.Substring(index), font, x, bounds, defaultForeColor, Color.Empty, flags);
			}
		}

		private static int DrawPart(Graphics graphics, string part, Font font, int x, Rectangle bounds, Color foreColor, Color backColor, TextFormatFlags flags)
		{
			Size size = TextRenderer.MeasureText(graphics, part, font, bounds.Size, flags);
			Rectangle partBounds = new Rectangle(x, bounds.Y, Math.Max(0, Math.Min(size.Width, bounds.Right - x)), bounds.Height);
			if (!backColor.IsEmpty && backColor.A > 0)
			{
				using (SolidBrush brush = new SolidBrush(backColor))
				{
					graphics.FillRectangle(brush, partBounds);
				}
			}
			TextRenderer.DrawText(graphics, part, font, partBounds, foreColor.IsEmpty ? SystemColors.ControlText : foreColor, flags);
			return x + size.Width;
		}
	}
}
