// Stand-in for DevExpress.XtraGrid: grid view cell events (per-cell editor, cell style, row click) raised from the DataGridView of its grid
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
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

		public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem, object cellValue)
			: this(rowHandle, column, repositoryItem)
		{
			CellValue = cellValue;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public RepositoryItem RepositoryItem { get; set; }

		public object CellValue { get; }
	}

	public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

	public class RowClickEventArgs : MouseEventArgs
	{
		public RowClickEventArgs(MouseEventArgs e, int rowHandle)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; }

		public bool Handled { get; set; }
	}

	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

	public class RowCellStyleEventArgs : EventArgs
	{
		public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Column = column;
			Appearance = appearance;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public AppearanceObject Appearance { get; }
	}

	public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

	public class RowAllowEventArgs : EventArgs
	{
		public RowAllowEventArgs(int rowHandle, bool allow)
		{
			RowHandle = rowHandle;
			Allow = allow;
		}

		public int RowHandle { get; }

		public bool Allow { get; set; }
	}

	public partial class GridView
	{
		public event CustomRowCellEditEventHandler CustomRowCellEdit;

		public event RowClickEventHandler RowClick;

		public event RowCellStyleEventHandler RowCellStyle;

		public event RowAllowEventHandler GroupRowCollapsing;

		internal bool RaiseGroupRowCollapsing(int rowHandle)
		{
			RowAllowEventArgs args = new RowAllowEventArgs(rowHandle, true);
			GroupRowCollapsing?.Invoke(this, args);
			return args.Allow;
		}

		private void HookCustomRowCellEdit()
		{
			if (GridControl != null)
			{
				GridControl.CellFormatting -= OnGridCellFormattingCustomRowCellEdit;
				GridControl.CellFormatting += OnGridCellFormattingCustomRowCellEdit;
				GridControl.CellFormatting -= OnGridCellFormattingRowCellStyle;
				GridControl.CellFormatting += OnGridCellFormattingRowCellStyle;
				GridControl.CellMouseClick -= OnGridCellMouseClick;
				GridControl.CellMouseClick += OnGridCellMouseClick;
				GridControl.DoubleClick -= OnGridDoubleClick;
				GridControl.DoubleClick += OnGridDoubleClick;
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

		private void OnGridCellFormattingRowCellStyle(object sender, DataGridViewCellFormattingEventArgs e)
		{
			GridControl grid = (GridControl)sender;
			if (RowCellStyle == null || e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column == null)
			{
				return;
			}
			AppearanceObject appearance = new AppearanceObject { Font = e.CellStyle.Font ?? grid.Font, ForeColor = e.CellStyle.ForeColor, BackColor = e.CellStyle.BackColor };
			RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
			e.CellStyle.Font = appearance.Font;
			if (!appearance.ForeColor.IsEmpty)
			{
				e.CellStyle.ForeColor = appearance.ForeColor;
			}
			if (!appearance.BackColor.IsEmpty)
			{
				e.CellStyle.BackColor = appearance.BackColor;
			}
		}

		private void OnGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			Rectangle cell = ((GridControl)sender).GetCellDisplayRectangle(Math.Max(e.ColumnIndex, 0), e.RowIndex, false);
			MouseEventArgs mouse = new MouseEventArgs(e.Button, e.Clicks, cell.X + e.X, cell.Y + e.Y, e.Delta);
			RowClick?.Invoke(this, new RowClickEventArgs(mouse, e.RowIndex));
		}
	}
}
