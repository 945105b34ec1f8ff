// Stand-in for DevExpress.XtraGrid: cell custom draw, default cell alignment, column width and grid menu item events raised from the DataGridView of its grid
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText, object cell)
		{
			Cache = cache;
			Bounds = bounds;
			Appearance = appearance;
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			DisplayText = displayText;
			Cell = cell;
		}

		public GraphicsCache Cache { get; }

		public Graphics Graphics => Cache.Graphics;

		public Rectangle Bounds { get; }

		public AppearanceObject Appearance { get; }

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public object CellValue { get; }

		public string DisplayText { get; set; }

		public object Cell { get; }

		public bool Handled { get; set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public abstract partial class ColumnView
	{
		private RowCellCustomDrawEventHandler m_customDrawCell;

		public event RowCellCustomDrawEventHandler CustomDrawCell
		{
			add
			{
				m_customDrawCell += value;
				if (GridControl != null)
				{
					GridControl.CellPainting -= OnGridCellPaintingCustomDraw;
					GridControl.CellPainting += OnGridCellPaintingCustomDraw;
				}
			}
			remove { m_customDrawCell -= value; }
		}

		private void OnGridCellPaintingCustomDraw(object sender, DataGridViewCellPaintingEventArgs e)
		{
			GridControl grid = (GridControl)sender;
			if (m_customDrawCell == null || e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column == null)
			{
				return;
			}
			AppearanceObject appearance = new AppearanceObject { Font = e.CellStyle.Font ?? grid.Font, ForeColor = e.CellStyle.ForeColor, BackColor = e.CellStyle.BackColor };
			GridCellInfo cell = new GridCellInfo(column, e.RowIndex, e.CellBounds, appearance);
			using (GraphicsCache cache = new GraphicsCache(e.Graphics))
			{
				RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(cache, e.CellBounds, appearance, e.RowIndex, column, e.Value, Convert.ToString(e.FormattedValue), cell);
				m_customDrawCell(this, args);
				if (args.Handled)
				{
					e.Handled = true;
					return;
				}
				e.CellStyle.Font = appearance.Font;
				if (!appearance.ForeColor.IsEmpty)
				{
					e.CellStyle.ForeColor = appearance.ForeColor;
				}
				if (!appearance.BackColor.IsEmpty)
				{
					e.CellStyle.BackColor = appearance.BackColor;
				}
				if (args.DisplayText != Convert.ToString(e.FormattedValue))
				{
					e.PaintBackground(e.CellBounds, true);
					TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
					e.Handled = true;
				}
			}
		}
	}

	public class RowCellAlignmentEventArgs : EventArgs
	{
		public RowCellAlignmentEventArgs(int rowHandle, GridColumn column, HorzAlignment horzAlignment)
		{
			RowHandle = rowHandle;
			Column = column;
			HorzAlignment = horzAlignment;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public HorzAlignment HorzAlignment { get; set; }
	}

	public delegate void RowCellAlignmentEventHandler(object sender, RowCellAlignmentEventArgs e);

	public class ColumnEventArgs : EventArgs
	{
		public ColumnEventArgs(GridColumn column)
		{
			Column = column;
		}

		public GridColumn Column { get; }
	}

	public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridCellInfo
	{
		public GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds, AppearanceObject appearance)
		{
			Column = column;
			RowHandle = rowHandle;
			Bounds = bounds;
			Appearance = appearance;
		}

		public GridColumn Column { get; }

		public int RowHandle { get; }

		public Rectangle Bounds { get; }

		public AppearanceObject Appearance { get; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridMenuItemClickEventArgs : EventArgs
	{
		public GridMenuItemClickEventArgs(GridColumn column, GridMenuType menuType, DXMenuItem item)
		{
			Column = column;
			MenuType = menuType;
			DXMenuItem = item;
		}

		public GridColumn Column { get; }

		public GridMenuType MenuType { get; }

		public DXMenuItem DXMenuItem { get; }

		public bool Handled { get; set; }
	}

	public delegate void GridMenuItemClickEventHandler(object sender, GridMenuItemClickEventArgs e);

	public partial class GridView
	{
		private RowCellAlignmentEventHandler m_rowCellDefaultAlignment;
		private ColumnEventHandler m_columnWidthChanged;

		public event RowCellAlignmentEventHandler RowCellDefaultAlignment
		{
			add
			{
				m_rowCellDefaultAlignment += value;
				HookCellEvents();
			}
			remove { m_rowCellDefaultAlignment -= value; }
		}

		public event ColumnEventHandler ColumnWidthChanged
		{
			add
			{
				m_columnWidthChanged += value;
				HookCellEvents();
			}
			remove { m_columnWidthChanged -= value; }
		}

		public event GridMenuItemClickEventHandler GridMenuItemClick;

		private void HookCellEvents()
		{
			if (GridControl == null)
			{
				return;
			}
			GridControl.CellFormatting -= OnGridCellFormattingAlignment;
			GridControl.CellFormatting += OnGridCellFormattingAlignment;
			GridControl.ColumnWidthChanged -= OnGridColumnWidthChanged;
			GridControl.ColumnWidthChanged += OnGridColumnWidthChanged;
		}

		private void HookGridMenuItemClick(GridViewMenu menu, GridColumn column)
		{
			foreach (DXMenuItem item in menu.Items)
			{
				DXMenuItem menuItem = item;
				menuItem.Click += (sender, e) => GridMenuItemClick?.Invoke(this, new GridMenuItemClickEventArgs(column, menu.MenuType, menuItem));
			}
		}

		private void OnGridCellFormattingAlignment(object sender, DataGridViewCellFormattingEventArgs e)
		{
			GridControl grid = (GridControl)sender;
			if (m_rowCellDefaultAlignment == null || e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column == null)
			{
				return;
			}
			RowCellAlignmentEventArgs args = new RowCellAlignmentEventArgs(e.RowIndex, column, HorzAlignment.Default);
			m_rowCellDefaultAlignment(this, args);
			switch (args.HorzAlignment)
			{
				case HorzAlignment.Near:
					e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					break;
				case HorzAlignment.Center:
					e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					break;
				case HorzAlignment.Far:
					e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					break;
			}
		}

		private void OnGridColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			GridColumn column = e.Column.Tag as GridColumn;
			if (column != null)
			{
				m_columnWidthChanged?.Invoke(this, new ColumnEventArgs(column));
			}
		}
	}
}
