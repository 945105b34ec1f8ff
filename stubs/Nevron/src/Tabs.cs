// Stand-in for Nevron UI tab strip, popup, navigation pane and renderer, built on Windows Forms tab control, drop-down and panels
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
	public class NTab : TabPage
	{
		public NTab()
		{
		}

		public NTab(string text, string tooltipText, int imageIndex)
			: base(text)
		{
			ToolTipText = tooltipText;
			ImageIndex = imageIndex;
		}
	}

	public class NTabEventArgs : EventArgs
	{
		public NTabEventArgs(NTab tab)
		{
			Tab = tab;
		}

		public NTab Tab { get; }

		public bool Cancel { get; set; }
	}

	public delegate void NTabEventHandler(object sender, NTabEventArgs e);

	public class NTabCollection : IEnumerable
	{
		private readonly NTabStrip m_owner;

		private NTab m_capture;

		internal NTabCollection(NTabStrip owner)
		{
			m_owner = owner;
		}

		public int Count => m_owner.TabPages.Count;

		public NTab this[int index]
		{
			get
			{
				return (NTab)m_owner.TabPages[index];
			}
			set
			{
				m_owner.TabPages[index] = value;
			}
		}

		public NTab HoveredTab => TabFromPoint(m_owner.PointToClient(Control.MousePosition));

		public int Add(NTab tab)
		{
			m_owner.TabPages.Add(tab);
			return m_owner.TabPages.IndexOf(tab);
		}

		public void AddRange(NTab[] tabs)
		{
			m_owner.TabPages.AddRange(tabs);
		}

		public void Insert(int index, NTab tab)
		{
			m_owner.TabPages.Insert(index, tab);
		}

		public void Remove(NTab tab)
		{
			m_owner.TabPages.Remove(tab);
		}

		public int IndexOf(NTab tab)
		{
			return m_owner.TabPages.IndexOf(tab);
		}

		public void SetCapture(NTab tab)
		{
			m_capture = tab;
		}

		public NTab GetCapture()
		{
			return m_capture;
		}

		public void ClearCapture()
		{
			m_capture = null;
		}

		public void DisposeChildren()
		{
			NTab[] array = m_owner.TabPages.OfType<NTab>().ToArray();
			m_owner.TabPages.Clear();
			foreach (NTab nTab in array)
			{
				nTab.Dispose();
			}
		}

		public void Resume(bool update)
		{
			if (update)
			{
				m_owner.Invalidate();
			}
		}

		public NTab TabFromPoint(Point pt)
		{
			for (int i = 0; i < m_owner.TabPages.Count; i++)
			{
				if (m_owner.GetTabRect(i).Contains(pt))
				{
					return m_owner.TabPages[i] as NTab;
				}
			}
			return null;
		}

		public int TabIndexFromParam(object param)
		{
			if (param is NTab tab)
			{
				return IndexOf(tab);
			}
			if (param is int num && num >= 0 && num < Count)
			{
				return num;
			}
			if (param is string text)
			{
				for (int i = 0; i < Count; i++)
				{
					if (this[i].Text == text)
					{
						return i;
					}
				}
			}
			return -1;
		}

		public IEnumerator GetEnumerator()
		{
			return m_owner.TabPages.GetEnumerator();
		}
	}

	public partial class NTabStrip : TabControl
	{
		public NTabStrip()
		{
			Tabs = new NTabCollection(this);
		}

		public NTabCollection Tabs { get; }

		public NPalette Palette { get; } = new NPalette();

		public bool ShowCloseButton { get; set; }

		public bool HasClose
		{
			get
			{
				return ShowCloseButton;
			}
			set
			{
				ShowCloseButton = value;
			}
		}

		public bool HasArrows { get; set; } = true;

		public int TabSpace { get; set; }

		public void UpdateTabs()
		{
			PerformLayout();
			Invalidate();
		}

		public event NTabEventHandler ButtonCloseClicked;

		public void CloseTab(NTab tab)
		{
			OnButtonCloseClicked(new NTabEventArgs(tab));
		}

		protected virtual void OnButtonCloseClicked(NTabEventArgs e)
		{
			ButtonCloseClicked?.Invoke(this, e);
			if (!e.Cancel && e.Tab != null)
			{
				TabPages.Remove(e.Tab);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (ShowCloseButton && e.Button == MouseButtons.Middle && Tabs.TabFromPoint(e.Location) is NTab tab)
			{
				CloseTab(tab);
			}
		}
	}

	public enum PopupSizeStyle
	{
		Fixed,
		ToContent
	}

	public class NPopup : Component
	{
		private readonly ToolStripDropDown m_dropDown = new ToolStripDropDown();

		public NSize Size { get; set; }

		public PopupSizeStyle SizeStyle { get; set; }

		public NPadding Padding { get; set; }

		public Control HostedControl { get; set; }

		public Control PlacementTarget { get; set; }

		public bool TopMost { get; set; }

		public bool Visible => m_dropDown.Visible;

		public void Display()
		{
			if (HostedControl == null)
			{
				return;
			}
			m_dropDown.Items.Clear();
			ToolStripControlHost toolStripControlHost = new ToolStripControlHost(HostedControl)
			{
				Margin = new Padding(Padding.Left, Padding.Top, Padding.Right, Padding.Bottom),
				AutoSize = SizeStyle == PopupSizeStyle.ToContent
			};
			if (SizeStyle == PopupSizeStyle.Fixed)
			{
				toolStripControlHost.Size = new System.Drawing.Size(Size.Width, Size.Height);
			}
			m_dropDown.Items.Add(toolStripControlHost);
			if (PlacementTarget != null)
			{
				m_dropDown.Show(PlacementTarget, new Point(0, PlacementTarget.Height));
			}
			else
			{
				m_dropDown.Show(Control.MousePosition);
			}
		}

		public void Close()
		{
			m_dropDown.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_dropDown.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public class NNavigationPaneBand : Panel
	{
		public string Caption
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
			}
		}

		public Image Image { get; set; }
	}

	public class NNavigationPaneCaptionItemStyle
	{
		public Nevron.UI.TextRenderMode TextRenderMode { get; set; }
	}

	public class NNavigationPaneCaptionItem
	{
		public NNavigationPaneCaptionItemStyle Style { get; } = new NNavigationPaneCaptionItemStyle();

		public string Text { get; set; }
	}

	public class NNavigationPane : Panel
	{
		private readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel
		{
			Dock = DockStyle.Bottom,
			AutoSize = true
		};

		private NNavigationPaneBand m_selectedBand;

		public NNavigationPane()
		{
			Controls.Add(m_buttons);
		}

		public NNavigationPaneBand[] Bands => Controls.OfType<NNavigationPaneBand>().ToArray();

		public NPalette Palette { get; } = new NPalette();

		public NNavigationPaneBand SelectedBand
		{
			get
			{
				return m_selectedBand;
			}
			set
			{
				if (m_selectedBand != value)
				{
					m_selectedBand = value;
					foreach (NNavigationPaneBand band in Bands)
					{
						band.Visible = band == value;
					}
					OnStateChanged();
					SelectedBandChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler StateChanged;

		public event EventHandler SelectedBandChanged;

		public int ButtonsPreferredHeight { get; set; }

		public bool DisplayOptionsCommand { get; set; } = true;

		public NNavigationPaneCaptionItem CaptionItem { get; } = new NNavigationPaneCaptionItem();

		public int SelectedIndex
		{
			get
			{
				return Array.IndexOf(Bands, SelectedBand);
			}
			set
			{
				SelectedBand = Bands[value];
			}
		}

		protected virtual Rectangle GetButtonContainerBounds()
		{
			return m_buttons.Bounds;
		}

		protected virtual void OnStateChanged()
		{
			StateChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is NNavigationPaneBand band)
			{
				band.Dock = DockStyle.Fill;
				Button button = new Button
				{
					Text = band.Text,
					AutoSize = true,
					Tag = band
				};
				button.Click += delegate
				{
					SelectedBand = band;
				};
				m_buttons.Controls.Add(button);
				m_buttons.Visible = GetButtonContainerBounds() != Rectangle.Empty || Bands.Length > 1;
				if (m_selectedBand == null)
				{
					SelectedBand = band;
				}
				else
				{
					band.Visible = false;
				}
			}
		}
	}

	public class NUIRenderer
	{
		public static void DrawCheckBox(Graphics g, NPalette palette, Rectangle bounds, ButtonState state, bool hot)
		{
			ControlPaint.DrawCheckBox(g, bounds, state | ButtonState.Flat);
		}
	}
}

namespace Nevron.Filters
{
	public interface INFilter
	{
		bool Filter(object value);
	}
}

namespace Nevron.Drawing
{
	public enum NGradientStyle
	{
		Horizontal,
		Vertical
	}
}

namespace Nevron.UI.WinForm.Docking
{
	public enum DockingStyle
	{
		None,
		Top,
		Bottom,
		Left,
		Right,
		Fill
	}
}

namespace Nevron.UI
{
	public enum TextRenderMode
	{
		Default
	}
}
