// Stand-in for DevExpress.XtraGrid: the column display text event raised from the cell formatting of its grid, and the master row expanded event (the stand-in grid shows no detail rows, so no master row expands)
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
		{
			Column = column;
			Value = value;
			DisplayText = displayText;
			ListSourceRowIndex = listSourceRowIndex;
		}

		public GridColumn Column { get; }

		public object Value { get; }

		public string DisplayText { get; set; }

		public int ListSourceRowIndex { get; }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	public abstract partial class ColumnView
	{
		private CustomColumnDisplayTextEventHandler m_customColumnDisplayText;

		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText
		{
			add
			{
				m_customColumnDisplayText += value;
				if (GridControl != null)
				{
					GridControl.CellFormatting -= OnGridCellFormattingDisplayText;
					GridControl.CellFormatting += OnGridCellFormattingDisplayText;
				}
			}
			remove { m_customColumnDisplayText -= value; }
		}

		private void OnGridCellFormattingDisplayText(object sender, DataGridViewCellFormattingEventArgs e)
		{
			GridControl grid = (GridControl)sender;
			if (m_customColumnDisplayText == null || e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column == null)
			{
				return;
			}
			CustomColumnDisplayTextEventArgs args = new CustomColumnDisplayTextEventArgs(column, e.Value, Convert.ToString(e.Value), e.RowIndex);
			m_customColumnDisplayText(this, args);
			e.Value = args.DisplayText;
			e.FormattingApplied = true;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class CustomMasterRowEventArgs : EventArgs
	{
		public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
		{
			RowHandle = rowHandle;
			RelationIndex = relationIndex;
		}

		public int RowHandle { get; }

		public int RelationIndex { get; }
	}

	public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

	public partial class GridView
	{
		public event CustomMasterRowEventHandler MasterRowExpanded;
	}
}
