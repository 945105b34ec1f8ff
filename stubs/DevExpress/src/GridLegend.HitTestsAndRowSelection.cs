// Stand-in for DevExpress.XtraGrid: column moves by absolute index, row bounds and hit tests, row selection state and mouse events of a grid view raised from the DataGridView of its grid
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public partial class GridControl
	{
		public const int InvalidRowHandle = int.MinValue;
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public partial class GridColumnCollection
	{
		internal void Move(GridColumn column, int index)
		{
			if (!m_columns.Remove(column))
			{
				return;
			}
			m_columns.Insert(Math.Max(0, Math.Min(index, m_columns.Count)), column);
			m_view?.RefreshData();
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public enum GridHitTest
	{
		None,
		Row,
		RowCell,
		Column,
		ColumnPanel,
		ColumnButton,
		ColumnEdge,
		RowBottomLine,
		EmptyRow
	}

	public partial class GridHitInfo
	{
		public GridHitTest HitTest
		{
			get
			{
				if (InRowCell)
				{
					return GridHitTest.RowCell;
				}
				if (InRow)
				{
					return GridHitTest.Row;
				}
				if (InColumnPanel)
				{
					return Column != null ? GridHitTest.Column : GridHitTest.ColumnPanel;
				}
				return GridHitTest.EmptyRow;
			}
		}
	}

	public partial class GridRowInfo
	{
		public Rectangle Bounds { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		public event MouseEventHandler MouseDown
		{
			add
			{
				if (GridControl != null)
				{
					GridControl.MouseDown += GetDXMouseHandler(value);
				}
			}
			remove
			{
				if (GridControl != null)
				{
					GridControl.MouseDown -= GetDXMouseHandler(value);
				}
			}
		}

		public event MouseEventHandler MouseUp
		{
			add
			{
				if (GridControl != null)
				{
					GridControl.MouseUp += GetDXMouseHandler(value);
				}
			}
			remove
			{
				if (GridControl != null)
				{
					GridControl.MouseUp -= GetDXMouseHandler(value);
				}
			}
		}

		public event MouseEventHandler MouseMove
		{
			add
			{
				if (GridControl != null)
				{
					GridControl.MouseMove += GetDXMouseHandler(value);
				}
			}
			remove
			{
				if (GridControl != null)
				{
					GridControl.MouseMove -= GetDXMouseHandler(value);
				}
			}
		}

		public bool IsRowSelected(int rowHandle)
		{
			return GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count && GridControl.Rows[rowHandle].Selected;
		}
	}
}
