// Stand-in for DevExpress XtraEditors and XtraBars: a check button that stays pressed, a drop-down button opening a popup menu or container below it, a hyperlink label and the popup container it opens
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public class CheckButton : SimpleButton
	{
		private bool m_checked;

		public event EventHandler CheckedChanged;

		public virtual bool Checked
		{
			get { return m_checked; }
			set
			{
				if (m_checked == value)
				{
					return;
				}
				m_checked = value;
				FlatStyle = m_checked ? FlatStyle.Flat : FlatStyle.Standard;
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			Checked = !Checked;
			base.OnClick(e);
		}
	}

	public class ShowDropDownControlEventArgs : EventArgs
	{
		public ShowDropDownControlEventArgs(object dropDownControl)
		{
			DropDownControl = dropDownControl;
		}

		public object DropDownControl { get; set; }
	}

	public delegate void ShowDropDownControlEventHandler(object sender, ShowDropDownControlEventArgs e);

	public class DropDownButton : SimpleButton
	{
		public event ShowDropDownControlEventHandler ShowDropDownControl;

		public object DropDownControl { get; set; }

		public IDXMenuManager MenuManager { get; set; }

		public bool IsOpened { get; private set; }

		public void ShowDropDown()
		{
			ShowDropDownControlEventArgs args = new ShowDropDownControlEventArgs(DropDownControl);
			ShowDropDownControl?.Invoke(this, args);
			Point position = PointToScreen(new Point(0, Height));
			if (args.DropDownControl is PopupMenu menu)
			{
				menu.CloseUp -= OnDropDownClosed;
				menu.CloseUp += OnDropDownClosed;
				IsOpened = true;
				menu.ShowPopup(position);
			}
			else if (args.DropDownControl is PopupControlContainer container)
			{
				container.CloseUp -= OnDropDownClosed;
				container.CloseUp += OnDropDownClosed;
				IsOpened = true;
				container.ShowPopup(position);
			}
		}

		public void HideDropDown()
		{
			if (DropDownControl is PopupControlContainer container)
			{
				container.HidePopup();
			}
			else if (DropDownControl is PopupMenu menu)
			{
				menu.HidePopup();
			}
			IsOpened = false;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (IsOpened)
			{
				HideDropDown();
			}
			else
			{
				ShowDropDown();
			}
		}

		private void OnDropDownClosed(object sender, EventArgs e)
		{
			IsOpened = false;
		}
	}

	public class HyperlinkLabelControl : LabelControl
	{
		public HyperlinkLabelControl()
		{
			ForeColor = SystemColors.HotTrack;
			Cursor = Cursors.Hand;
		}
	}
}

namespace DevExpress.XtraBars
{
	public class PopupControlContainer : Panel
	{
		private ToolStripDropDown m_dropDown;

		public PopupControlContainer()
		{
			Visible = false;
		}

		public PopupControlContainer(IContainer container)
			: this()
		{
			container?.Add(this);
		}

		public event EventHandler CloseUp;

		public BarManager Manager { get; set; }

		public new BorderStyles BorderStyle { get; set; }

		public void ShowPopup(Point position)
		{
			HidePopup();
			Visible = true;
			ToolStripControlHost host = new ToolStripControlHost(this) { AutoSize = false, Size = PreferredSize.IsEmpty ? Size : PreferredSize, Margin = Padding.Empty, Padding = Padding.Empty };
			m_dropDown = new ToolStripDropDown { Padding = Padding.Empty };
			m_dropDown.Items.Add(host);
			m_dropDown.Closed += delegate
			{
				m_dropDown = null;
				CloseUp?.Invoke(this, EventArgs.Empty);
			};
			m_dropDown.Show(position);
		}

		public void HidePopup()
		{
			m_dropDown?.Close();
		}
	}
}
