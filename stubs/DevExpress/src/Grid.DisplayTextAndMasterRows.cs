// Stand-in for DevExpress.XtraGrid: the column display text event raised from the cell formatting of its grid, the master row expanded event (the stand-in grid shows no detail rows, so no master row expands, no detail view is open and the grid's views are its main view), the view's focus event from its grid, its data source, editing state and layout, edit form and navigation options, the grid's level tree; the button edit's export mode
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
		private EventHandler m_gotFocus;

		public event CustomMasterRowEventHandler MasterRowExpanded;

		public event EventHandler GotFocus
		{
			add
			{
				m_gotFocus += value;
				if (GridControl != null)
				{
					GridControl.GotFocus -= OnGridGotFocus;
					GridControl.GotFocus += OnGridGotFocus;
				}
			}
			remove { m_gotFocus -= value; }
		}

		public object DataSource => GridControl?.DataSource;

		public int ViewCaptionHeight { get; set; } = -1;

		public int FooterPanelHeight { get; set; } = -1;

		public bool IsEditing => GridControl != null && GridControl.IsCurrentCellInEditMode;

		public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();

		public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();

		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

		public DevExpress.XtraGrid.Views.Base.BaseView GetDetailView(int rowHandle, int relationIndex)
		{
			return null;
		}

		private void OnGridGotFocus(object sender, EventArgs e)
		{
			m_gotFocus?.Invoke(this, e);
		}
	}

	public class GridOptionsLayout
	{
		public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
	}

	public class OptionsColumnLayout
	{
		public bool AddNewColumns { get; set; } = true;

		public bool RemoveOldColumns { get; set; } = true;
	}

	public class GridOptionsEditForm
	{
		public int PopupEditFormWidth { get; set; }
	}

	public class GridOptionsNavigation
	{
		public bool AutoFocusNewRow { get; set; }
	}

	public enum DetailExpandButtonMode
	{
		Default,
		AlwaysEnabled,
		CheckAllDetails
	}

	public partial class GridOptionsDetail
	{
		public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
	}
}

namespace DevExpress.XtraGrid
{
	using DevExpress.XtraGrid.Views.Base;

	public class GridLevelNode
	{
		public BaseView LevelTemplate { get; set; }

		public string RelationName { get; set; }
	}

	public class GridLevelNodeCollection : System.Collections.CollectionBase
	{
		public GridLevelNode this[int index] => (GridLevelNode)List[index];

		public void AddRange(GridLevelNode[] nodes)
		{
			foreach (GridLevelNode node in nodes)
			{
				List.Add(node);
			}
		}
	}

	public class GridLevelTree
	{
		public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
	}

	public partial class GridControl
	{
		public GridLevelTree LevelTree { get; } = new GridLevelTree();

		public BaseView FocusedView => MainView;

		public BaseView[] Views => MainView == null ? new BaseView[0] : new[] { MainView };
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public enum ExportMode
	{
		Default,
		Value,
		DisplayText
	}

	public partial class RepositoryItemButtonEdit
	{
		public ExportMode ExportMode { get; set; }
	}
}
