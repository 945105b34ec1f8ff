// Stand-in for DevExpress XtraGrid: the editing cell's custom editor event, the focused row's data source index, the fixed line width and the total summary update option
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		public int FixedLineWidth { get; set; } = 2;
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	using DevExpress.XtraGrid.Views.Grid;

	public abstract partial class ColumnView
	{
		public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;

		public int GetFocusedDataSourceRowIndex()
		{
			return GetDataSourceRowIndex(FocusedRowHandle);
		}

		private void RaiseCustomRowCellEditForEditing(DevExpress.XtraGrid.GridControl grid, int rowIndex, int columnIndex)
		{
			if (CustomRowCellEditForEditing == null || columnIndex < 0 || rowIndex < 0)
			{
				return;
			}
			if (grid.Columns[columnIndex].Tag is GridColumn column)
			{
				CustomRowCellEditForEditing(this, new CustomRowCellEditEventArgs(rowIndex, column, column.ColumnEdit, GetRowCellValue(rowIndex, column)));
			}
		}
	}

	public partial class ColumnViewOptionsBehavior
	{
		public bool AutoUpdateTotalSummary { get; set; }
	}
}
