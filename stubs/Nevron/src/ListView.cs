// Stand-in for Nevron UI WinForm list view: a Windows Forms list view with the alternate row colour as a plain value
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public enum SortMode
	{
		None,
		Alphabetical,
		Numerical,
		Date
	}

	public class NHeaderColumnExtendedInfo
	{
		public NHeaderColumnExtendedInfo(ColumnHeader column, ContentAlignment headerAlign, ContentAlignment textAlign, ContentAlignment imageAlign, ImageTextRelation imageTextRelation, Image image, NPadding padding, bool sortable, SortMode sortMode, bool ownerDraw)
		{
			Column = column;
			HeaderAlign = headerAlign;
			TextAlign = textAlign;
			ImageAlign = imageAlign;
			ImageTextRelation = imageTextRelation;
			Image = image;
			Padding = padding;
			Sortable = sortable;
			SortMode = sortMode;
			OwnerDraw = ownerDraw;
		}

		public ColumnHeader Column { get; }

		public ContentAlignment HeaderAlign { get; set; }

		public ContentAlignment TextAlign { get; set; }

		public ContentAlignment ImageAlign { get; set; }

		public ImageTextRelation ImageTextRelation { get; set; }

		public Image Image { get; set; }

		public NPadding Padding { get; set; }

		public bool Sortable { get; set; }

		public SortMode SortMode { get; set; }

		public bool OwnerDraw { get; set; }
	}

	public class NListView : ListView
	{
		public Color AlternateRowColorBackColor { get; set; }

		public List<NHeaderColumnExtendedInfo> ExtendedColumns { get; } = new List<NHeaderColumnExtendedInfo>();

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);
			NHeaderColumnExtendedInfo info = ExtendedColumns.Find(c => c.Column != null && c.Column.Index == e.Column);
			if (info == null || !info.Sortable || info.SortMode == SortMode.None)
			{
				return;
			}
			ListViewItemSorter = new ColumnComparer(e.Column, info.SortMode, Sorting != SortOrder.Ascending);
			Sorting = Sorting != SortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
			Sort();
		}

		private sealed class ColumnComparer : System.Collections.IComparer
		{
			private readonly int m_column;

			private readonly SortMode m_sortMode;

			private readonly bool m_ascending;

			public ColumnComparer(int column, SortMode sortMode, bool ascending)
			{
				m_column = column;
				m_sortMode = sortMode;
				m_ascending = ascending;
			}

			public int Compare(object x, object y)
			{
				string a = GetText(x as ListViewItem);
				string b = GetText(y as ListViewItem);
				int result;
				if (m_sortMode == SortMode.Numerical && double.TryParse(a, out double da) && double.TryParse(b, out double db))
				{
					result = da.CompareTo(db);
				}
				else if (m_sortMode == SortMode.Date && System.DateTime.TryParse(a, out System.DateTime ta) && System.DateTime.TryParse(b, out System.DateTime tb))
				{
					result = ta.CompareTo(tb);
				}
				else
				{
					result = string.Compare(a, b, System.StringComparison.CurrentCulture);
				}
				return m_ascending ? result : -result;
			}

			private string GetText(ListViewItem item)
			{
				return item == null || m_column >= item.SubItems.Count ? string.Empty : item.SubItems[m_column].Text;
			}
		}
	}
}

namespace Nevron.UI
{
	public enum ImageTextRelation
	{
		ImageBeforeText,
		TextBeforeImage,
		ImageAboveText,
		TextAboveImage,
		Overlay
	}
}
