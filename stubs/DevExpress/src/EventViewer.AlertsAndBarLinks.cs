// Stand-in for DevExpress.XtraBars, its Alerter, Docking and Docking2010 and Utils: the members the event viewer uses (alert windows shown near the tray, each closed after the control's delay, a click on one raising AlertClick; the highlighted bar link; tool tip items added as text; bar layout restore; document and view properties)
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Alerter
{
	public enum AlertFormDisplaySpeed
	{
		Fast,
		Moderate,
		Slow
	}

	public class AlertForm : Form
	{
		private readonly Timer m_closeTimer = new Timer();

		internal AlertForm(AlertControl control, string caption, string text, Image image)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(300, 100);
			Label label = new Label { Text = text, Dock = DockStyle.Fill, Image = image, ImageAlign = ContentAlignment.MiddleLeft };
			label.Click += delegate { control.RaiseAlertClick(this); };
			Load += delegate { control.RaiseFormLoad(this); };
			Controls.Add(label);
			m_closeTimer.Interval = Math.Max(1, control.AutoFormDelay);
			m_closeTimer.Tick += delegate { Close(); };
		}

		public double OpacityLevel
		{
			get { return Opacity; }
			set { Opacity = value; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			Location = new Point(area.Right - Width, area.Bottom - Height);
			m_closeTimer.Start();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			m_closeTimer.Dispose();
			base.OnFormClosed(e);
		}
	}

	public class AlertFormEventArgs : EventArgs
	{
		public AlertFormEventArgs(AlertForm alertForm)
		{
			AlertForm = alertForm;
		}

		public AlertForm AlertForm { get; }
	}

	public class AlertClickEventArgs : AlertFormEventArgs
	{
		public AlertClickEventArgs(AlertForm alertForm)
			: base(alertForm)
		{
		}
	}

	public delegate void AlertFormEventHandler(object sender, AlertFormEventArgs e);

	public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

	public partial class AlertControl : Component
	{
		public AlertControl(IContainer container)
		{
			container?.Add(this);
		}

		public event AlertFormEventHandler BeforeFormShow;

		public event AlertClickEventHandler AlertClick;

		public List<AlertForm> AlertFormList { get; } = new List<AlertForm>();

		public bool AllowHtmlText { get; set; }

		public AppearanceObject AppearanceText { get; } = new AppearanceObject();

		public int AutoFormDelay { get; set; } = 7000;

		public AlertFormDisplaySpeed FormDisplaySpeed { get; set; }

		public bool ShowPinButton { get; set; }

		public bool ShowToolTips { get; set; }

		public void Show(Form owner, string caption, string text, Image image)
		{
			AlertForm form = new AlertForm(this, caption, text, image);
			form.FormClosed += delegate { AlertFormList.Remove(form); };
			BeforeFormShow?.Invoke(this, new AlertFormEventArgs(form));
			form.Load += delegate { RaiseFormLoad(form); };
			AlertFormList.Add(form);
			form.Show(owner);
		}

		internal void RaiseAlertClick(AlertForm form)
		{
			AlertClick?.Invoke(this, new AlertClickEventArgs(form));
		}
	}
}

namespace DevExpress.XtraBars
{
	public class HighlightedLinkChangedEventArgs : EventArgs
	{
		public HighlightedLinkChangedEventArgs(BarItemLink link, BarItemLink prevLink)
		{
			Link = link;
			PrevLink = prevLink;
		}

		public BarItemLink Link { get; }

		public BarItemLink PrevLink { get; }
	}

	public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

	public partial class BarManager
	{
		private BarItemLink m_highlightedLink;

		public DockManager DockManager { get; set; }

		public ToolTipController ToolTipController { get; set; }

		public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

		public void RestoreFromStream(Stream stream)
		{
			RestoreLayoutFromStream(stream);
		}

		internal void SetHighlightedLink(BarItemLink link)
		{
			BarItemLink prevLink = m_highlightedLink;
			m_highlightedLink = link;
			HighlightedLinkChanged?.Invoke(this, new HighlightedLinkChangedEventArgs(link, prevLink));
		}
	}
}

namespace DevExpress.Utils
{
	public class ToolTipItemCollection : List<BaseToolTipItem>
	{
		public void Add(string text)
		{
			Add(new ToolTipItem { Text = text });
		}
	}
}

namespace DevExpress.XtraBars
{
	public partial class BarManagerCategory
	{
		public BarManagerCategory(string name, Guid guid, bool visible)
			: this(name, guid)
		{
			Visible = visible;
		}
	}

	public partial class BarButtonItem
	{
		public PopupMenu DropDownControl { get; set; }
	}

	public class BarPropertiesBar
	{
		public Size DefaultGlyphSize { get; set; }

		public Size DefaultLargeGlyphSize { get; set; }
	}

	public partial class BarAndDockingController
	{
		public BarPropertiesBar PropertiesBar { get; } = new BarPropertiesBar();
	}
}

namespace DevExpress.XtraBars.Docking
{
	public partial class DockManager
	{
		public DockManager()
		{
		}

		public DockManager(IContainer container)
		{
			container?.Add(this);
		}

		public BarAndDockingController Controller { get; set; }

		public IDXMenuManager MenuManager { get; set; }

		public StringCollection TopZIndexControls { get; } = new StringCollection();
	}
}

namespace DevExpress.XtraBars.Docking2010
{
	public partial class DocumentManager
	{
		public DocumentManager()
		{
		}

		public DocumentManager(IContainer container)
		{
			container?.Add(this);
		}

		public BarAndDockingController BarAndDockingController { get; set; }

		public IDXMenuManager MenuManager { get; set; }

		public List<Views.BaseView> ViewCollection { get; } = new List<Views.BaseView>();

		public Views.BaseDocument GetDocument(Control control)
		{
			return View?.Documents.Concat(View.FloatDocuments).FirstOrDefault(d => d.Control == control);
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views
{
	public partial class PopupMenuShowingEventArgs : CancelEventArgs
	{
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public class DocumentProperties
	{
		public bool AllowClose { get; set; } = true;

		public bool AllowFloat { get; set; } = true;
	}

	public abstract partial class BaseView
	{
		public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
	public class DocumentGroupProperties
	{
		public XtraTab.TabOrientation HeaderOrientation { get; set; }
	}

	public partial class TabbedView
	{
		public TabbedView()
		{
		}

		public TabbedView(IContainer container)
		{
			container?.Add(this);
		}

		public DocumentGroupProperties DocumentGroupProperties { get; } = new DocumentGroupProperties();
	}
}

namespace DevExpress.XtraTab
{
	public enum TabOrientation
	{
		Default,
		Horizontal,
		Vertical
	}
}
