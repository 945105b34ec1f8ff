// Stand-in for Nevron UI renderers: menu, combo box list and tab renderers holding their settings, text drawn with plain GDI, skins without entries (GetEntry gives none)
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
	public enum CommandState
	{
		Normal,
		Hot,
		Pressed
	}

	public class NCommandVisualState
	{
		public CommandState State { get; set; }
	}

	public partial class NCommand
	{
		public NCommandVisualState VisualState { get; } = new NCommandVisualState();

		public NUIRenderer Renderer { get; set; }

		public Rectangle Bounds => Native.Bounds;
	}

	public partial class NMenuWindow : NCommand
	{
		public Font Font { get; set; } = Control.DefaultFont;
	}

	public partial class NPalette
	{
		public Color MenuText { get; set; } = SystemColors.MenuText;
	}

	public enum NEntityType
	{
		Command
	}

	public enum NCommandSkinParts
	{
		Text
	}

	public enum SkinColor
	{
		ForeColor,
		BackColor
	}

	public struct NSkinKey
	{
		public NSkinKey(NEntityType entityType, int part)
		{
			EntityType = entityType;
			Part = part;
		}

		public NEntityType EntityType { get; }

		public int Part { get; }
	}

	public class NSkinState
	{
	}

	public partial class NSkin
	{
		public NSkinState GetEntry(NSkinKey key)
		{
			return null;
		}
	}

	public partial class NSkinPainter
	{
		public static Color GetColor(NSkinState state, SkinColor color, Color defaultColor, bool enabled)
		{
			return enabled ? defaultColor : SystemColors.GrayText;
		}
	}

	public class NMenuRenderer : NUIRenderer
	{
		protected NPalette m_Palette;

		public NMenuRenderer(NMenuWindow parent)
		{
			Parent = parent;
			m_Palette = NUIManager.Palette;
		}

		public NMenuWindow Parent { get; }

		public SolidBrush Brush { get; } = new SolidBrush(SystemColors.MenuText);

		public StringFormat StringFormat { get; private set; } = new StringFormat();

		protected void UpdateStringFormat()
		{
			StringFormat = new StringFormat(StringFormatFlags.NoWrap)
			{
				LineAlignment = StringAlignment.Center,
				HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show,
				Trimming = StringTrimming.EllipsisCharacter
			};
		}

		protected void UpdateTextBrush(NCommand comm)
		{
			Brush.Color = comm.Enabled ? m_Palette.MenuText : SystemColors.GrayText;
		}

		public virtual Rectangle GetTextRect(NCommand comm)
		{
			return comm.Bounds;
		}

		public virtual void DrawText(NCommand comm, Graphics g)
		{
			UpdateTextBrush(comm);
			TextRenderer.DrawText(g, comm.Properties.Text, Parent?.Font ?? Control.DefaultFont, GetTextRect(comm), Brush.Color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}

	public class NComboBoxList : ListBox
	{
		public bool ColumnOnLeft { get; set; } = true;
	}

	public class NComboBoxRenderer : NUIRenderer
	{
		public NComboBoxRenderer(NComboBoxList list)
		{
			List = list;
		}

		public NComboBoxList List { get; }

		protected virtual Color GetTextColor(NListBoxItem item)
		{
			if (!item.Enabled)
			{
				return SystemColors.GrayText;
			}
			return List?.ForeColor ?? SystemColors.WindowText;
		}
	}

	public class NTabRenderInfo
	{
		public bool Selected { get; set; }

		public string Text { get; set; } = string.Empty;

		public Rectangle TextBounds { get; set; }
	}

	public class NTabControlRenderer : NUIRenderer
	{
		protected NTabRenderInfo m_Tab = new NTabRenderInfo();

		public NTabControlRenderer(NTabControl tabControl)
		{
			Parent = tabControl;
		}

		public Control Parent { get; }

		protected virtual Color GetTabTextColor()
		{
			return Parent?.ForeColor ?? SystemColors.ControlText;
		}

		protected virtual void DrawTabText(Graphics g)
		{
			NTabControl nTabControl = Parent as NTabControl;
			NTextRenderer.DrawText(g, Parent?.Font ?? Control.DefaultFont, new NRectangle(m_Tab.TextBounds), m_Tab.Text, GetTabTextColor(), TextFormatFlags.Default, nTabControl?.TextOrientation ?? TextOrientation.Horizontal);
		}
	}

	public static class NTextRenderer
	{
		public static void DrawText(Graphics g, Font font, NRectangle bounds, string text, Color color, TextFormatFlags flags, TextOrientation orientation)
		{
			Rectangle rectangle = bounds.ToRectangle();
			if (orientation != TextOrientation.Rotate90Clockwise && orientation != TextOrientation.Rotate90CounterClockwise)
			{
				TextRenderer.DrawText(g, text, font, rectangle, color, flags | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
				return;
			}
			GraphicsState state = g.Save();
			try
			{
				g.TranslateTransform(rectangle.X + rectangle.Width / 2f, rectangle.Y + rectangle.Height / 2f);
				g.RotateTransform(orientation == TextOrientation.Rotate90Clockwise ? 90f : -90f);
				using (SolidBrush brush = new SolidBrush(color))
				using (StringFormat format = new StringFormat
				{
					Alignment = StringAlignment.Center,
					LineAlignment = StringAlignment.Center
				})
				{
					g.DrawString(text, font, brush, new RectangleF(-rectangle.Height / 2f, -rectangle.Width / 2f, rectangle.Height, rectangle.Width), format);
				}
			}
			finally
			{
				g.Restore(state);
			}
		}
	}
}
