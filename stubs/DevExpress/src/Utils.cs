// Stand-in for DevExpress.Utils: shared enums, appearance holders, tool tips and image lists of the WinForms suite
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum DefaultBoolean
	{
		True,
		False,
		Default
	}

	public enum HorzAlignment
	{
		Default,
		Near,
		Center,
		Far
	}

	public enum VertAlignment
	{
		Default,
		Top,
		Center,
		Bottom
	}

	public enum WordWrap
	{
		Default,
		Wrap,
		NoWrap
	}

	public enum Trimming
	{
		Default,
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath
	}

	public enum FormatType
	{
		None,
		Numeric,
		DateTime,
		Custom
	}

	public enum EditorShowMode
	{
		Default,
		MouseDown,
		MouseUp,
		Click,
		MouseDownFocused,
		DoubleClick
	}

	public enum ToolTipType
	{
		Default,
		Standard,
		SuperTip,
		Flyout
	}

	public enum ToolTipIconType
	{
		None,
		Application,
		Asterisk,
		Error,
		Exclamation,
		Hand,
		Information,
		Question,
		Warning
	}

	public class FormatInfo
	{
		public FormatType FormatType { get; set; }

		public string FormatString { get; set; } = string.Empty;

		public IFormatProvider Format { get; set; }

		public string GetDisplayText(object value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			if (!string.IsNullOrEmpty(FormatString) && value is IFormattable formattable)
			{
				return formattable.ToString(FormatString, Format);
			}
			return value.ToString();
		}
	}

	public partial class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }

		public VertAlignment VAlignment { get; set; }

		public WordWrap WordWrap { get; set; }

		public Trimming Trimming { get; set; }

		public ContentAlignment ToContentAlignment()
		{
			int row = VAlignment == VertAlignment.Top ? 0 : (VAlignment == VertAlignment.Bottom ? 2 : 1);
			int col = HAlignment == HorzAlignment.Center ? 1 : (HAlignment == HorzAlignment.Far ? 2 : 0);
			return (ContentAlignment)(1 << (row * 4 + col));
		}
	}

	public partial class AppearanceOptions
	{
		public bool UseBackColor { get; set; }

		public bool UseForeColor { get; set; }

		public bool UseFont { get; set; }

		public bool UseTextOptions { get; set; }

		public bool UseBorderColor { get; set; }

		public bool UseImage { get; set; }

		public bool UseImageAlign { get; set; }
	}

	public class SerializableAppearanceObject : AppearanceObject
	{
	}

	public partial class AppearanceObject
	{
		private Font m_font;

		public AppearanceObject()
		{
			Options = new AppearanceOptions();
			TextOptions = new TextOptions();
		}

		public event EventHandler Changed;

		public Color BackColor { get; set; }

		public Color BackColor2 { get; set; }

		public Color ForeColor { get; set; }

		public Color BorderColor { get; set; }

		public Font Font
		{
			get { return m_font ?? Control.DefaultFont; }
			set { m_font = value; Options.UseFont = value != null; OnChanged(); }
		}

		public Image Image { get; set; }

		public ContentAlignment ImageAlign { get; set; }

		public AppearanceOptions Options { get; }

		public TextOptions TextOptions { get; }

		public HorzAlignment HAlignment
		{
			get { return TextOptions.HAlignment; }
			set { TextOptions.HAlignment = value; }
		}

		public Color GetForeColor()
		{
			return ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor;
		}

		public void FillRectangle(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds)
		{
			cache.FillRectangle(BackColor.IsEmpty ? SystemColors.Window : BackColor, bounds);
		}

		public void DrawBackground(Graphics graphics, DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds, bool useZeroOffset)
		{
			FillRectangle(cache ?? new DevExpress.Utils.Drawing.GraphicsCache(graphics), bounds);
		}

		public void Assign(AppearanceObject source)
		{
			if (source == null)
			{
				return;
			}
			BackColor = source.BackColor;
			BackColor2 = source.BackColor2;
			ForeColor = source.ForeColor;
			BorderColor = source.BorderColor;
			m_font = source.m_font;
			Image = source.Image;
			ImageAlign = source.ImageAlign;
			OnChanged();
		}

		public void Reset()
		{
			BackColor = Color.Empty;
			ForeColor = Color.Empty;
			BorderColor = Color.Empty;
			m_font = null;
			Image = null;
			OnChanged();
		}

		protected void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class AppearanceObjectEx : AppearanceObject
	{
	}

	public class PaddingInfo
	{
		public PaddingInfo()
		{
		}

		public PaddingInfo(int all)
			: this(all, all, all, all)
		{
		}

		public PaddingInfo(int left, int right, int top, int bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public PaddingInfo(int left, int right, int top, int bottom, float dpi)
			: this(left, right, top, bottom)
		{
			Dpi = dpi;
		}

		public float Dpi { get; set; } = 96F;

		public int Left { get; set; }

		public int Right { get; set; }

		public int Top { get; set; }

		public int Bottom { get; set; }

		public int All
		{
			get { return (Left == Right && Left == Top && Left == Bottom) ? Left : -1; }
			set { Left = Right = Top = Bottom = value; }
		}
	}

	[System.ComponentModel.TypeConverter(typeof(ImageCollectionStreamerConverter))]
	public class ImageCollectionStreamer
	{
		public ImageCollectionStreamer(ImageList.ImageCollection images)
		{
			Images = images;
		}

		public ImageList.ImageCollection Images { get; }
	}

	public class Images : IEnumerable<Image>
	{
		private readonly ImageList.ImageCollection m_images;

		public Images(ImageList.ImageCollection images)
		{
			m_images = images;
		}

		public int Count => m_images.Count;

		public StringCollection Keys => m_images.Keys;

		public Image this[int index] => m_images[index];

		public Image this[string key] => m_images[key];

		public int Add(Image image)
		{
			m_images.Add(image);
			return m_images.Count - 1;
		}

		public int Add(Image image, string key)
		{
			m_images.Add(key, image);
			return m_images.Count - 1;
		}

		public void AddRange(Image[] images)
		{
			m_images.AddRange(images);
		}

		public void SetKeyName(int index, string name)
		{
			m_images.SetKeyName(index, name);
		}

		public int IndexOf(string key)
		{
			return m_images.IndexOfKey(key);
		}

		public bool Contains(string key)
		{
			return m_images.ContainsKey(key);
		}

		public void RemoveAt(int index)
		{
			m_images.RemoveAt(index);
		}

		public void RemoveByName(string key)
		{
			m_images.RemoveByKey(key);
		}

		public void Clear()
		{
			m_images.Clear();
		}

		public IEnumerator<Image> GetEnumerator()
		{
			foreach (Image image in m_images)
			{
				yield return image;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class ImageCollection : Component
	{
		private readonly ImageList m_imageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

		public ImageCollection()
		{
		}

		public ImageCollection(bool isDpiAware)
		{
		}

		public ImageCollection(IContainer container)
		{
			container?.Add(this);
		}

		private Images m_images;

		public Images Images => m_images ?? (m_images = new Images(m_imageList.Images));

		public void Clear()
		{
			m_imageList.Images.Clear();
		}

		public Size ImageSize
		{
			get { return m_imageList.ImageSize; }
			set { m_imageList.ImageSize = value; }
		}

		public ImageList ImageList => m_imageList;

		public ImageCollectionStreamer ImageStream
		{
			get
			{
				return new ImageCollectionStreamer(m_imageList.Images);
			}
			set
			{
				if (value != null && value.Images != m_imageList.Images)
				{
					m_imageList.Images.Clear();
					foreach (Image image in value.Images)
					{
						m_imageList.Images.Add(image);
					}
				}
			}
		}

		public Color TransparentColor
		{
			get { return m_imageList.TransparentColor; }
			set { m_imageList.TransparentColor = value; }
		}

		public void AddImage(Image image)
		{
			m_imageList.Images.Add(image);
		}

		public void AddImage(Image image, string key)
		{
			m_imageList.Images.Add(key, image);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_imageList.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public class ToolTipControllerShowEventArgs : EventArgs
	{
		public ToolTipControllerShowEventArgs()
		{
		}

		public string ToolTip { get; set; }

		public string Title { get; set; }

		public object SelectedObject { get; set; }

		public Control SelectedControl { get; set; }

		public ToolTipType ToolTipType { get; set; }

		public ToolTipIconType IconType { get; set; }

		public bool Show { get; set; } = true;

		public bool AllowHtmlText { get; set; }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point point)
		{
			SelectedControl = control;
			ControlMousePosition = point;
		}

		public Control SelectedControl { get; }

		public Point ControlMousePosition { get; }

		public object Info { get; set; }
	}

	public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	public class ToolTipControlInfo
	{
		public ToolTipControlInfo(object obj, string text)
		{
			Object = obj;
			Text = text;
		}

		public object Object { get; }

		public string Text { get; }
	}

	public partial class ToolTipController : Component
	{
		private readonly ToolTip m_toolTip = new ToolTip();

		public ToolTipController()
		{
		}

		public ToolTipController(IContainer container)
		{
			container?.Add(this);
		}

		public event ToolTipControllerBeforeShowEventHandler BeforeShow;

		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

		private object m_activeObject;

		internal void Attach(Control control)
		{
			control.MouseMove -= OnAttachedControlMouseMove;
			control.MouseMove += OnAttachedControlMouseMove;
		}

		internal void Detach(Control control)
		{
			control.MouseMove -= OnAttachedControlMouseMove;
		}

		private void OnAttachedControlMouseMove(object sender, MouseEventArgs e)
		{
			Control control = (Control)sender;
			ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
			GetActiveObjectInfo?.Invoke(this, args);
			ToolTipControlInfo info = args.Info as ToolTipControlInfo;
			if (info == null)
			{
				if (m_activeObject != null)
				{
					m_activeObject = null;
					m_toolTip.Hide(control);
				}
				return;
			}
			if (!Equals(info.Object, m_activeObject))
			{
				m_activeObject = info.Object;
				m_toolTip.Show(info.Text, control, e.Location.X + 16, e.Location.Y + 16);
			}
		}

		public static ToolTipController DefaultController { get; } = new ToolTipController();

		public bool AllowHtmlText { get; set; }

		public int InitialDelay
		{
			get { return m_toolTip.InitialDelay; }
			set { m_toolTip.InitialDelay = value; }
		}

		public int AutoPopDelay
		{
			get { return m_toolTip.AutoPopDelay; }
			set { m_toolTip.AutoPopDelay = value; }
		}

		public int ReshowDelay
		{
			get { return m_toolTip.ReshowDelay; }
			set { m_toolTip.ReshowDelay = value; }
		}

		public bool Rounded { get; set; }

		public bool ShowBeak { get; set; }

		public ToolTipType ToolTipType { get; set; }

		public ToolTipIconType IconType { get; set; }

		public bool Active
		{
			get { return m_toolTip.Active; }
			set { m_toolTip.Active = value; }
		}

		public void SetToolTip(Control control, string text)
		{
			m_toolTip.SetToolTip(control, text);
		}

		public string GetToolTip(Control control)
		{
			return m_toolTip.GetToolTip(control);
		}

		public void SetTitle(Control control, string title)
		{
			m_toolTip.ToolTipTitle = title;
		}

		public void ShowHint(string text, Control control, Point location)
		{
			ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs { ToolTip = text, SelectedControl = control };
			BeforeShow?.Invoke(this, args);
			if (args.Show && control != null)
			{
				m_toolTip.Show(args.ToolTip, control, control.PointToClient(location));
			}
		}

		public void ShowHint(string text)
		{
			ShowHint(text, Cursor.Position);
		}

		public void ShowHint(string text, Point location)
		{
			ShowHint(text, Form.ActiveForm, location);
		}

		public void ShowHint(ToolTipControllerShowEventArgs args)
		{
			BeforeShow?.Invoke(this, args);
			if (args.Show && args.SelectedControl != null)
			{
				m_toolTip.Show(args.ToolTip, args.SelectedControl);
			}
		}

		public void HideHint()
		{
			foreach (Control control in Application.OpenForms)
			{
				m_toolTip.Hide(control);
			}
		}

		public ToolTipControllerShowEventArgs CreateShowArgs()
		{
			return new ToolTipControllerShowEventArgs();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public partial class SuperToolTip
	{
		public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		public bool FixedTooltipWidth { get; set; } = true;

		public int MaxWidth { get; set; }
	}
}

namespace DevExpress.Utils.Paint
{
	public partial class XPaint
	{
		public virtual void DrawImage(DevExpress.Utils.Drawing.GraphicsCache cache, object images, int index, Rectangle bounds, bool enabled)
		{
			Image image = null;
			if (images is ImageCollection imageCollection)
			{
				images = imageCollection.ImageList;
			}
			if (images is ImageList imageList && index >= 0 && index < imageList.Images.Count)
			{
				image = imageList.Images[index];
			}
			else if (images is IList<Image> list && index >= 0 && index < list.Count)
			{
				image = list[index];
			}
			if (image == null || cache?.Graphics == null)
			{
				return;
			}
			if (enabled)
			{
				cache.Graphics.DrawImage(image, bounds);
			}
			else
			{
				ControlPaint.DrawImageDisabled(cache.Graphics, image, bounds.X, bounds.Y, Color.Transparent);
			}
		}
	}
}

namespace DevExpress.Utils.Menu
{
	public partial class DXMenuItem
	{
		public DXMenuItem()
		{
		}

		public DXMenuItem(string caption)
		{
			Caption = caption;
		}

		public DXMenuItem(string caption, EventHandler click)
			: this(caption)
		{
			if (click != null)
			{
				Click += click;
			}
		}

		public DXMenuItem(string caption, EventHandler click, Image image)
			: this(caption, click)
		{
			Image = image;
		}

		public event EventHandler Click;

		public string Caption { get; set; }

		public object Tag { get; set; }

		public bool Visible { get; set; } = true;

		public bool Enabled { get; set; } = true;

		public bool BeginGroup { get; set; }

		public Image Image { get; set; }

		public Shortcut Shortcut { get; set; }

		public void GenerateClickEvent()
		{
			Click?.Invoke(this, EventArgs.Empty);
		}

		public virtual ToolStripItem CreateToolStripItem()
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image);
			item.Enabled = Enabled;
			item.Tag = this;
			item.Click += delegate { GenerateClickEvent(); };
			return item;
		}
	}

	public class DXMenuCheckItem : DXMenuItem
	{
		public DXMenuCheckItem()
		{
		}

		public DXMenuCheckItem(string caption, bool check)
			: base(caption)
		{
			Checked = check;
		}

		public bool Checked { get; set; }

		public override ToolStripItem CreateToolStripItem()
		{
			ToolStripMenuItem item = (ToolStripMenuItem)base.CreateToolStripItem();
			item.Checked = Checked;
			return item;
		}
	}

	public class DXMenuItemCollection : CollectionBase
	{
		public DXMenuItem this[int index] => (DXMenuItem)List[index];

		public int Add(DXMenuItem item)
		{
			return List.Add(item);
		}

		public void Insert(int index, DXMenuItem item)
		{
			List.Insert(index, item);
		}

		public void Remove(DXMenuItem item)
		{
			List.Remove(item);
		}

		public bool Contains(DXMenuItem item)
		{
			return List.Contains(item);
		}

		public int IndexOf(DXMenuItem item)
		{
			return List.IndexOf(item);
		}
	}

	public class DXSubMenuItem : DXMenuItem
	{
		public DXSubMenuItem()
		{
		}

		public DXSubMenuItem(string caption)
			: base(caption)
		{
		}

		public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

		public override ToolStripItem CreateToolStripItem()
		{
			ToolStripMenuItem item = (ToolStripMenuItem)base.CreateToolStripItem();
			foreach (DXMenuItem child in Items)
			{
				if (child.Visible)
				{
					item.DropDownItems.Add(child.CreateToolStripItem());
				}
			}
			return item;
		}
	}

	public class DXPopupMenu : DXSubMenuItem
	{
		public DXPopupMenu()
		{
		}

		public event EventHandler BeforePopup;

		public event EventHandler CloseUp;

		public void ShowPopup(Control control, Point position)
		{
			BeforePopup?.Invoke(this, EventArgs.Empty);
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Closed += (sender, e) => CloseUp?.Invoke(this, EventArgs.Empty);
			foreach (DXMenuItem child in Items)
			{
				if (child.Visible)
				{
					if (child.BeginGroup && menu.Items.Count > 0)
					{
						menu.Items.Add(new ToolStripSeparator());
					}
					menu.Items.Add(child.CreateToolStripItem());
				}
			}
			menu.Show(control, position);
		}
	}
}

namespace DevExpress.Utils.Drawing
{
	public enum ObjectState
	{
		Normal = 0,
		Hot = 1,
		Pressed = 2,
		Disabled = 4,
		Selected = 8
	}

	public class GraphicsCache : IDisposable
	{
		public GraphicsCache(Graphics graphics)
		{
			Graphics = graphics;
		}

		public GraphicsCache(PaintEventArgs e)
			: this(e.Graphics)
		{
		}

		public Graphics Graphics { get; }

		public DevExpress.Utils.Paint.XPaint Paint { get; } = new DevExpress.Utils.Paint.XPaint();

		public Brush GetSolidBrush(Color color)
		{
			return new SolidBrush(color);
		}

		public Pen GetPen(Color color)
		{
			return new Pen(color);
		}

		public void FillRectangle(Color color, Rectangle rect)
		{
			using (SolidBrush brush = new SolidBrush(color))
			{
				Graphics.FillRectangle(brush, rect);
			}
		}

		public void DrawImage(Image image, Rectangle rect)
		{
			Graphics.DrawImage(image, rect);
		}

		public void DrawString(string text, Font font, Brush brush, Rectangle rect, StringFormat format)
		{
			Graphics.DrawString(text, font, brush, rect, format);
		}

		public void Dispose()
		{
		}
	}

	public class ObjectInfoArgs
	{
		public ObjectInfoArgs()
		{
		}

		public ObjectInfoArgs(GraphicsCache cache)
		{
			Cache = cache;
		}

		public GraphicsCache Cache { get; set; }

		public Graphics Graphics => Cache?.Graphics;

		public Rectangle Bounds { get; set; }

		public ObjectState State { get; set; }
	}
}

namespace DevExpress.Utils.Menu
{
	public class DXButtonGroupItem : DXSubMenuItem
	{
		public DXButtonGroupItem()
		{
		}

		public DXButtonGroupItem(string caption)
			: base(caption)
		{
		}
	}
}



namespace DevExpress.Utils.Text
{
	public static class TextUtils
	{
		public static Size GetStringSize(Graphics graphics, string text, Font font)
		{
			return Size.Ceiling(graphics.MeasureString(text ?? string.Empty, font));
		}
	}
}
