// Stand-in for DevExpress.XtraGrid: the per-cell editor choice of a grid view, shown through the display text of its cells
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
	public partial class GridControl
	{
		public bool ShowOnlyPredefinedDetails { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

	public class CustomRowCellEditEventArgs : EventArgs
	{
		public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
		{
			RowHandle = rowHandle;
			Column = column;
			RepositoryItem = repositoryItem;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public RepositoryItem RepositoryItem { get; set; }
	}

	public partial class GridView
	{
		public event CustomRowCellEditEventHandler CustomRowCellEdit;

		private void HookCustomRowCellEdit()
		{
			if (GridControl != null)
			{
				GridControl.CellFormatting -= OnGridCellFormattingCustomRowCellEdit;
				GridControl.CellFormatting += OnGridCellFormattingCustomRowCellEdit;
			}
		}

		private void OnGridCellFormattingCustomRowCellEdit(object sender, DataGridViewCellFormattingEventArgs e)
		{
			GridControl grid = (GridControl)sender;
			if (CustomRowCellEdit == null || e.RowIndex < 0 || e.ColumnIndex < 0 || e.Value is Image)
			{
				return;
			}
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column == null)
			{
				return;
			}
			CustomRowCellEditEventArgs args = new CustomRowCellEditEventArgs(e.RowIndex, column, column.ColumnEdit);
			CustomRowCellEdit(this, args);
			if (args.RepositoryItem != null && args.RepositoryItem != column.ColumnEdit)
			{
				e.Value = args.RepositoryItem.GetDisplayText(GetRowCellValue(e.RowIndex, column));
				e.FormattingApplied = true;
			}
		}
	}
}
