// Stand-in for DevExpress.XtraPrinting, .XtraPrintingLinks and .XtraPrinting.Preview: links that build bricks through BrickGraphics and print them with System.Drawing.Printing
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting.Preview;

namespace DevExpress.Drawing
{
	public enum DXGraphicsUnit
	{
		World,
		Display,
		Pixel,
		Point,
		Inch,
		Document,
		Millimeter
	}

	public enum DXStringAlignment
	{
		Near,
		Center,
		Far
	}

	public class DXStringFormat
	{
		public DXStringAlignment Alignment { get; set; }

		public DXStringAlignment LineAlignment { get; set; }

		public static DXStringFormat CreateGenericDefault()
		{
			return new DXStringFormat();
		}

		public System.Drawing.StringFormat ToStringFormat()
		{
			System.Drawing.StringFormat format = (System.Drawing.StringFormat)System.Drawing.StringFormat.GenericDefault.Clone();
			format.Alignment = (System.Drawing.StringAlignment)Alignment;
			format.LineAlignment = (System.Drawing.StringAlignment)LineAlignment;
			return format;
		}
	}
}

namespace DevExpress.XtraPrinting
{
	[Flags]
	public enum BorderSide
	{
		None = 0,
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8,
		All = 15
	}

	public enum BrickBorderStyle
	{
		Inset,
		Outset,
		Center
	}

	public enum BorderDashStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot,
		Double
	}

	public enum BrickAlignment
	{
		None,
		Near,
		Center,
		Far
	}

	public enum PageInfo
	{
		None,
		Number,
		NumberOfTotal,
		DateTime,
		UserName,
		Total
	}

	public enum CommandVisibility
	{
		None = 0,
		Toolbar = 1,
		Menu = 2,
		All = 3
	}

	public enum PrintingSystemCommand
	{
		None,
		Print,
		PrintDirect,
		PageSetup,
		Margins,
		CustomMargins,
		CopyToClipboard,
		NewEmailMessage,
		SendPdf,
		SendGraphic,
		SendMht,
		SendRtf,
		SendXls,
		SaveDocument,
		Open,
		Watermark,
		EditPageHF,
		ExportPdf,
		ExportRtf,
		Find,
		Zoom,
		ClosePreview
	}

	public enum RtfExportMode
	{
		SingleFile,
		SingleFilePageByPage
	}

	public enum ImageExportMode
	{
		SingleFile,
		SingleFilePageByPage,
		DifferentFiles
	}

	public class BrickStringFormat
	{
		public BrickStringFormat()
			: this(DXStringAlignment.Near)
		{
		}

		public BrickStringFormat(DXStringAlignment alignment)
		{
			Alignment = alignment;
		}

		public BrickStringFormat(DXStringAlignment alignment, DXStringAlignment lineAlignment)
			: this(alignment)
		{
			LineAlignment = lineAlignment;
		}

		public DXStringAlignment Alignment { get; set; }

		public DXStringAlignment LineAlignment { get; set; }

		internal StringFormat ToStringFormat()
		{
			return new StringFormat { Alignment = (StringAlignment)(int)Alignment, LineAlignment = (StringAlignment)(int)LineAlignment };
		}
	}

	public class BrickStyle
	{
		public BrickStyle()
		{
		}

		public BrickStyle(BorderSide sides, float borderWidth, Color borderColor, Color backColor, Color foreColor, Font font, BrickStringFormat stringFormat)
		{
			Sides = sides;
			BorderWidth = borderWidth;
			BorderColor = borderColor;
			BackColor = backColor;
			ForeColor = foreColor;
			Font = font;
			StringFormat = stringFormat;
		}

		public BorderSide Sides { get; set; }

		public float BorderWidth { get; set; }

		public Color BorderColor { get; set; }

		public Color BackColor { get; set; }

		public Color ForeColor { get; set; }

		public Font Font { get; set; }

		public BrickStringFormat StringFormat { get; set; }

		public BrickBorderStyle BorderStyle { get; set; }

		public BorderDashStyle BorderDashStyle { get; set; }

		public PaddingInfo Padding { get; set; } = new PaddingInfo();

		public HorzAlignment TextAlignment { get; set; }
	}

	public interface IBaseBrick
	{
		RectangleF Rect { get; set; }
	}

	public abstract class Brick : IBaseBrick
	{
		public RectangleF Rect { get; set; }

		public object Value { get; set; }

		public string Url { get; set; }

		public bool Separable { get; set; } = true;

		public virtual Brick Clone()
		{
			return (Brick)MemberwiseClone();
		}

		internal abstract void Draw(Graphics graphics, RectangleF rect);
	}

	public class VisualBrick : Brick
	{
		public VisualBrick()
		{
			Style = new BrickStyle();
		}

		public VisualBrick(BrickStyle style)
		{
			Style = style ?? new BrickStyle();
		}

		public BrickStyle Style { get; set; }

		public BorderSide Sides
		{
			get { return Style.Sides; }
			set { Style.Sides = value; }
		}

		public float BorderWidth
		{
			get { return Style.BorderWidth; }
			set { Style.BorderWidth = value; }
		}

		public Color BorderColor
		{
			get { return Style.BorderColor; }
			set { Style.BorderColor = value; }
		}

		public Color BackColor
		{
			get { return Style.BackColor; }
			set { Style.BackColor = value; }
		}

		public BrickBorderStyle BorderStyle
		{
			get { return Style.BorderStyle; }
			set { Style.BorderStyle = value; }
		}

		public BorderDashStyle BorderDashStyle
		{
			get { return Style.BorderDashStyle; }
			set { Style.BorderDashStyle = value; }
		}

		public PaddingInfo Padding
		{
			get { return Style.Padding; }
			set { Style.Padding = value ?? new PaddingInfo(); }
		}

		internal override void Draw(Graphics graphics, RectangleF rect)
		{
			if (!BackColor.IsEmpty && BackColor.A > 0)
			{
				using (SolidBrush brush = new SolidBrush(BackColor))
				{
					graphics.FillRectangle(brush, rect);
				}
			}
			if (Sides != BorderSide.None && BorderWidth > 0)
			{
				using (Pen pen = new Pen(BorderColor.IsEmpty ? Color.Black : BorderColor, BorderWidth))
				{
					if ((Sides & BorderSide.Left) != 0)
					{
						graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
					}
					if ((Sides & BorderSide.Top) != 0)
					{
						graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
					}
					if ((Sides & BorderSide.Right) != 0)
					{
						graphics.DrawLine(pen, rect.Right, rect.Top, rect.Right, rect.Bottom);
					}
					if ((Sides & BorderSide.Bottom) != 0)
					{
						graphics.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
					}
				}
			}
		}
	}

	public class TextBrick : VisualBrick
	{
		public TextBrick()
		{
		}

		public TextBrick(BrickStyle style)
			: base(style)
		{
		}

		public TextBrick(BorderSide sides, float borderWidth, Color borderColor, Color backColor, Color foreColor)
			: base(new BrickStyle(sides, borderWidth, borderColor, backColor, foreColor, null, null))
		{
		}

		public string Text { get; set; } = string.Empty;

		public Font Font
		{
			get { return Style.Font ?? Control.DefaultFont; }
			set { Style.Font = value; }
		}

		public Color ForeColor
		{
			get { return Style.ForeColor; }
			set { Style.ForeColor = value; }
		}

		public HorzAlignment HorzAlignment { get; set; }

		public VertAlignment VertAlignment { get; set; }

		public BrickStringFormat StringFormat
		{
			get { return Style.StringFormat; }
			set { Style.StringFormat = value; }
		}

		internal override void Draw(Graphics graphics, RectangleF rect)
		{
			base.Draw(graphics, rect);
			if (string.IsNullOrEmpty(Text))
			{
				return;
			}
			RectangleF textRect = new RectangleF(rect.X + Padding.Left, rect.Y + Padding.Top, Math.Max(0, rect.Width - Padding.Left - Padding.Right), Math.Max(0, rect.Height - Padding.Top - Padding.Bottom));
			using (StringFormat format = StringFormat != null ? StringFormat.ToStringFormat() : new StringFormat())
			using (SolidBrush brush = new SolidBrush(ForeColor.IsEmpty ? Color.Black : ForeColor))
			{
				if (StringFormat == null)
				{
					format.Alignment = HorzAlignment == HorzAlignment.Center ? StringAlignment.Center : (HorzAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near);
					format.LineAlignment = VertAlignment == VertAlignment.Center ? StringAlignment.Center : (VertAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Near);
				}
				graphics.DrawString(Text, Font, brush, textRect, format);
			}
		}
	}

	public class PageInfoBrick : TextBrick
	{
		public PageInfo PageInfo { get; set; }

		public string Format { get; set; }

		public BrickAlignment Alignment { get; set; }

		public BrickAlignment LineAlignment { get; set; }

		public bool AutoWidth { get; set; }

		internal string GetText(int pageNumber, int pageCount)
		{
			switch (PageInfo)
			{
				case PageInfo.Number:
					return string.Format(Format ?? "{0}", pageNumber);
				case PageInfo.NumberOfTotal:
					return string.Format(Format ?? "{0} / {1}", pageNumber, pageCount);
				case PageInfo.Total:
					return string.Format(Format ?? "{0}", pageCount);
				case PageInfo.DateTime:
					return string.IsNullOrEmpty(Format) ? DateTime.Now.ToString() : (Format.Contains("{0") ? string.Format(Format, DateTime.Now) : DateTime.Now.ToString(Format));
				case PageInfo.UserName:
					return Environment.UserName;
				default:
					return Text;
			}
		}

		internal override void Draw(Graphics graphics, RectangleF rect)
		{
			base.Draw(graphics, rect);
		}
	}

	public class ImageBrick : VisualBrick
	{
		public Image Image { get; set; }

		public ImageSizeMode SizeMode { get; set; }

		internal override void Draw(Graphics graphics, RectangleF rect)
		{
			base.Draw(graphics, rect);
			if (Image != null)
			{
				graphics.DrawImage(Image, rect);
			}
		}
	}

	public enum ImageSizeMode
	{
		Normal,
		StretchImage,
		ZoomImage,
		AutoSize,
		CenterImage,
		Squeeze
	}

	public class BrickGraphics
	{
		private static readonly Bitmap s_measureBitmap = new Bitmap(1, 1);
		private readonly List<Brick> m_bricks = new List<Brick>();

		public BrickGraphics(PrintingSystem printingSystem)
		{
			PrintingSystem = printingSystem;
			Font = Control.DefaultFont;
			StringFormat = new BrickStringFormat();
		}

		public PrintingSystem PrintingSystem { get; }

		public Font Font { get; set; }

		public Color ForeColor { get; set; } = Color.Black;

		public Color BackColor { get; set; } = Color.Transparent;

		public Color BorderColor { get; set; } = Color.Black;

		public float BorderWidth { get; set; } = 1;

		public BrickStringFormat StringFormat { get; set; }

		public DXGraphicsUnit PageUnit { get; set; } = DXGraphicsUnit.Document;

		public SizeF ClientPageSize
		{
			get
			{
				PageSettings settings = PrintingSystem?.PageSettings ?? new PageSettings();
				Margins margins = PrintingSystem?.Margins ?? settings.Margins;
				float width = settings.Bounds.Width - margins.Left - margins.Right;
				float height = settings.Bounds.Height - margins.Top - margins.Bottom;
				if (PageUnit == DXGraphicsUnit.Pixel)
				{
					return new SizeF(width * 96f / 100f, height * 96f / 100f);
				}
				return new SizeF(width * 3f, height * 3f);
			}
		}

		public IList<Brick> Bricks => m_bricks;

		public void BeginUnitOfWork()
		{
		}

		public void EndUnitOfWork()
		{
		}

		public Brick DrawBrick(Brick brick, RectangleF rect)
		{
			brick.Rect = rect;
			m_bricks.Add(brick);
			return brick;
		}

		public Brick DrawBrick(Brick brick)
		{
			m_bricks.Add(brick);
			return brick;
		}

		public TextBrick DrawString(string text, RectangleF rect)
		{
			return DrawString(text, ForeColor, rect, BorderSide.None);
		}

		public TextBrick DrawString(string text, Color foreColor, RectangleF rect, BorderSide sides)
		{
			TextBrick brick = new TextBrick(new BrickStyle(sides, BorderWidth, BorderColor, BackColor, foreColor, Font, StringFormat)) { Text = text };
			DrawBrick(brick, rect);
			return brick;
		}

		public PageInfoBrick DrawPageInfo(PageInfo pageInfo, string format, Color foreColor, RectangleF rect, BorderSide sides)
		{
			PageInfoBrick brick = new PageInfoBrick { PageInfo = pageInfo, Format = format, Style = new BrickStyle(sides, BorderWidth, BorderColor, BackColor, foreColor, Font, StringFormat) };
			DrawBrick(brick, rect);
			return brick;
		}

		public ImageBrick DrawImage(Image image, RectangleF rect)
		{
			ImageBrick brick = new ImageBrick { Image = image };
			DrawBrick(brick, rect);
			return brick;
		}

		public SizeF MeasureString(string text)
		{
			return MeasureString(text, Font, int.MaxValue);
		}

		public SizeF MeasureString(string text, int width)
		{
			return MeasureString(text, Font, width);
		}

		public static SizeF MeasureString(string text, Font font, int width, DXStringFormat format, DXGraphicsUnit unit)
		{
			lock (s_measureBitmap)
			{
				using (Graphics graphics = Graphics.FromImage(s_measureBitmap))
				using (StringFormat stringFormat = (format ?? DXStringFormat.CreateGenericDefault()).ToStringFormat())
				{
					graphics.PageUnit = unit == DXGraphicsUnit.Pixel ? GraphicsUnit.Pixel : GraphicsUnit.Document;
					return graphics.MeasureString(text ?? string.Empty, font ?? Control.DefaultFont, width, stringFormat);
				}
			}
		}

		public static SizeF MeasureString(string text, Font font, int width)
		{
			lock (s_measureBitmap)
			{
				using (Graphics graphics = Graphics.FromImage(s_measureBitmap))
				{
					return graphics.MeasureString(text ?? string.Empty, font ?? Control.DefaultFont, width);
				}
			}
		}

		internal void Clear()
		{
			m_bricks.Clear();
		}
	}

	public class CreateAreaEventArgs : EventArgs
	{
		public CreateAreaEventArgs(BrickGraphics graph)
		{
			Graph = graph;
		}

		public BrickGraphics Graph { get; }
	}

	public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

	public class MarginsChangeEventArgs : EventArgs
	{
		public MarginsChangeEventArgs(Margins margins)
		{
			Margins = margins;
		}

		public Margins Margins { get; }
	}

	public delegate void MarginsChangeEventHandler(object sender, MarginsChangeEventArgs e);

	public class PrintDocumentEventArgs : EventArgs
	{
		public PrintDocumentEventArgs(PrintDocument printDocument)
		{
			PrintDocument = printDocument;
		}

		public PrintDocument PrintDocument { get; }
	}

	public delegate void PrintDocumentEventHandler(object sender, PrintDocumentEventArgs e);

	public interface IPrintControl
	{
		PrintingSystem PrintingSystem { get; }
	}

	public interface ICommandHandler
	{
		void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl printControl, ref bool handled);

		bool CanHandleCommand(PrintingSystemCommand command, IPrintControl printControl);
	}

	public class RtfExportOptions
	{
		public RtfExportMode ExportMode { get; set; }

		public bool ExportWatermarks { get; set; }

		public string PageRange { get; set; } = string.Empty;
	}

	public class ImageExportOptions
	{
		public ImageExportOptions()
		{
		}

		public ImageExportOptions(System.Drawing.Imaging.ImageFormat format)
		{
			Format = format;
		}

		public System.Drawing.Imaging.ImageFormat Format { get; set; } = System.Drawing.Imaging.ImageFormat.Png;

		public ImageExportMode ExportMode { get; set; }
	}

	public class ExportOptions
	{
		public ImageExportOptions Image { get; } = new ImageExportOptions();

		public RtfExportOptions Rtf { get; } = new RtfExportOptions();
	}

	public class PageArea
	{
		public List<object> Content { get; } = new List<object>();

		public BrickAlignment LineAlignment { get; set; }

		public Font Font { get; set; }
	}

	public class PageHeaderFooter
	{
		public PageArea Header { get; } = new PageArea();

		public PageArea Footer { get; } = new PageArea();

		public bool IncreaseMarginsByContent { get; set; }
	}

	public class PrintedPage
	{
		public List<Brick> Bricks { get; } = new List<Brick>();
	}

	public class PrintingSystem : Component
	{
		private readonly Dictionary<PrintingSystemCommand, CommandVisibility> m_commandVisibility = new Dictionary<PrintingSystemCommand, CommandVisibility>();
		private readonly List<ICommandHandler> m_commandHandlers = new List<ICommandHandler>();
		private readonly List<float> m_pageBreaks = new List<float>();
		private Margins m_margins = new Margins(100, 100, 100, 100);

		public PrintingSystem()
		{
			Graph = new BrickGraphics(this);
			ExportOptions = new ExportOptions();
			PageSettings = new PageSettings();
		}

		public event MarginsChangeEventHandler AfterMarginsChange;

		public event EventHandler PageSettingsChanged;

		public event PrintDocumentEventHandler StartPrint;

		public event EventHandler AfterBuildPages;

		public BrickGraphics Graph { get; }

		public ExportOptions ExportOptions { get; }

		public PageSettings PageSettings { get; }

		public PrintPreviewFormEx PreviewFormEx { get; internal set; }

		public List<PrintedPage> Pages { get; } = new List<PrintedPage>();

		public PageHeaderFooter PageHeaderFooter { get; set; }

		public Margins Margins
		{
			get
			{
				return m_margins;
			}
			set
			{
				m_margins = value ?? new Margins(100, 100, 100, 100);
				AfterMarginsChange?.Invoke(this, new MarginsChangeEventArgs(m_margins));
			}
		}

		public bool Landscape
		{
			get
			{
				return PageSettings.Landscape;
			}
			set
			{
				PageSettings.Landscape = value;
				PageSettingsChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public CommandVisibility GetCommandVisibility(PrintingSystemCommand command)
		{
			CommandVisibility visibility;
			return m_commandVisibility.TryGetValue(command, out visibility) ? visibility : CommandVisibility.All;
		}

		public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility)
		{
			m_commandVisibility[command] = visibility;
		}

		public void AddCommandHandler(ICommandHandler handler)
		{
			if (!m_commandHandlers.Contains(handler))
			{
				m_commandHandlers.Add(handler);
			}
		}

		public void RemoveCommandHandler(ICommandHandler handler)
		{
			m_commandHandlers.Remove(handler);
		}

		public bool ExecCommand(PrintingSystemCommand command, object[] args)
		{
			bool handled = false;
			foreach (ICommandHandler handler in m_commandHandlers.ToList())
			{
				if (handler.CanHandleCommand(command, null))
				{
					handler.HandleCommand(command, args, null, ref handled);
					if (handled)
					{
						break;
					}
				}
			}
			return handled;
		}

		public void InsertPageBreak(float position)
		{
			float bottom = 0;
			foreach (Brick brick in Graph.Bricks)
			{
				bottom = Math.Max(bottom, brick.Rect.Bottom);
			}
			m_pageBreaks.Add(bottom + position);
		}

		public void ClearContent()
		{
			m_pageBreaks.Clear();
			Pages.Clear();
			Graph.Clear();
		}

		internal void BuildPages()
		{
			Pages.Clear();
			float pageHeight = Graph.ClientPageSize.Height;
			PrintedPage page = new PrintedPage();
			Pages.Add(page);
			float offset = 0;
			foreach (Brick brick in Graph.Bricks.OrderBy(b => b.Rect.Y))
			{
				bool pageBreak = m_pageBreaks.Any(b => b > offset && brick.Rect.Y >= b);
				if ((pageBreak || (brick.Rect.Bottom - offset > pageHeight && pageHeight > 0)) && page.Bricks.Count > 0)
				{
					offset = brick.Rect.Y;
					page = new PrintedPage();
					Pages.Add(page);
				}
				Brick placed = brick.Clone();
				placed.Rect = new RectangleF(brick.Rect.X, brick.Rect.Y - offset, brick.Rect.Width, brick.Rect.Height);
				page.Bricks.Add(placed);
			}
			AfterBuildPages?.Invoke(this, EventArgs.Empty);
		}

		internal void DrawPage(Graphics graphics, int pageIndex, RectangleF bounds)
		{
			if (pageIndex < 0 || pageIndex >= Pages.Count)
			{
				return;
			}
			foreach (Brick brick in Pages[pageIndex].Bricks)
			{
				PageInfoBrick pageInfo = brick as PageInfoBrick;
				if (pageInfo != null)
				{
					pageInfo.Text = pageInfo.GetText(pageIndex + 1, Pages.Count);
				}
				RectangleF rect = brick.Rect;
				rect.Offset(bounds.Location);
				brick.Draw(graphics, rect);
			}
		}

		public void Print(string printerName)
		{
			using (PrintDocument document = CreatePrintDocument())
			{
				if (!string.IsNullOrEmpty(printerName))
				{
					document.PrinterSettings.PrinterName = printerName;
				}
				StartPrint?.Invoke(this, new PrintDocumentEventArgs(document));
				document.Print();
			}
		}

		public PrintDocument CreatePrintDocument()
		{
			PrintDocument document = new PrintDocument();
			document.DefaultPageSettings.Landscape = PageSettings.Landscape;
			document.DefaultPageSettings.Margins = Margins;
			int pageIndex = 0;
			document.BeginPrint += delegate { pageIndex = Math.Max(0, document.PrinterSettings.FromPage - 1); };
			document.PrintPage += delegate(object sender, PrintPageEventArgs e)
			{
				e.Graphics.PageUnit = GraphicsUnit.Display;
				DrawPage(e.Graphics, pageIndex, e.MarginBounds);
				pageIndex++;
				int lastPage = document.PrinterSettings.PrintRange == PrintRange.SomePages && document.PrinterSettings.ToPage > 0 ? document.PrinterSettings.ToPage : Pages.Count;
				e.HasMorePages = pageIndex < Math.Min(lastPage, Pages.Count);
			};
			return document;
		}

		public void ExportToRtf(string filePath, RtfExportOptions options)
		{
			StringBuilder rtf = new StringBuilder();
			rtf.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs20 ");
			for (int i = 0; i < Pages.Count; i++)
			{
				if (i > 0)
				{
					rtf.Append("\\page ");
				}
				float lastY = float.MinValue;
				foreach (Brick brick in Pages[i].Bricks.OrderBy(b => b.Rect.Y).ThenBy(b => b.Rect.X))
				{
					TextBrick textBrick = brick as TextBrick;
					if (textBrick == null)
					{
						continue;
					}
					string text = brick is PageInfoBrick pageInfo ? pageInfo.GetText(i + 1, Pages.Count) : textBrick.Text;
					if (string.IsNullOrEmpty(text))
					{
						continue;
					}
					rtf.Append(brick.Rect.Y > lastY + 0.5f && lastY != float.MinValue ? "\\par " : (lastY == float.MinValue ? string.Empty : "\\tab "));
					lastY = brick.Rect.Y;
					foreach (char c in text)
					{
						if (c == '\\' || c == '{' || c == '}')
						{
							rtf.Append('\\').Append(c);
						}
						else if (c > 127)
						{
							rtf.Append("\\u").Append((int)c).Append('?');
						}
						else if (c == '\n')
						{
							rtf.Append("\\line ");
						}
						else if (c != '\r')
						{
							rtf.Append(c);
						}
					}
				}
			}
			rtf.Append('}');
			File.WriteAllText(filePath, rtf.ToString(), Encoding.ASCII);
		}
	}

	public class LinkBase : Component
	{
		private PrintingSystem m_printingSystem;

		public LinkBase()
		{
		}

		public LinkBase(PrintingSystem printingSystem)
		{
			m_printingSystem = printingSystem;
		}

		public event CreateAreaEventHandler CreateDetailArea;

		public event CreateAreaEventHandler CreateDetailHeaderArea;

		public event CreateAreaEventHandler CreateDetailFooterArea;

		public event CreateAreaEventHandler CreateMarginalHeaderArea;

		public event CreateAreaEventHandler CreateMarginalFooterArea;

		public event CreateAreaEventHandler CreateReportHeaderArea;

		public event EventHandler BeforeCreateAreas;

		public event EventHandler AfterCreateAreas;

		public PrintingSystem PrintingSystem
		{
			get { return m_printingSystem; }
			set { m_printingSystem = value; }
		}

		public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

		public bool Landscape { get; set; }

		public PaperKind PaperKind { get; set; } = PaperKind.A4;

		public object PageHeaderFooter { get; set; } = new PageHeaderFooter();

		public void CreateDocument()
		{
			if (m_printingSystem == null)
			{
				m_printingSystem = new PrintingSystem();
			}
			CreateDocument(m_printingSystem);
		}

		public virtual void CreateDocument(PrintingSystem printingSystem)
		{
			m_printingSystem = printingSystem;
			printingSystem.ClearContent();
			printingSystem.Margins = Margins;
			printingSystem.PageSettings.Landscape = Landscape;
			printingSystem.PageHeaderFooter = PageHeaderFooter as PageHeaderFooter;
			CreateAreas(printingSystem.Graph);
			printingSystem.BuildPages();
		}

		internal void CreateAreas(BrickGraphics graph)
		{
			OnBeforeCreateAreas();
			CreateArea(CreateMarginalHeaderArea, graph);
			CreateArea(CreateReportHeaderArea, graph);
			CreateArea(CreateDetailHeaderArea, graph);
			CreateArea(CreateDetailArea, graph);
			CreateArea(CreateDetailFooterArea, graph);
			CreateArea(CreateMarginalFooterArea, graph);
			CreateInnerAreas(graph);
			AfterCreateAreas?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void CreateInnerAreas(BrickGraphics graph)
		{
		}

		protected virtual void OnBeforeCreateAreas()
		{
			BeforeCreateAreas?.Invoke(this, EventArgs.Empty);
		}

		private void CreateArea(CreateAreaEventHandler handler, BrickGraphics graph)
		{
			handler?.Invoke(this, new CreateAreaEventArgs(graph));
		}

		public void Print(string printerName)
		{
			if (m_printingSystem == null)
			{
				CreateDocument();
			}
			m_printingSystem.Print(printerName);
		}

		public void ShowPreviewDialog()
		{
			if (m_printingSystem == null)
			{
				CreateDocument();
			}
			using (PrintPreviewFormEx form = new PrintPreviewFormEx(m_printingSystem))
			{
				m_printingSystem.PreviewFormEx = form;
				form.ShowDialog();
				m_printingSystem.PreviewFormEx = null;
			}
		}

		public void SavePageHeaderFooterToXml(string filePath)
		{
			PageHeaderFooter headerFooter = PageHeaderFooter as PageHeaderFooter;
			if (headerFooter == null)
			{
				return;
			}
			XElement root = new XElement("PageHeaderFooter", SaveArea("Header", headerFooter.Header), SaveArea("Footer", headerFooter.Footer));
			root.Save(filePath);
		}

		public void RestorePageHeaderFooterFromXml(string filePath)
		{
			PageHeaderFooter headerFooter = PageHeaderFooter as PageHeaderFooter;
			if (headerFooter == null)
			{
				return;
			}
			XElement root = XElement.Load(filePath);
			RestoreArea(root.Element("Header"), headerFooter.Header);
			RestoreArea(root.Element("Footer"), headerFooter.Footer);
		}

		private static XElement SaveArea(string name, PageArea area)
		{
			return new XElement(name, new XAttribute("LineAlignment", area.LineAlignment), area.Content.Select(c => new XElement("Content", c?.ToString() ?? string.Empty)));
		}

		private static void RestoreArea(XElement element, PageArea area)
		{
			if (element == null)
			{
				return;
			}
			area.Content.Clear();
			area.Content.AddRange(element.Elements("Content").Select(e => (object)e.Value));
			BrickAlignment alignment;
			if (Enum.TryParse((string)element.Attribute("LineAlignment"), out alignment))
			{
				area.LineAlignment = alignment;
			}
		}
	}

	public class Link : LinkBase
	{
		public Link()
		{
		}

		public Link(PrintingSystem printingSystem)
			: base(printingSystem)
		{
		}
	}

	public class LinkCollection : CollectionBase
	{
		public LinkBase this[int index] => (LinkBase)List[index];

		public int Add(LinkBase link)
		{
			return List.Add(link);
		}

		public void AddRange(LinkBase[] links)
		{
			foreach (LinkBase link in links)
			{
				Add(link);
			}
		}

		public void Remove(LinkBase link)
		{
			List.Remove(link);
		}
	}
}

namespace DevExpress.XtraPrintingLinks
{
	using DevExpress.XtraPrinting;

	public class CompositeLink : LinkBase
	{
		public CompositeLink()
		{
		}

		public CompositeLink(PrintingSystem printingSystem)
			: base(printingSystem)
		{
		}

		public LinkCollection Links { get; } = new LinkCollection();

		protected override void CreateInnerAreas(BrickGraphics graph)
		{
			foreach (LinkBase link in Links)
			{
				link.PrintingSystem = PrintingSystem;
				link.CreateAreas(graph);
			}
		}
	}
}

namespace DevExpress.XtraPrinting.Localization
{
	public class PreviewLocalizer
	{
		private static PreviewLocalizer s_active = new PreviewLocalizer();

		public static PreviewLocalizer Active
		{
			get { return s_active; }
			set { s_active = value ?? new PreviewLocalizer(); }
		}

		public static string GetString(PreviewStringId id)
		{
			return Active.GetLocalizedString(id);
		}

		public virtual string GetLocalizedString(PreviewStringId id)
		{
			switch (id)
			{
			case PreviewStringId.PreviewForm_Caption:
				return "Preview";
			case PreviewStringId.Msg_PageMarginsWarning:
				return "One or more margins are set outside the printable area of the page.";
			case PreviewStringId.Msg_FileDoesNotExist:
				return "The file does not exist.";
			default:
				return string.Empty;
			}
		}
	}

	public enum PreviewStringId
	{
		None,
		PreviewForm_Caption,
		Msg_PageMarginsWarning,
		Msg_FileDoesNotExist
	}
}

namespace DevExpress.XtraPrinting.Preview
{
	using DevExpress.XtraPrinting;

	public class PrintPreviewBarItem : BarButtonItem
	{
		public PrintPreviewBarItem()
		{
		}

		public PrintPreviewBarItem(PrintingSystemCommand command)
		{
			Command = command;
		}

		public PrintingSystemCommand Command { get; set; }
	}

	public class PrintBarManager : BarManager
	{
		public Bar PreviewBar { get; set; }

		public void ForceInitialize()
		{
			RefreshBars();
		}
	}

	public class PrintPreviewFormEx : Form
	{
		private readonly PrintPreviewControl m_previewControl;
		private readonly BarDockControl m_topDock;

		public PrintPreviewFormEx(PrintingSystem printingSystem)
		{
			PrintingSystem = printingSystem;
			Text = DevExpress.XtraPrinting.Localization.PreviewLocalizer.GetString(DevExpress.XtraPrinting.Localization.PreviewStringId.PreviewForm_Caption);
			Size = new Size(900, 700);
			m_previewControl = new PrintPreviewControl { Dock = DockStyle.Fill, Document = printingSystem.CreatePrintDocument() };
			m_topDock = new BarDockControl { Dock = DockStyle.Top };
			Controls.Add(m_previewControl);
			Controls.Add(m_topDock);
			PrintBarManager = new PrintBarManager();
			PrintBarManager.DockControls.Add(m_topDock);
			Bar bar = new Bar(PrintBarManager, "Preview") { DockStyle = BarDockStyle.Top };
			PrintBarManager.PreviewBar = bar;
			PrintPreviewBarItem printItem = new PrintPreviewBarItem(PrintingSystemCommand.Print) { Caption = "Print" };
			printItem.ItemClick += delegate
			{
				if (!printingSystem.ExecCommand(PrintingSystemCommand.Print, new object[0]))
				{
					using (PrintDialog dialog = new PrintDialog { UseEXDialog = true })
					{
						if (dialog.ShowDialog(this) == DialogResult.OK)
						{
							printingSystem.Print(dialog.PrinterSettings.PrinterName);
						}
					}
				}
			};
			PrintBarManager.Items.Add(printItem);
			bar.AddItem(printItem);
			PrintPreviewBarItem marginsItem = new PrintPreviewBarItem(PrintingSystemCommand.CustomMargins) { Caption = "Margins" };
			PrintBarManager.Items.Add(marginsItem);
			bar.AddItem(marginsItem);
			PrintBarManager.Form = this;
		}

		public PrintingSystem PrintingSystem { get; }

		public PrintBarManager PrintBarManager { get; }
	}
}
