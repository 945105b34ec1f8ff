// Stand-in for DevExpress XtraEditors: a colour pick editor whose popup form offers the recent colours with a colour dialog, the web and the system colours
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ColorPickEdit : PopupBaseEdit
	{
		public override string EditorTypeName => "ColorPickEdit";

		public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText
		{
			add { Properties.CustomDisplayText += value; }
			remove { Properties.CustomDisplayText -= value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemColorPickEdit Properties => (RepositoryItemColorPickEdit)base.Properties;

		public Color Color
		{
			get { return EditValue is Color color ? color : Color.Empty; }
			set { EditValue = value; }
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemColorPickEdit();
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			Properties.RaiseColorChanged(this);
		}

		public override void ShowPopup()
		{
			base.ShowPopup();
			if (!IsPopupOpen)
			{
				return;
			}
			if (PopupForm == null)
			{
				PopupForm = CreatePopupForm();
			}
			PopupForm.Location = PointToScreen(new Point(0, Height));
			PopupForm.Show(FindForm());
			OnPopupShown();
		}

		public override void ClosePopup()
		{
			PopupForm?.Hide();
			base.ClosePopup();
		}

		protected override DevExpress.XtraEditors.Popup.PopupBaseForm CreatePopupForm()
		{
			return new DevExpress.XtraEditors.Popup.PopupColorPickEditForm(this);
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemColorPickEdit : RepositoryItemPopupBase
	{
		public event EventHandler ColorChanged;

		public override string EditorTypeName => "ColorPickEdit";

		public RecentColorCollection RecentColors { get; } = new RecentColorCollection();

		public override BaseEdit CreateEditor()
		{
			return new ColorPickEdit();
		}

		internal void RaiseColorChanged(object edit)
		{
			ColorChanged?.Invoke(edit, EventArgs.Empty);
		}
	}

	public class RecentColorCollection : IEnumerable<Color>
	{
		private readonly List<Color> m_colors = new List<Color>();

		public int Count => m_colors.Count;

		public Color this[int index] => m_colors[index];

		public void Clear()
		{
			m_colors.Clear();
		}

		public void InsertColor(Color color)
		{
			m_colors.Remove(color);
			m_colors.Insert(0, color);
		}

		internal int[] ToColorDialogColors()
		{
			int[] result = new int[m_colors.Count];
			for (int i = 0; i < m_colors.Count; i++)
			{
				result[i] = m_colors[i].R | (m_colors[i].G << 8) | (m_colors[i].B << 16);
			}
			return result;
		}

		public IEnumerator<Color> GetEnumerator()
		{
			return m_colors.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
