// Stand-in for Nevron UI controls used by the client utilities: tab control, date picker, popup notification, command bars manager, menu bar and command kinds
using System.Collections.Generic;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
	public enum TabAlign
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3
	}

	public enum TextOrientation
	{
		Default = 0,
		Horizontal = 1,
		Rotate90Clockwise = 2,
		Rotate90CounterClockwise = 3
	}

	public enum TabFitMode
	{
		None = 0,
		Fill = 1,
		Shrink = 2,
		ShrinkAndFill = 3,
		Scroll = 4,
		Multiline = 5,
		Fit = 6,
		ItemWidth = 7,
		ShrinkToFit = 8
	}

	public enum ExceedBoundsLogic
	{
		None = 0,
		Hide = 1,
		Shrink = 2
	}

	public enum FontDisplayStyle
	{
		Default = 0,
		Preview = 1
	}

	public enum PopupAnimation
	{
		None = 0,
		Fade = 1,
		Slide = 2
	}

	public enum PopupAnimationDirection
	{
		TopToBottom = 0,
		BottomToTop = 1,
		LeftToRight = 2,
		RightToLeft = 3
	}

	public class NTabPage : TabPage
	{
	}

	public class NTabPageCollection : System.Collections.Generic.IEnumerable<TabPage>
	{
		private readonly TabControl.TabPageCollection m_pages;

		internal NTabPageCollection(TabControl.TabPageCollection pages)
		{
			m_pages = pages;
		}

		public int Count => m_pages.Count;

		public NTabPage this[int index] => m_pages[index] as NTabPage;

		public void Add(TabPage page)
		{
			m_pages.Add(page);
		}

		public void Insert(int index, TabPage page)
		{
			m_pages.Insert(index, page);
		}

		public bool Contains(TabPage page)
		{
			return m_pages.Contains(page);
		}

		public int IndexOf(TabPage page)
		{
			return m_pages.IndexOf(page);
		}

		public void Remove(TabPage page)
		{
			m_pages.Remove(page);
		}

		public void RemoveAt(int index)
		{
			m_pages.RemoveAt(index);
		}

		public void Clear()
		{
			m_pages.Clear();
		}

		public System.Collections.Generic.IEnumerator<TabPage> GetEnumerator()
		{
			return System.Linq.Enumerable.Cast<TabPage>(m_pages).GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class NTabControl : TabControl
	{
		private TabAlign m_tabAlign;

		public NTabControl()
		{
			TabPages = new NTabPageCollection(base.TabPages);
		}

		public new NTabPageCollection TabPages { get; }

		public bool HasClose { get; set; }

		public bool AllowTabReorder { get; set; }

		public bool CloseTabOnMiddleClick { get; set; }

		public event CancelEventHandler ClosingTab;

		public bool CloseSelectedTab()
		{
			TabPage page = base.SelectedTab;
			if (page == null)
			{
				return false;
			}
			CancelEventArgs e = new CancelEventArgs();
			ClosingTab?.Invoke(this, e);
			if (e.Cancel)
			{
				return false;
			}
			base.TabPages.Remove(page);
			return true;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if ((e.Button == MouseButtons.Middle && CloseTabOnMiddleClick) || (e.Button == MouseButtons.Right && HasClose && ModifierKeys == Keys.Control))
			{
				for (int i = 0; i < base.TabPages.Count; i++)
				{
					if (GetTabRect(i).Contains(e.Location))
					{
						SelectedIndex = i;
						CloseSelectedTab();
						break;
					}
				}
			}
		}

		public NPalette Palette { get; } = new NPalette();

		public bool Selectable { get; set; } = true;

		public TabFitMode TabFitMode { get; set; }

		public new NTabPage SelectedTab
		{
			get
			{
				return base.SelectedTab as NTabPage;
			}
			set
			{
				base.SelectedTab = value;
			}
		}

		public event EventHandler SelectedTabChanged;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			SelectedTabChanged?.Invoke(this, EventArgs.Empty);
		}

		public new Padding Padding { get; set; }

		public TextOrientation TextOrientation { get; set; }

		public bool AutoSize { get; set; }

		public AutoSizeMode AutoSizeMode { get; set; }

		public TabAlign TabAlign
		{
			get
			{
				return m_tabAlign;
			}
			set
			{
				m_tabAlign = value;
				Alignment = value switch
				{
					TabAlign.Bottom => TabAlignment.Bottom,
					TabAlign.Left => TabAlignment.Left,
					TabAlign.Right => TabAlignment.Right,
					_ => TabAlignment.Top,
				};
			}
		}
	}

	public class NDateTimePicker : DateTimePicker
	{
	}

	public class NImageAndTextItem
	{
		public string Text { get; set; } = string.Empty;

		public Image Image { get; set; }

		public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleLeft;

		public NPadding TextMargins { get; set; }
	}

	public class NPopupCaption
	{
		public NImageAndTextItem Content { get; } = new NImageAndTextItem();
	}

	public class NPopupNotify : Component
	{
		private Form m_form;

		private Timer m_timer;

		public NImageAndTextItem Content { get; } = new NImageAndTextItem();

		public NPopupCaption Caption { get; } = new NPopupCaption();

		public NPalette Palette { get; } = new NPalette();

		public Font Font { get; set; } = Control.DefaultFont;

		public PopupAnimation Animation { get; set; }

		public PopupAnimationDirection AnimationDirection { get; set; }

		public int AnimationInterval { get; set; }

		public int AnimationSteps { get; set; }

		public bool AutoHide { get; set; } = true;

		public int VisibleSpan { get; set; } = 3000;

		public bool FullOpacityOnMouseOver { get; set; }

		public int Opacity { get; set; } = 255;

		public Rectangle PreferredBounds { get; set; }

		public bool PreserveLastBounds { get; set; }

		public bool VisibleOnMouseOver { get; set; }

		public event EventHandler Closed;

		public bool IsDisplayed => m_form != null;

		public void Show()
		{
			Close();
			m_form = new Form
			{
				FormBorderStyle = FormBorderStyle.FixedToolWindow,
				ShowInTaskbar = false,
				TopMost = true,
				StartPosition = FormStartPosition.Manual,
				Text = Caption.Content.Text,
				Font = Font,
				Opacity = Math.Max(0, Math.Min(255, Opacity)) / 255.0
			};
			Size size = PreferredBounds.Size.IsEmpty ? new Size(250, 100) : PreferredBounds.Size;
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			m_form.Bounds = new Rectangle(workingArea.Right - size.Width, workingArea.Bottom - size.Height, size.Width, size.Height);
			m_form.Controls.Add(new Label
			{
				Dock = DockStyle.Fill,
				Text = Content.Text,
				TextAlign = Content.TextAlign,
				Padding = new Padding(Content.TextMargins.Left, Content.TextMargins.Top, Content.TextMargins.Right, Content.TextMargins.Bottom)
			});
			m_form.FormClosed += OnFormClosed;
			m_form.Show();
			if (AutoHide && VisibleSpan > 0)
			{
				m_timer = new Timer
				{
					Interval = VisibleSpan
				};
				m_timer.Tick += delegate
				{
					Close();
				};
				m_timer.Start();
			}
		}

		public void Close()
		{
			m_timer?.Dispose();
			m_timer = null;
			m_form?.Close();
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			m_form = null;
			Closed?.Invoke(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}
	}

	public class NToolbarCollection : Collection<NToolbar>
	{
		private readonly NCommandBarsManager m_owner;

		internal NToolbarCollection(NCommandBarsManager owner)
		{
			m_owner = owner;
		}

		public void SetIndex(NToolbar toolbar, int index)
		{
			if (Remove(toolbar))
			{
				Insert(Math.Min(Math.Max(index, 0), Count), toolbar);
			}
		}

		protected override void InsertItem(int index, NToolbar item)
		{
			base.InsertItem(index, item);
			m_owner.Arrange();
		}

		protected override void RemoveItem(int index)
		{
			NToolbar nToolbar = this[index];
			base.RemoveItem(index);
			nToolbar.Parent?.Controls.Remove(nToolbar);
			m_owner.Arrange();
		}
	}

	public partial class NCommandBarsManager : Component, ISupportInitialize
	{
		private Control m_parentControl;

		public NCommandBarsManager()
		{
			Toolbars = new NToolbarCollection(this);
		}

		public NCommandBarsManager(IContainer container)
			: this()
		{
			container?.Add(this);
		}

		public NCommandBarsManager(Control parentControl)
			: this()
		{
			ParentControl = parentControl;
		}

		public NToolbarCollection Toolbars { get; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public NPalette Palette { get; } = new NPalette();

		public bool AllowCustomize { get; set; } = true;

		public bool ContextMenuEnabled { get; set; } = true;

		public List<NCommandContext> Contexts { get; } = new List<NCommandContext>();

		public List<NRange> Ranges { get; } = new List<NRange>();

		public NShortcut Shortcut { get; set; }

		public event KeyEventHandler PreviewKeyDown;

		public Control ParentControl
		{
			get
			{
				return m_parentControl;
			}
			set
			{
				if (m_parentControl != null)
				{
					m_parentControl.KeyDown -= OnParentKeyDown;
				}
				m_parentControl = value;
				if (m_parentControl != null)
				{
					m_parentControl.KeyDown += OnParentKeyDown;
				}
				Arrange();
			}
		}

		private void OnParentKeyDown(object sender, KeyEventArgs e)
		{
			PreviewKeyDown?.Invoke(this, e);
		}

		internal void Arrange()
		{
			if (m_parentControl == null)
			{
				return;
			}
			for (int num = Toolbars.Count - 1; num >= 0; num--)
			{
				NToolbar nToolbar = Toolbars[num];
				nToolbar.Dock = DockStyle.Top;
				nToolbar.ImageList = nToolbar.ImageList ?? ImageList;
				if (nToolbar.Parent != m_parentControl)
				{
					m_parentControl.Controls.Add(nToolbar);
				}
				nToolbar.BringToFront();
			}
		}
	}

	public class NRange
	{
		public bool EditorBrowsable { get; set; }

		public int ID { get; set; }

		public int LowerBound { get; set; }

		public string Name { get; set; }

		public int UpperBound { get; set; }
	}

	public class NMenuBar : NDockingToolbar
	{
		public bool Moveable { get; set; } = true;

		public bool ShowTooltips
		{
			get
			{
				return ShowItemToolTips;
			}
			set
			{
				ShowItemToolTips = value;
			}
		}
	}

	public class NFontComboBoxCommand : NComboBoxCommand
	{
		public NFontComboBoxCommand()
		{
			foreach (FontFamily family in FontFamily.Families)
			{
				HostedControl.Items.Add(new NListBoxItem(family.Name));
			}
		}

		public FontDisplayStyle FontDisplayStyle { get; set; }
	}

	public class NPaletteColorPaneCommand : NControlHostCommand
	{
		private Color m_color = Color.Empty;

		public Color Color
		{
			get
			{
				return m_color;
			}
			set
			{
				if (m_color != value)
				{
					m_color = value;
					ColorChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public int Columns { get; set; } = 8;

		public string ControlText { get; set; }

		public event EventHandler ColorChanged;
	}

	public abstract class NTreeListColumnFilter : INTreeListColumnFilter
	{
		public bool Filter(object value)
		{
			return !(value is NTreeListNodeSubItem item) || FilterCore(item);
		}

		protected abstract bool FilterCore(NTreeListNodeSubItem item);
	}

	public class NTreeListGroupByNode : NTreeListNode
	{
		public bool HitTest(NPoint point)
		{
			TreeNode native = Native;
			if (native.TreeView == null)
			{
				return false;
			}
			return native.Bounds.Contains(point.X, point.Y);
		}
	}
}
