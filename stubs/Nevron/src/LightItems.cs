// Stand-in for Nevron UI light items: items with text, image and tag held by item controls, and their notifications
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public enum ItemCheckState
	{
		Unchecked,
		Checked,
		Indeterminate,
		Mixed = Indeterminate,
		CheckedNormal = Checked,
		NotChecked = Unchecked
	}

	public enum ItemCheckStyle
	{
		None,
		Standard,
		ThreeState,
		Organized,
		CheckBox = Standard
	}

	public enum ItemSelectionMode
	{
		None,
		One,
		MultiSimple,
		MultiExtended,
		ExtendedSelect = MultiExtended,
		Single = One,
		Multiple = MultiExtended,
		Multi = MultiExtended,
		MultiGroup = 4
	}

	public enum ItemTextProcessMode
	{
		Default,
		EndEllipsis,
		WordWrap,
		None,
		Style,
		Trim = 8,
		Uppercase = 16,
		Markup = 32
	}

	public class NLightUIItemNotifyData
	{
		public const int TextChanged = 1;

		public const int ImageChanged = 2;

		public const int EnabledChanged = 3;

		public const int Selected = 4;

		public const int Expanded = 5;

		public const int CheckStateChanged = 6;

		public NLightUIItemNotifyData(NLightUIItem sender, int notifyCode)
		{
			Sender = sender;
			NotifyCode = notifyCode;
		}

		public NLightUIItem Sender { get; }

		public int NotifyCode { get; }

		public bool Cancel { get; set; }
	}

	public static class UINotifyCode
	{
		public const int SelectedChanged = NLightUIItemNotifyData.Selected;

		public const int CheckStateChanging = NLightUIItemNotifyData.CheckStateChanged;

		public const int LocationChanged = 10;

		public const int VisibleChanged = 11;

		public const int WidthChanged = 12;
	}

	public delegate void NLightUIItemNotifyEventHandler(object sender, NLightUIItemNotifyData data);

	public partial class NLightUIItem
	{
		private string m_text = string.Empty;

		private Image m_image;

		private bool m_enabled = true;

		public virtual string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				if (m_text != value)
				{
					m_text = value ?? string.Empty;
					OnNotify(NLightUIItemNotifyData.TextChanged);
				}
			}
		}

		public Image Image
		{
			get
			{
				return m_image;
			}
			set
			{
				m_image = value;
				OnNotify(NLightUIItemNotifyData.ImageChanged);
			}
		}

		public int ImageIndex { get; set; } = -1;

		public bool Enabled
		{
			get
			{
				return m_enabled;
			}
			set
			{
				if (m_enabled != value)
				{
					m_enabled = value;
					OnNotify(NLightUIItemNotifyData.EnabledChanged);
				}
			}
		}

		public string Name { get; set; }

		public string TooltipText { get; set; }

		public Color ForeColor { get; set; } = Color.Empty;

		public Font Font { get; set; }

		internal virtual Control HostControl => null;

		public NLightUIItem RootParent => GetRootParent();

		internal virtual NLightUIItem GetRootParent()
		{
			return this;
		}

		protected virtual void OnNotify(int notifyCode)
		{
			(HostControl as INLightUIItemHost)?.OnItemNotify(new NLightUIItemNotifyData(this, notifyCode));
		}

		public override string ToString()
		{
			return Text;
		}
	}

	internal interface INLightUIItemHost
	{
		void OnItemNotify(NLightUIItemNotifyData data);
	}

	public class NLightUIItemComparer : IComparer, IComparer<NLightUIItem>
	{
		public NLightUIItemComparer()
			: this(true)
		{
		}

		public NLightUIItemComparer(bool ascending)
		{
			Ascending = ascending;
		}

		public bool Ascending { get; set; }

		public virtual int Compare(object o1, object o2)
		{
			string strA = (o1 as NLightUIItem)?.Text ?? o1?.ToString();
			string strB = (o2 as NLightUIItem)?.Text ?? o2?.ToString();
			int num = string.Compare(strA, strB, StringComparison.CurrentCulture);
			return Ascending ? num : -num;
		}

		int IComparer<NLightUIItem>.Compare(NLightUIItem x, NLightUIItem y)
		{
			return Compare(x, y);
		}
	}

	public class NLightUIItemCollection<T> : Collection<T> where T : class
	{
		public event EventHandler Changed;

		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				Add(item);
			}
		}

		protected virtual void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnChanged();
		}
	}
}
