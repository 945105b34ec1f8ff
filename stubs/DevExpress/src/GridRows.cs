// Stand-in for DevExpress.XtraGrid: grid view row navigation, visibility, cell editor lookup and group row draw events
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
	public class RowObjectCustomDrawEventArgs : EventArgs
	{
		public RowObjectCustomDrawEventArgs(int rowHandle, Graphics graphics, Rectangle bounds, object info)
		{
			RowHandle = rowHandle;
			Graphics = graphics;
			Bounds = bounds;
			Info = info;
		}

		public int RowHandle { get; }

		public Graphics Graphics { get; }

		public Rectangle Bounds { get; }

		public object Info { get; }

		public bool Handled { get; set; }
	}

	public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridGroupRowInfo : GridRowInfo
	{
		public GridColumn Column { get; set; }

		public string GroupText { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum RowVisibleState
	{
		Hidden,
		Visible,
		Partially
	}

	public partial class GridView
	{
		public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;

		public event EventHandler TopRowChanged
		{
			add
			{
				if (GridControl != null)
				{
					GridControl.Scroll += delegate { value(this, EventArgs.Empty); };
				}
			}
			remove
			{
			}
		}

		public event KeyEventHandler KeyUp
		{
			add
			{
				if (GridControl != null)
				{
					GridControl.KeyUp += value;
				}
			}
			remove
			{
				if (GridControl != null)
				{
					GridControl.KeyUp -= value;
				}
			}
		}

		public bool IsFirstRow => FocusedRowHandle <= 0;

		public bool IsLastRow => FocusedRowHandle >= RowCount - 1;

		public void MoveNext()
		{
			if (!IsLastRow)
			{
				FocusedRowHandle = FocusedRowHandle + 1;
			}
		}

		public void MovePrev()
		{
			if (!IsFirstRow)
			{
				FocusedRowHandle = FocusedRowHandle - 1;
			}
		}

		public void UnselectRow(int rowHandle)
		{
			if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count)
			{
				GridControl.Rows[rowHandle].Selected = false;
			}
		}

		public RowVisibleState IsRowVisible(int rowHandle)
		{
			if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Rows.Count)
			{
				return RowVisibleState.Hidden;
			}
			DataGridViewRow row = GridControl.Rows[rowHandle];
			if (!row.Visible || !row.Displayed)
			{
				return RowVisibleState.Hidden;
			}
			Rectangle bounds = GridControl.GetRowDisplayRectangle(rowHandle, false);
			return bounds.Height < row.Height ? RowVisibleState.Partially : RowVisibleState.Visible;
		}

		public int GetDataRowHandleByGroupRowHandle(int groupRowHandle)
		{
			return groupRowHandle < 0 ? -1 - groupRowHandle : groupRowHandle;
		}

		public new void MakeRowVisible(int rowHandle)
		{
			MakeRowVisibleCore(rowHandle, false);
		}

		public void MakeRowVisible(int rowHandle, bool invalidate)
		{
			MakeRowVisibleCore(rowHandle, invalidate);
		}

		protected virtual void MakeRowVisibleCore(int rowHandle, bool invalidate)
		{
			base.MakeRowVisible(rowHandle);
			if (invalidate)
			{
				GridControl?.Invalidate();
			}
		}

		protected internal void RaiseCustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
		{
			CustomDrawGroupRow?.Invoke(this, e);
		}
	}
}
