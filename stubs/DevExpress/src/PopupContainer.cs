// Stand-in for DevExpress.XtraEditors: a popup container editor that drops down a panel, and a date editor with a calendar drop-down
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Controls
{
	public class CloseUpEventArgs : EventArgs
	{
		public CloseUpEventArgs(object value)
			: this(value, true)
		{
		}

		public CloseUpEventArgs(object value, bool acceptValue)
		{
			Value = value;
			AcceptValue = acceptValue;
		}

		public object Value { get; set; }

		public bool AcceptValue { get; set; }
	}

	public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public class BaseControlViewInfo : IDisposable
	{
		public BaseControlViewInfo(Control owner)
		{
			OwnerControl = owner;
			Bounds = owner == null ? Rectangle.Empty : owner.ClientRectangle;
			ContentRect = Bounds;
		}

		public Control OwnerControl { get; }

		public Rectangle Bounds { get; set; }

		public Rectangle ContentRect { get; set; }

		public void Dispose()
		{
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
	{
		public override string EditorTypeName => "PopupContainerEdit";

		public PopupContainerControl PopupControl { get; set; }

		public bool PopupSizeable { get; set; } = true;

		public bool CloseOnLostFocus { get; set; } = true;

		public bool CloseOnOuterMouseClick { get; set; } = true;

		public bool ShowPopupCloseButton { get; set; } = true;
	}

	public partial class RepositoryItemDateEdit
	{
		public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
	}
}

namespace DevExpress.XtraEditors
{
	public class PopupContainerControl : Panel, ISupportInitialize
	{
		public PopupContainerEdit OwnerEdit { get; internal set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class PopupContainerEdit : PopupBaseEdit
	{
		private ToolStripDropDown m_dropDown;
		private Control m_popupParent;

		public event CloseUpEventHandler CloseUp;

		public event CustomDisplayTextEventHandler CustomDisplayText
		{
			add { Properties.CustomDisplayText += value; }
			remove { Properties.CustomDisplayText -= value; }
		}

		public override string EditorTypeName => "PopupContainerEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemPopupContainerEdit();
		}

		public BaseControlViewInfo GetViewInfo()
		{
			return new BaseControlViewInfo(this);
		}

		public override void ShowPopup()
		{
			PopupContainerControl popupControl = Properties.PopupControl;
			if (popupControl == null || IsPopupOpen)
			{
				return;
			}
			base.ShowPopup();
			if (!IsPopupOpen)
			{
				return;
			}
			popupControl.OwnerEdit = this;
			m_popupParent = popupControl.Parent;
			m_dropDown = new ToolStripDropDown { AutoClose = Properties.CloseOnLostFocus || Properties.CloseOnOuterMouseClick, Padding = System.Windows.Forms.Padding.Empty };
			m_dropDown.Items.Add(new ToolStripControlHost(popupControl) { Margin = System.Windows.Forms.Padding.Empty, Padding = System.Windows.Forms.Padding.Empty, AutoSize = false, Size = popupControl.Size });
			popupControl.Visible = true;
			m_dropDown.Closed += OnDropDownClosed;
			m_dropDown.Show(this, new Point(0, Height));
			Properties.RaisePopup();
		}

		public override void ClosePopup()
		{
			if (m_dropDown != null && m_dropDown.Visible)
			{
				m_dropDown.Close();
				return;
			}
			ClosePopupCore();
		}

		protected override void OnClickButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs buttonInfo)
		{
			base.OnClickButton(buttonInfo);
			if (IsPopupOpen)
			{
				ClosePopup();
			}
			else
			{
				ShowPopup();
			}
		}

		private void OnDropDownClosed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			ClosePopupCore();
		}

		private void ClosePopupCore()
		{
			if (!IsPopupOpen)
			{
				return;
			}
			ToolStripDropDown dropDown = m_dropDown;
			m_dropDown = null;
			PopupContainerControl popupControl = Properties.PopupControl;
			if (dropDown != null)
			{
				dropDown.Closed -= OnDropDownClosed;
				dropDown.Items.Clear();
				dropDown.Dispose();
			}
			if (popupControl != null)
			{
				popupControl.Visible = false;
				m_popupParent?.Controls.Add(popupControl);
			}
			CloseUpEventArgs args = new CloseUpEventArgs(EditValue);
			CloseUp?.Invoke(this, args);
			if (args.AcceptValue)
			{
				EditValue = args.Value;
			}
			base.ClosePopup();
			Properties.RaiseClosed();
		}
	}

	public class DateEdit : PopupBaseEdit
	{
		private ToolStripDropDown m_dropDown;

		public event CloseUpEventHandler CloseUp;

		public override string EditorTypeName => "DateEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemDateEdit();
		}

		public DateTime DateTime
		{
			get
			{
				object value = EditValue;
				if (value is DateTime dateTime)
				{
					return dateTime;
				}
				DateTime parsed;
				if (value is string text && DateTime.TryParse(text, out parsed))
				{
					return parsed;
				}
				return DateTime.MinValue;
			}
			set
			{
				EditValue = value;
			}
		}

		public override void ShowPopup()
		{
			if (IsPopupOpen)
			{
				return;
			}
			base.ShowPopup();
			if (!IsPopupOpen)
			{
				return;
			}
			MonthCalendar calendar = new MonthCalendar { MaxSelectionCount = 1 };
			if (Properties.MinValue > calendar.MinDate)
			{
				calendar.MinDate = Properties.MinValue;
			}
			if (Properties.MaxValue < calendar.MaxDate)
			{
				calendar.MaxDate = Properties.MaxValue;
			}
			if (EditValue is DateTime current && current >= calendar.MinDate && current <= calendar.MaxDate)
			{
				calendar.SetDate(current);
			}
			calendar.DateSelected += delegate(object sender, DateRangeEventArgs e)
			{
				CloseWithValue(e.Start.Date);
			};
			m_dropDown = new ToolStripDropDown { Padding = System.Windows.Forms.Padding.Empty };
			m_dropDown.Items.Add(new ToolStripControlHost(calendar) { Margin = System.Windows.Forms.Padding.Empty, Padding = System.Windows.Forms.Padding.Empty });
			m_dropDown.Closed += delegate { CloseWithValue(null); };
			m_dropDown.Show(this, new Point(0, Height));
			Properties.RaisePopup();
		}

		public override void ClosePopup()
		{
			if (m_dropDown != null && m_dropDown.Visible)
			{
				m_dropDown.Close();
				return;
			}
			CloseWithValue(null);
		}

		protected override void OnClickButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs buttonInfo)
		{
			base.OnClickButton(buttonInfo);
			if (IsPopupOpen)
			{
				ClosePopup();
			}
			else
			{
				ShowPopup();
			}
		}

		protected override void OnEditValueSet(object value)
		{
			if (value is DateTime dateTime)
			{
				TextBox.Text = dateTime.ToShortDateString();
				return;
			}
			base.OnEditValueSet(value);
		}

		private void CloseWithValue(object selected)
		{
			if (!IsPopupOpen)
			{
				return;
			}
			ToolStripDropDown dropDown = m_dropDown;
			m_dropDown = null;
			CloseUpEventArgs args = new CloseUpEventArgs(selected ?? EditValue, selected != null);
			CloseUp?.Invoke(this, args);
			if (args.AcceptValue)
			{
				EditValue = args.Value;
			}
			base.ClosePopup();
			Properties.RaiseClosed();
			if (dropDown != null && dropDown.Visible)
			{
				dropDown.Close();
			}
			dropDown?.Dispose();
		}
	}
}
