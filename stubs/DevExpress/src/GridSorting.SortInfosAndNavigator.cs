// Stand-in for DevExpress.XtraGrid: sort infos, group settings, row indexes and navigator of a grid whose rows stand flat in a DataGridView
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
	public class GridControlNavigator : Control
	{
	}

	public partial class GridControl
	{
		public const int AutoFilterRowHandle = -2147483646;

		public const int NewItemRowHandle = -2147483647;

		private GridControlNavigator m_embeddedNavigator;

		public GridControlNavigator EmbeddedNavigator => m_embeddedNavigator ?? (m_embeddedNavigator = new GridControlNavigator());
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; }

		public ColumnSortOrder SortOrder { get; }
	}

	public partial class GridColumnSortInfoCollection : List<GridColumnSortInfo>
	{
		private readonly ColumnView m_view;

		internal GridColumnSortInfoCollection(ColumnView view)
		{
			m_view = view;
		}

		public new void AddRange(IEnumerable<GridColumnSortInfo> sortInfos)
		{
			foreach (GridColumnSortInfo sortInfo in sortInfos)
			{
				sortInfo.Column.SortOrder = sortInfo.SortOrder;
				sortInfo.Column.SortIndex = Count;
				Add(sortInfo);
			}
			m_view.RefreshData();
		}
	}

	public partial class GridColumn
	{
		public ShowButtonModeEnum ShowButtonMode { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowButtonModeEnum
	{
		Default,
		ShowAlways,
		ShowForFocusedRow,
		ShowOnlyInEditor
	}

	public partial class ColumnViewOptionsBehavior
	{
		public bool AutoExpandAllGroups { get; set; }

		public DefaultBoolean AllowPixelScrolling { get; set; }

		public bool SmartVertScrollBar { get; set; } = true;
	}

	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

	public class CustomColumnSortEventArgs : EventArgs
	{
		public CustomColumnSortEventArgs(GridColumn column, int listSourceRowIndex1, int listSourceRowIndex2, object value1, object value2, ColumnSortOrder sortOrder)
		{
			Column = column;
			ListSourceRowIndex1 = listSourceRowIndex1;
			ListSourceRowIndex2 = listSourceRowIndex2;
			Value1 = value1;
			Value2 = value2;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; }

		public int ListSourceRowIndex1 { get; }

		public int ListSourceRowIndex2 { get; }

		public object Value1 { get; }

		public object Value2 { get; }

		public ColumnSortOrder SortOrder { get; }

		public bool Handled { get; set; }

		public int Result { get; set; }
	}

	public abstract partial class ColumnView
	{
		private GridColumnSortInfoCollection m_sortInfo;

		public event CustomColumnSortEventHandler CustomColumnSort;

		public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
		{
			IList source = GetSourceList();
			if (source == null || listSourceRowIndex < 0 || listSourceRowIndex >= source.Count)
			{
				return null;
			}
			return GetCellValue(source[listSourceRowIndex], Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName });
		}

		public GridColumnSortInfoCollection SortInfo => m_sortInfo ?? (m_sortInfo = new GridColumnSortInfoCollection(this));

		public int DataRowCount => m_rows.Count;

		public int GetVisibleIndex(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < m_rows.Count ? rowHandle : -1;
		}

		private void SortRows()
		{
			List<GridColumn> sorted = new List<GridColumn>();
			foreach (GridColumn column in Columns)
			{
				if (column.SortOrder != ColumnSortOrder.None || column.GroupIndex >= 0)
				{
					sorted.Add(column);
				}
			}
			if (sorted.Count == 0)
			{
				return;
			}
			sorted.Sort((a, b) => (a.SortIndex < 0 ? int.MaxValue : a.SortIndex).CompareTo(b.SortIndex < 0 ? int.MaxValue : b.SortIndex));
			sorted = sorted.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).Concat(sorted.Where(c => c.GroupIndex < 0)).ToList();
			List<object> rows = new List<object>(m_rows);
			List<int> order = new List<int>();
			for (int i = 0; i < rows.Count; i++)
			{
				order.Add(i);
			}
			IList source = GetSourceList();
			order.Sort(delegate(int x, int y)
			{
				foreach (GridColumn column in sorted)
				{
					object value1 = GetCellValue(rows[x], column);
					object value2 = GetCellValue(rows[y], column);
					int result;
					CustomColumnSortEventArgs args = new CustomColumnSortEventArgs(column, source == null ? x : source.IndexOf(rows[x]), source == null ? y : source.IndexOf(rows[y]), value1, value2, column.SortOrder);
					if (CustomColumnSort != null && column.SortMode == ColumnSortMode.Custom)
					{
						CustomColumnSort(this, args);
					}
					result = args.Handled ? args.Result : Comparer.Default.Compare(value1, value2);
					if (result != 0)
					{
						return column.SortOrder == ColumnSortOrder.Descending ? -result : result;
					}
				}
				return x.CompareTo(y);
			});
			m_rows.Clear();
			foreach (int index in order)
			{
				m_rows.Add(rows[index]);
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridOptionsView
	{
		public bool ShowGroupExpandCollapseButtons { get; set; } = true;

		public ShowButtonModeEnum ShowButtonMode { get; set; }
	}

	public partial class GridView
	{
		public int GroupCount { get; set; }

		public string GroupFormat { get; set; }

		public int DetailHeight { get; set; }

		public event EventHandler DoubleClick;

		public int TopRowIndex
		{
			get
			{
				return GridControl == null ? 0 : Math.Max(GridControl.FirstDisplayedScrollingRowIndex, 0);
			}
			set
			{
				if (GridControl != null && value >= 0 && value < GridControl.Rows.Count)
				{
					GridControl.FirstDisplayedScrollingRowIndex = value;
				}
			}
		}

		public void ExpandAllGroups()
		{
		}

		private void OnGridDoubleClick(object sender, EventArgs e)
		{
			DoubleClick?.Invoke(this, e);
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class CheckEditImageOptions
	{
		public Image ImageChecked { get; set; }

		public Image ImageUnchecked { get; set; }

		public Image ImageGrayed { get; set; }
	}

	public partial class RepositoryItemCheckEdit
	{
		private CheckEditImageOptions m_imageOptions;

		public CheckEditImageOptions ImageOptions => m_imageOptions ?? (m_imageOptions = new CheckEditImageOptions());

		public object DisplayValueChecked { get; set; }

		public object DisplayValueUnchecked { get; set; }
	}
}
