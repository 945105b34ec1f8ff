// Stand-in for DevExpress editors and printing: colour pick and check box options, label and column images, default fonts and error icon, and the grid report that writes a grid as an image
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;

namespace DevExpress.Utils
{
	public partial class AppearanceObject
	{
		public static Font DefaultFont => Control.DefaultFont;

		public LinearGradientMode GradientMode { get; set; }

		public Font GetFont()
		{
			return Font;
		}
	}
}

namespace DevExpress.XtraEditors
{
	public enum ShowTabs
	{
		All,
		RGBModel,
		HSBModel,
		WebSafe
	}

	public class ColorDialogOptions
	{
		public bool AllowTransparency { get; set; } = true;

		public ShowTabs ShowTabs { get; set; }

		public bool ShowMakeWebSafeButton { get; set; } = true;
	}

	public class LabelControlImageOptions
	{
		private readonly LabelControl m_label;

		internal LabelControlImageOptions(LabelControl label)
		{
			m_label = label;
		}

		public Image Image
		{
			get { return m_label.Image; }
			set { m_label.Image = value; }
		}

		public ContentAlignment Alignment
		{
			get { return m_label.ImageAlign; }
			set { m_label.ImageAlign = value; }
		}
	}

	public partial class LabelControl
	{
		private LabelControlImageOptions m_imageOptions;

		public LabelControlImageOptions ImageOptions => m_imageOptions ?? (m_imageOptions = new LabelControlImageOptions(this));

		public DashStyle LineStyle { get; set; }
	}

	public partial class BaseEdit
	{
		public static Image DefaultErrorIcon => SystemIcons.Error.ToBitmap();
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum CheckBoxStyle
	{
		Default,
		Custom,
		SvgCheckBox1,
		SvgToggle1,
		SvgStar1,
		SvgFlag1,
		SvgHeart1,
		SvgRadioButton2
	}

	public class CheckBoxOptions
	{
		public CheckBoxStyle Style { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemColorPickEdit
	{
		public Color AutomaticColor { get; set; } = Color.Black;

		public DevExpress.Utils.HorzAlignment ColorAlignment { get; set; }

		public ColorDialogOptions ColorDialogOptions { get; } = new ColorDialogOptions();

		public bool ShowSystemColors { get; set; } = true;

		public bool ShowWebColors { get; set; } = true;
	}

	public partial class RepositoryItemCheckEdit
	{
		public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
	}

	public partial class RepositoryItemTrackBar
	{
		public bool AutoSize { get; set; } = true;
	}
}

namespace DevExpress.Drawing
{
	public enum DXPaperKind
	{
		Custom = 0,
		Letter = 1,
		A4 = 9
	}
}

namespace DevExpress.XtraPrinting
{
	public class GridControlReport
	{
		private readonly GridControl m_grid;

		public GridControlReport(GridControl grid)
		{
			m_grid = grid;
		}

		public Margins Margins { get; set; } = new Margins(0, 0, 0, 0);

		public DXPaperKind PaperKind { get; set; }

		public float Dpi { get; set; } = 100f;

		public int PageWidth { get; set; }

		public void ExportToImage(Stream stream, ImageExportOptions options)
		{
			int width = PageWidth > 0 ? (int)(PageWidth * Dpi / 100f * 0.96f) : m_grid.Width;
			int height = m_grid.ColumnHeadersVisible ? m_grid.ColumnHeadersHeight : 0;
			foreach (DataGridViewRow row in m_grid.Rows)
			{
				if (row.Visible)
				{
					height += row.Height;
				}
			}
			Size size = m_grid.Size;
			m_grid.Size = new Size(Math.Max(1, width), Math.Max(1, height));
			using (Bitmap bitmap = new Bitmap(m_grid.Width, m_grid.Height))
			{
				m_grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
				ImageFormat format = options?.Format ?? ImageFormat.Png;
				bitmap.Save(stream, format.Guid == ImageFormat.MemoryBmp.Guid ? ImageFormat.Bmp : format);
			}
			m_grid.Size = size;
		}
	}
}
