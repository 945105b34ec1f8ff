// Stand-in for DevExpress.XtraGrid: a grid control that shows the rows of its data source in a Windows Forms DataGridView
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode
	{
		Default,
		Value,
		DisplayText,
		Custom
	}

	public class ViewRepositoryCollection : CollectionBase
	{
		public BaseView this[int index] => (BaseView)List[index];

		public int Add(BaseView view)
		{
			return List.Contains(view) ? List.IndexOf(view) : List.Add(view);
		}

		public void AddRange(BaseView[] views)
		{
			foreach (BaseView view in views)
			{
				Add(view);
			}
		}
	}

	public partial class GridControl : DataGridView, ISupportInitialize
	{
		private BaseView m_mainView;
		private object m_dataSource;
		private int m_updateCount;

		public GridControl()
		{
			AutoGenerateColumns = false;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			BackgroundColor = SystemColors.Window;
			RepositoryItems = new RepositoryItemCollection();
			ViewCollection = new ViewRepositoryCollection();
			LookAndFeel = new LookAndFeel.UserLookAndFeel(this);
		}

		public RepositoryItemCollection RepositoryItems { get; }

		public ViewRepositoryCollection ViewCollection { get; }

		public LookAndFeel.UserLookAndFeel LookAndFeel { get; }

		public IDXMenuManager MenuManager { get; set; }

		public bool UseEmbeddedNavigator { get; set; }

		public BaseView MainView
		{
			get
			{
				return m_mainView;
			}
			set
			{
				m_mainView = value;
				if (value != null)
				{
					value.GridControl = this;
					ViewCollection.Add(value);
				}
				RefreshView();
			}
		}

		public BaseView DefaultView => m_mainView;

		public new object DataSource
		{
			get
			{
				return m_dataSource;
			}
			set
			{
				m_dataSource = value;
				(m_mainView as ColumnView)?.OnDataSourceChanged();
				RefreshView();
			}
		}

		public new void BeginUpdate()
		{
			m_updateCount++;
		}

		public new void EndUpdate()
		{
			if (--m_updateCount <= 0)
			{
				m_updateCount = 0;
				RefreshView();
			}
		}

		public void BeginInit()
		{
			m_updateCount++;
		}

		public void EndInit()
		{
			EndUpdate();
		}

		public void RefreshDataSource()
		{
			RefreshView();
		}

		internal void RefreshView()
		{
			if (m_updateCount > 0 || IsDisposed)
			{
				return;
			}
			ColumnView view = m_mainView as ColumnView;
			if (view == null)
			{
				base.DataSource = m_dataSource;
				return;
			}
			view.ApplyTo(this);
		}

		internal object BaseDataSource
		{
			get { return base.DataSource; }
			set { base.DataSource = value; }
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public partial class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;

		public bool AllowFocus { get; set; } = true;

		public bool AllowMove { get; set; } = true;

		public bool AllowSize { get; set; } = true;

		public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;

		public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;

		public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;

		public bool AllowShowHide { get; set; } = true;

		public bool AllowMoveToCustomizationForm { get; set; } = true;

		public bool ShowInCustomizationForm { get; set; } = true;

		public bool ReadOnly { get; set; }

		public bool FixedWidth { get; set; }

		public bool ShowCaption { get; set; } = true;
	}

	public class OptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;

		public bool AllowAutoFilter { get; set; } = true;

		public DefaultBoolean ImmediateUpdatePopupDateFilter { get; set; }

		public bool ImmediateUpdateAutoFilter { get; set; } = true;
	}

	public class ColumnFilterInfo
	{
		public ColumnFilterInfo()
		{
		}

		public ColumnFilterInfo(string filterString)
		{
			FilterString = filterString;
		}

		public ColumnFilterInfo(CriteriaOperator criteria)
		{
			FilterCriteria = criteria;
		}

		public CriteriaOperator FilterCriteria { get; set; }

		public string FilterString
		{
			get { return CriteriaOperator.ToString(FilterCriteria); }
			set { FilterCriteria = CriteriaOperator.Parse(value); }
		}

		public static ColumnFilterInfo Empty => new ColumnFilterInfo();
	}

	public partial class GridColumn
	{
		private ColumnFilterInfo m_filterInfo = new ColumnFilterInfo();
		private bool m_visible;
		private int m_visibleIndex = -1;

		public GridColumn()
		{
			OptionsColumn = new OptionsColumn();
			OptionsFilter = new OptionsColumnFilter();
			AppearanceCell = new AppearanceObject();
			AppearanceHeader = new AppearanceObject();
			DisplayFormat = new FormatInfo();
		}

		public ColumnView View { get; internal set; }

		public string Name { get; set; }

		public string FieldName { get; set; } = string.Empty;

		public string Caption { get; set; } = string.Empty;

		public string ToolTip { get; set; }

		public int Width { get; set; } = 75;

		public int MinWidth { get; set; } = 20;

		public int MaxWidth { get; set; }

		public object Tag { get; set; }

		public UnboundColumnType UnboundType { get; set; }

		public ColumnSortMode SortMode { get; set; }

		public ColumnSortOrder SortOrder { get; set; }

		public int SortIndex { get; set; } = -1;

		public int GroupIndex { get; set; } = -1;

		public StringAlignment ImageAlignment { get; set; }

		public Image Image { get; set; }

		public FormatInfo DisplayFormat { get; }

		public RepositoryItem ColumnEdit { get; set; }

		public OptionsColumn OptionsColumn { get; }

		public OptionsColumnFilter OptionsFilter { get; }

		public AppearanceObject AppearanceCell { get; }

		public AppearanceObject AppearanceHeader { get; }

		public int AbsoluteIndex
		{
			get { return View == null ? -1 : View.Columns.IndexOf(this); }
			set { View?.Columns.Move(this, value); }
		}

		public ColumnFilterInfo FilterInfo
		{
			get
			{
				return m_filterInfo;
			}
			set
			{
				m_filterInfo = value ?? new ColumnFilterInfo();
				View?.RefreshData();
			}
		}

		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				if (m_visible == value)
				{
					return;
				}
				m_visible = value;
				m_visibleIndex = value ? (View == null ? 0 : View.Columns.Count(c => c.Visible) - 1) : -1;
				View?.RefreshData();
			}
		}

		public int VisibleIndex
		{
			get
			{
				return m_visible ? m_visibleIndex : -1;
			}
			set
			{
				m_visibleIndex = value;
				m_visible = value >= 0;
				View?.RefreshData();
			}
		}

		public void ClearFilter()
		{
			FilterInfo = new ColumnFilterInfo();
		}

		public virtual void BestFit()
		{
		}

		public void Group()
		{
			GroupIndex = View == null ? 0 : View.Columns.Count(c => c.GroupIndex >= 0 && c != this);
			View?.RefreshData();
		}

		public override string ToString()
		{
			return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
		}
	}

	public partial class GridColumnCollection : IEnumerable<GridColumn>, IEnumerable
	{
		private readonly List<GridColumn> m_columns = new List<GridColumn>();
		private readonly ColumnView m_view;

		public GridColumnCollection(ColumnView view)
		{
			m_view = view;
		}

		public int Count => m_columns.Count;

		public GridColumn this[int index] => m_columns[index];

		public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

		public GridColumn Add()
		{
			GridColumn column = new GridColumn();
			Add(column);
			return column;
		}

		public void Add(GridColumn column)
		{
			column.View = m_view;
			m_columns.Add(column);
			m_view?.RefreshData();
		}

		public GridColumn AddField(string fieldName)
		{
			GridColumn column = new GridColumn { FieldName = fieldName, Caption = fieldName };
			Add(column);
			return column;
		}

		public GridColumn AddVisible(string fieldName)
		{
			GridColumn column = AddField(fieldName);
			column.Visible = true;
			return column;
		}

		public GridColumn AddVisible(string fieldName, string caption)
		{
			GridColumn column = AddVisible(fieldName);
			column.Caption = caption;
			return column;
		}

		public void AddRange(GridColumn[] columns)
		{
			foreach (GridColumn column in columns)
			{
				column.View = m_view;
				m_columns.Add(column);
			}
			m_view?.RefreshData();
		}

		public void Remove(GridColumn column)
		{
			m_columns.Remove(column);
			m_view?.RefreshData();
		}

		public void Clear()
		{
			m_columns.Clear();
			m_view?.RefreshData();
		}

		public int IndexOf(GridColumn column)
		{
			return m_columns.IndexOf(column);
		}

		public GridColumn ColumnByFieldName(string fieldName)
		{
			return m_columns.FirstOrDefault(c => c.FieldName == fieldName);
		}

		public GridColumn ColumnByName(string name)
		{
			return m_columns.FirstOrDefault(c => c.Name == name);
		}

		public IEnumerator<GridColumn> GetEnumerator()
		{
			return m_columns.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowFilterPanelMode
	{
		Default,
		ShowAlways,
		Never
	}

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; }

		public int FocusedRowHandle { get; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class CustomColumnDataEventArgs : EventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetData)
		{
			Column = column;
			ListSourceRowIndex = listSourceRowIndex;
			Value = value;
			IsGetData = isGetData;
		}

		public GridColumn Column { get; }

		public int ListSourceRowIndex { get; }

		public object Value { get; set; }

		public bool IsGetData { get; }

		public bool IsSetData => !IsGetData;

		public object Row { get; internal set; }
	}

	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

	public class RowFilterEventArgs : EventArgs
	{
		public RowFilterEventArgs(int listSourceRow)
		{
			ListSourceRow = listSourceRow;
		}

		public int ListSourceRow { get; }

		public bool Visible { get; set; } = true;

		public bool Handled { get; set; }
	}

	public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public object Value { get; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public abstract partial class BaseView : Component
	{
		public GridControl GridControl { get; set; }

		public string Name { get; set; }

		public string ViewCaption { get; set; }

		public abstract int RowCount { get; }

		public virtual object GetViewInfo()
		{
			return null;
		}

		public virtual void RefreshData()
		{
			GridControl?.RefreshView();
		}

		public void BeginUpdate()
		{
			GridControl?.BeginUpdate();
		}

		public void EndUpdate()
		{
			GridControl?.EndUpdate();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void LayoutChanged()
		{
			RefreshData();
		}
	}

	public partial class ColumnViewOptionsBehavior
	{
		public bool Editable { get; set; } = true;

		public bool ReadOnly { get; set; }

		public DefaultBoolean AllowAddRows { get; set; }

		public DefaultBoolean AllowDeleteRows { get; set; }

		public bool AutoPopulateColumns { get; set; } = true;

		public bool AllowIncrementalSearch { get; set; }

		public DefaultBoolean AllowFixedGroups { get; set; }

		public Utils.EditorShowMode EditorShowMode { get; set; }
	}

	public partial class ColumnViewOptionsSelection
	{
		public bool MultiSelect { get; set; }

		public bool EnableAppearanceFocusedCell { get; set; } = true;

		public bool EnableAppearanceFocusedRow { get; set; } = true;

		public bool UseIndicatorForSelection { get; set; } = true;
	}

	public class ColumnViewOptionsFilter
	{
		public bool AllowFilterEditor { get; set; } = true;

		public bool AllowColumnMRUFilterList { get; set; } = true;

		public bool AllowMRUFilterList { get; set; } = true;

		public bool FilterEditorUseMenuForOperandsAndOperators { get; set; } = true;
	}

	public abstract partial class ColumnView : BaseView
	{
		private readonly List<object> m_rows = new List<object>();
		private readonly Dictionary<object, Dictionary<GridColumn, object>> m_unboundValues = new Dictionary<object, Dictionary<GridColumn, object>>();
		private CriteriaOperator m_activeFilter;
		private int m_focusedRowHandle = -1;

		protected ColumnView()
		{
			Columns = new GridColumnCollection(this);
			OptionsBehavior = new ColumnViewOptionsBehavior();
			OptionsSelection = new ColumnViewOptionsSelection();
			OptionsFilter = new ColumnViewOptionsFilter();
		}

		public event FocusedRowChangedEventHandler FocusedRowChanged;

		public event CustomColumnDataEventHandler CustomUnboundColumnData;

		public event RowFilterEventHandler CustomRowFilter;

		public event CancelEventHandler ShowingEditor;

		public event CellValueChangedEventHandler CellValueChanged;

		public event SelectionChangedEventHandler SelectionChanged;

		public event EventHandler ShownEditor;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridColumnCollection Columns { get; }

		public ColumnViewOptionsBehavior OptionsBehavior { get; }

		public ColumnViewOptionsSelection OptionsSelection { get; }

		public ColumnViewOptionsFilter OptionsFilter { get; }

		public override int RowCount => m_rows.Count;

		public int FocusedRowHandle
		{
			get
			{
				return m_focusedRowHandle;
			}
			set
			{
				SetFocusedRow(value);
			}
		}

		public GridColumn FocusedColumn { get; set; }

		public CriteriaOperator ActiveFilterCriteria
		{
			get
			{
				return m_activeFilter;
			}
			set
			{
				m_activeFilter = value;
				RefreshData();
			}
		}

		public string ActiveFilterString
		{
			get { return CriteriaOperator.ToString(m_activeFilter); }
			set { ActiveFilterCriteria = CriteriaOperator.Parse(value); }
		}

		public override object GetRow(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < m_rows.Count ? m_rows[rowHandle] : null;
		}

		public object GetFocusedRow()
		{
			return GetRow(m_focusedRowHandle);
		}

		public int GetRowHandle(int dataSourceIndex)
		{
			IList source = GetSourceList();
			int rowHandle = source == null || dataSourceIndex < 0 || dataSourceIndex >= source.Count ? -1 : m_rows.IndexOf(source[dataSourceIndex]);
			return rowHandle >= 0 ? rowHandle : DevExpress.XtraGrid.GridControl.InvalidRowHandle;
		}

		public int GetDataSourceRowIndex(int rowHandle)
		{
			IList source = GetSourceList();
			object row = GetRow(rowHandle);
			return source == null || row == null ? -1 : source.IndexOf(row);
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			object row = GetRow(rowHandle);
			return row == null || column == null ? null : GetCellValue(row, column);
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			return GetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName });
		}

		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			object row = GetRow(rowHandle);
			if (row == null || column == null)
			{
				return;
			}
			SetCellValue(row, column, value);
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
			RefreshData();
		}

		public int SelectedRowsCount => GetSelectedRows().Length;

		public int[] GetSelectedRows()
		{
			if (GridControl == null)
			{
				return m_focusedRowHandle >= 0 ? new[] { m_focusedRowHandle } : new int[0];
			}
			return GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
		}

		public void SelectRow(int rowHandle)
		{
			if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count)
			{
				GridControl.Rows[rowHandle].Selected = true;
			}
		}

		public void ClearSelection()
		{
			GridControl?.ClearSelection();
		}

		public void MakeRowVisible(int rowHandle)
		{
			if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count)
			{
				GridControl.FirstDisplayedScrollingRowIndex = rowHandle;
			}
		}

		public void RefreshRowCell(int rowHandle, GridColumn column)
		{
			if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Rows.Count)
			{
				return;
			}
			DataGridViewColumn gridColumn = GridControl.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
			if (gridColumn != null)
			{
				GridControl.Rows[rowHandle].Cells[gridColumn.Index].Value = GetDisplayValue(m_rows[rowHandle], column);
			}
		}

		public void RefreshRow(int rowHandle)
		{
			foreach (GridColumn column in Columns)
			{
				RefreshRowCell(rowHandle, column);
			}
		}

		public void AddNewRow()
		{
			IList source = GetSourceList();
			if (source is IBindingList bindingList && bindingList.AllowNew)
			{
				bindingList.AddNew();
			}
			else if (GridControl?.DataSource is DataTable table)
			{
				table.Rows.Add(table.NewRow());
			}
			RefreshData();
			FocusedRowHandle = m_rows.Count - 1;
		}

		public void DeleteSelectedRows()
		{
			int[] handles = GetSelectedRows();
			List<object> rows = handles.Select(GetRow).Where(r => r != null).ToList();
			IList source = GetSourceList();
			foreach (object row in rows)
			{
				if (row is DataRowView rowView)
				{
					rowView.Row.Delete();
				}
				else if (row is DataRow dataRow)
				{
					dataRow.Delete();
				}
				else
				{
					source?.Remove(row);
				}
			}
			RefreshData();
		}

		public void DeleteRow(int rowHandle)
		{
			FocusedRowHandle = rowHandle;
			DeleteSelectedRows();
		}

		public void ShowEditor()
		{
			if (GridControl != null && GridControl.CurrentCell != null && !GridControl.ReadOnly)
			{
				GridControl.BeginEdit(true);
				ShownEditor?.Invoke(this, EventArgs.Empty);
			}
		}

		public void CloseEditor()
		{
			GridControl?.EndEdit();
		}

		public void PostEditor()
		{
			GridControl?.EndEdit();
		}

		public void UpdateCurrentRow()
		{
			GridControl?.EndEdit();
		}

		public virtual void BestFitColumns()
		{
			GridControl?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
		}

		public void ClearColumnsFilter()
		{
			foreach (GridColumn column in Columns)
			{
				column.FilterInfo = new ColumnFilterInfo();
			}
			ActiveFilterCriteria = null;
		}

		internal void OnDataSourceChanged()
		{
			m_unboundValues.Clear();
			if (OptionsBehavior.AutoPopulateColumns && Columns.Count == 0)
			{
				PopulateColumns();
			}
		}

		public void PopulateColumns()
		{
			PropertyDescriptorCollection properties = GetItemProperties();
			if (properties == null)
			{
				return;
			}
			foreach (PropertyDescriptor property in properties)
			{
				if (Columns.ColumnByFieldName(property.Name) == null)
				{
					Columns.AddVisible(property.Name, property.DisplayName);
				}
			}
		}

		internal void ApplyTo(GridControl grid)
		{
			IList source = GetSourceList();
			m_rows.Clear();
			if (source != null)
			{
				int listSourceRow = -1;
				foreach (object row in source)
				{
					listSourceRow++;
					if (row is DataRowView rowView && rowView.Row.RowState == DataRowState.Deleted)
					{
						continue;
					}
					RowFilterEventArgs filterArgs = new RowFilterEventArgs(listSourceRow);
					CustomRowFilter?.Invoke(this, filterArgs);
					if (filterArgs.Handled ? filterArgs.Visible : Fits(row))
					{
						m_rows.Add(row);
					}
				}
			}
			SortRows();
			grid.BaseDataSource = null;
			grid.Columns.Clear();
			grid.Rows.Clear();
			grid.MultiSelect = OptionsSelection.MultiSelect;
			grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
			List<GridColumn> visible = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
			foreach (GridColumn column in visible)
			{
				DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemPictureEdit || column.UnboundType == UnboundColumnType.Object && column.ColumnEdit is RepositoryItemPictureEdit ? new DataGridViewImageColumn() : column.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
				gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
				gridColumn.Name = column.Name ?? column.FieldName;
				gridColumn.Width = Math.Max(column.MinWidth, column.Width);
				gridColumn.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
				gridColumn.SortMode = column.OptionsColumn.AllowSort != DefaultBoolean.False ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
				gridColumn.Tag = column;
				grid.Columns.Add(gridColumn);
			}
			foreach (object row in m_rows)
			{
				object[] values = visible.Select(c => GetDisplayValue(row, c)).ToArray();
				grid.Rows.Add(values);
			}
			if (m_focusedRowHandle >= m_rows.Count)
			{
				SetFocusedRow(m_rows.Count - 1);
			}
			grid.SelectionChanged -= OnGridSelectionChanged;
			grid.SelectionChanged += OnGridSelectionChanged;
			grid.CellValueChanged -= OnGridCellValueChanged;
			grid.CellValueChanged += OnGridCellValueChanged;
			grid.CellPainting -= OnGridCellPaintingCustomDraw;
			grid.CellPainting += OnGridCellPaintingCustomDraw;
			grid.CellBeginEdit -= OnGridCellBeginEdit;
			grid.CellBeginEdit += OnGridCellBeginEdit;
			grid.CellValidating -= OnGridCellValidatingEditor;
			grid.CellValidating += OnGridCellValidatingEditor;
		}

		private void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			RaiseCustomRowCellEditForEditing((GridControl)sender, e.RowIndex, e.ColumnIndex);
			if (ShowingEditor == null)
			{
				return;
			}
			SetFocusedRow(e.RowIndex);
			CancelEventArgs args = new CancelEventArgs();
			ShowingEditor(this, args);
			e.Cancel = args.Cancel;
		}

		private void OnGridSelectionChanged(object sender, EventArgs e)
		{
			GridControl grid = (GridControl)sender;
			if (grid.CurrentRow != null)
			{
				SetFocusedRow(grid.CurrentRow.Index);
			}
			SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, grid.CurrentRow == null ? -1 : grid.CurrentRow.Index));
		}

		private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			GridControl grid = (GridControl)sender;
			if (e.RowIndex < 0 || e.RowIndex >= m_rows.Count || e.ColumnIndex < 0)
			{
				return;
			}
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column != null)
			{
				object value = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
				SetCellValue(m_rows[e.RowIndex], column, value);
				CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, column, value));
			}
		}

		private void SetFocusedRow(int rowHandle)
		{
			if (m_focusedRowHandle == rowHandle)
			{
				return;
			}
			int previous = m_focusedRowHandle;
			m_focusedRowHandle = rowHandle;
			GridControl grid = GridControl;
			if (grid != null && rowHandle >= 0 && rowHandle < grid.Rows.Count && grid.Columns.Count > 0 && (grid.CurrentRow == null || grid.CurrentRow.Index != rowHandle))
			{
				grid.CurrentCell = grid.Rows[rowHandle].Cells[0];
			}
			FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, rowHandle));
		}

		private bool Fits(object row)
		{
			Func<string, object> getValue = delegate(string name)
			{
				GridColumn column = Columns.ColumnByFieldName(name) ?? new GridColumn { FieldName = name };
				return GetCellValue(row, column);
			};
			if (m_activeFilter != null && !m_activeFilter.Fit(getValue))
			{
				return false;
			}
			foreach (GridColumn column in Columns)
			{
				if (column.FilterInfo?.FilterCriteria != null && !column.FilterInfo.FilterCriteria.Fit(getValue))
				{
					return false;
				}
			}
			return true;
		}

		private object GetDisplayValue(object row, GridColumn column)
		{
			object value = GetCellValue(row, column);
			if (value is Image)
			{
				return value;
			}
			if (column.ColumnEdit is RepositoryItemCheckEdit)
			{
				return value is bool ? value : false;
			}
			if (column.ColumnEdit != null)
			{
				return column.ColumnEdit.GetDisplayText(value);
			}
			return value == null ? string.Empty : column.DisplayFormat.GetDisplayText(value);
		}

		private object GetCellValue(object row, GridColumn column)
		{
			if (column.UnboundType != UnboundColumnType.Bound || GetProperty(row, column.FieldName) == null && !(row is DataRowView))
			{
				if (column.UnboundType != UnboundColumnType.Bound)
				{
					IList source = GetSourceList();
					CustomColumnDataEventArgs args = new CustomColumnDataEventArgs(column, source == null ? -1 : source.IndexOf(row), null, true) { Row = row };
					CustomUnboundColumnData?.Invoke(this, args);
					if (args.Value == null)
					{
						Dictionary<GridColumn, object> values;
						object stored;
						if (m_unboundValues.TryGetValue(row, out values) && values.TryGetValue(column, out stored))
						{
							return stored;
						}
					}
					return args.Value;
				}
			}
			if (row is DataRowView rowView)
			{
				if (rowView.Row.Table.Columns.Contains(column.FieldName))
				{
					object value = rowView[column.FieldName];
					return value == DBNull.Value ? null : value;
				}
				return null;
			}
			PropertyDescriptor property = GetProperty(row, column.FieldName);
			return property?.GetValue(row);
		}

		private void SetCellValue(object row, GridColumn column, object value)
		{
			if (column.UnboundType != UnboundColumnType.Bound)
			{
				IList source = GetSourceList();
				CustomColumnDataEventArgs args = new CustomColumnDataEventArgs(column, source == null ? -1 : source.IndexOf(row), value, false) { Row = row };
				CustomUnboundColumnData?.Invoke(this, args);
				Dictionary<GridColumn, object> values;
				if (!m_unboundValues.TryGetValue(row, out values))
				{
					values = new Dictionary<GridColumn, object>();
					m_unboundValues[row] = values;
				}
				values[column] = value;
				return;
			}
			if (row is DataRowView rowView)
			{
				if (rowView.Row.Table.Columns.Contains(column.FieldName))
				{
					rowView[column.FieldName] = value ?? DBNull.Value;
				}
				return;
			}
			PropertyDescriptor property = GetProperty(row, column.FieldName);
			if (property != null && !property.IsReadOnly)
			{
				object converted = value;
				if (value != null && !property.PropertyType.IsInstanceOfType(value) && property.Converter != null && property.Converter.CanConvertFrom(value.GetType()))
				{
					converted = property.Converter.ConvertFrom(value);
				}
				property.SetValue(row, converted);
			}
		}

		private static PropertyDescriptor GetProperty(object row, string name)
		{
			if (row == null || string.IsNullOrEmpty(name))
			{
				return null;
			}
			return TypeDescriptor.GetProperties(row).Find(name, false);
		}

		private PropertyDescriptorCollection GetItemProperties()
		{
			object dataSource = GridControl?.DataSource;
			if (dataSource is ITypedList typedList)
			{
				return typedList.GetItemProperties(null);
			}
			if (dataSource is IListSource listSource && listSource.GetList() is ITypedList inner)
			{
				return inner.GetItemProperties(null);
			}
			IList list = GetSourceList();
			if (list != null && list.Count > 0)
			{
				return TypeDescriptor.GetProperties(list[0]);
			}
			return null;
		}

		private IList GetSourceList()
		{
			object dataSource = GridControl?.DataSource;
			if (dataSource is IListSource listSource)
			{
				return listSource.GetList();
			}
			if (dataSource is IList list)
			{
				return list;
			}
			if (dataSource is IEnumerable enumerable)
			{
				return enumerable.Cast<object>().ToList();
			}
			return null;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum DrawFocusRectStyle
	{
		None,
		CellFocus,
		RowFocus,
		RowFullFocus
	}

	public enum GridMenuType
	{
		Column,
		Footer,
		Group,
		Row,
		User,
		Summary,
		AutoFilter
	}

	public class GridViewMenu : DXPopupMenu
	{
		public GridViewMenu(GridView view)
		{
			View = view;
		}

		public GridView View { get; }

		public GridMenuType MenuType { get; set; }
	}

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(GridViewMenu menu, GridHitInfo hitInfo)
		{
			Menu = menu;
			HitInfo = hitInfo;
		}

		public GridViewMenu Menu { get; set; }

		public GridHitInfo HitInfo { get; }

		public GridMenuType MenuType => Menu == null ? GridMenuType.User : Menu.MenuType;

		public bool Allow { get; set; } = true;
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public partial class GridOptionsView
	{
		public bool ShowIndicator { get; set; } = true;

		public bool ShowGroupPanel { get; set; } = true;

		public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;

		public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;

		public DefaultBoolean ShowHorzLines { get; set; }

		public DefaultBoolean ShowVertLines { get; set; }

		public bool ShowColumnHeaders { get; set; } = true;

		public bool ShowDetailButtons { get; set; } = true;

		public bool ShowAutoFilterRow { get; set; }

		public bool ColumnAutoWidth { get; set; } = true;

		public bool RowAutoHeight { get; set; }

		public bool EnableAppearanceEvenRow { get; set; }

		public bool EnableAppearanceOddRow { get; set; }

		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
	}

	public partial class GridOptionsCustomization
	{
		public bool AllowSort { get; set; } = true;

		public bool AllowFilter { get; set; } = true;

		public bool AllowGroup { get; set; } = true;

		public bool AllowColumnMoving { get; set; } = true;

		public bool AllowColumnResizing { get; set; } = true;

		public bool AllowQuickHideColumns { get; set; } = true;
	}

	public partial class GridOptionsDetail
	{
		public bool EnableMasterViewMode { get; set; } = true;

		public bool ShowDetailTabs { get; set; } = true;

		public bool AllowExpandEmptyDetails { get; set; }

		public bool SmartDetailExpand { get; set; } = true;
	}

	public partial class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;

		public bool EnableFooterMenu { get; set; } = true;

		public bool EnableGroupPanelMenu { get; set; } = true;

		public bool ShowAutoFilterRowItem { get; set; } = true;

		public bool ShowGroupSortSummaryItems { get; set; } = true;
	}

	public class GridViewAppearances
	{
		public AppearanceObject Row { get; } = new AppearanceObject();

		public AppearanceObject FocusedRow { get; } = new AppearanceObject();

		public AppearanceObject FocusedCell { get; } = new AppearanceObject();

		public AppearanceObject SelectedRow { get; } = new AppearanceObject();

		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

		public AppearanceObject EvenRow { get; } = new AppearanceObject();

		public AppearanceObject OddRow { get; } = new AppearanceObject();

		public AppearanceObject Empty { get; } = new AppearanceObject();
	}

	public partial class GridView : ColumnView
	{
		public GridView()
		{
			OptionsView = new GridOptionsView();
			OptionsCustomization = new GridOptionsCustomization();
			OptionsDetail = new GridOptionsDetail();
			OptionsMenu = new GridOptionsMenu();
			Appearance = new GridViewAppearances();
		}

		public GridView(GridControl gridControl)
			: this()
		{
			GridControl = gridControl;
		}

		public event PopupMenuShowingEventHandler PopupMenuShowing;

		public GridOptionsView OptionsView { get; }

		public GridOptionsCustomization OptionsCustomization { get; }

		public GridOptionsDetail OptionsDetail { get; }

		public GridOptionsMenu OptionsMenu { get; }

		public GridViewAppearances Appearance { get; }

		public DrawFocusRectStyle FocusRectStyle { get; set; }

		public int RowHeight { get; set; } = -1;

		public override object GetViewInfo()
		{
			return new GridViewInfo(this);
		}

		public GridHitInfo CalcHitInfo(Point point)
		{
			GridHitInfo info = new GridHitInfo { HitPoint = point, RowHandle = DevExpress.XtraGrid.GridControl.InvalidRowHandle };
			if (GridControl != null)
			{
				DataGridView.HitTestInfo hit = GridControl.HitTest(point.X, point.Y);
				info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : DevExpress.XtraGrid.GridControl.InvalidRowHandle;
				info.Column = hit.ColumnIndex >= 0 ? GridControl.Columns[hit.ColumnIndex].Tag as GridColumn : null;
				info.InColumnPanel = hit.Type == DataGridViewHitTestType.ColumnHeader;
			}
			return info;
		}

		public void ClearGrouping()
		{
			foreach (GridColumn column in Columns)
			{
				column.GroupIndex = -1;
			}
			RefreshData();
		}

		public void Invalidate()
		{
			GridControl?.Invalidate();
		}

		internal void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
		{
			PopupMenuShowing?.Invoke(this, e);
		}

		public override void RefreshData()
		{
			base.RefreshData();
			HookCustomRowCellEdit();
			HookCellEvents();
			if (GridControl != null)
			{
				GridControl.RowHeadersVisible = OptionsView.ShowIndicator;
				GridControl.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
				GridControl.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
				GridControl.MouseUp -= OnGridMouseUp;
				GridControl.MouseUp += OnGridMouseUp;
			}
		}

		private void OnGridMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			GridHitInfo hitInfo = CalcHitInfo(e.Location);
			GridViewMenu menu = new GridViewMenu(this) { MenuType = hitInfo.InColumnPanel ? GridMenuType.Column : GridMenuType.Row };
			PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(menu, hitInfo);
			RaisePopupMenuShowing(args);
			if (args.Allow && menu.Items.Count > 0)
			{
				HookGridMenuItemClick(menu, hitInfo.Column);
				menu.ShowPopup(GridControl, e.Location);
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridHitInfo
	{
		public Point HitPoint { get; set; }

		public int RowHandle { get; set; }

		public GridColumn Column { get; set; }

		public bool InColumnPanel { get; set; }

		public bool InRow => RowHandle >= 0;

		public bool InRowCell => RowHandle >= 0 && Column != null;
	}

	public class GridViewRects
	{
		private readonly GridView m_view;

		public GridViewRects(GridView view)
		{
			m_view = view;
		}

		public Rectangle ColumnPanel
		{
			get
			{
				GridControl grid = m_view.GridControl;
				return grid == null ? Rectangle.Empty : new Rectangle(0, 0, grid.ClientSize.Width, grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0);
			}
		}
	}

	public partial class GridRowInfo
	{
		public int RowHandle { get; set; }

		public List<Rectangle> Lines { get; } = new List<Rectangle>();
	}

	public class GridRowInfoCollection : List<GridRowInfo>
	{
	}

	public partial class GridViewInfo
	{
		private readonly GridView m_view;

		public GridViewInfo(GridView view)
		{
			m_view = view;
			ViewRects = new GridViewRects(view);
		}

		public GridViewRects ViewRects { get; }

		public GridRowInfoCollection RowsInfo
		{
			get
			{
				GridRowInfoCollection rowsInfo = new GridRowInfoCollection();
				GridControl grid = m_view.GridControl;
				if (grid != null)
				{
					foreach (DataGridViewRow row in grid.Rows)
					{
						if (row.Visible && (!grid.IsHandleCreated || row.Displayed))
						{
							rowsInfo.Add(new GridRowInfo { RowHandle = row.Index, Bounds = grid.GetRowDisplayRectangle(row.Index, false) });
						}
					}
				}
				return rowsInfo;
			}
		}

		public GridRowInfo GetGridRowInfo(int rowHandle)
		{
			return RowsInfo.FirstOrDefault(r => r.RowHandle == rowHandle) ?? new GridRowInfo { RowHandle = rowHandle };
		}

		public int CalcRealViewHeight(Rectangle viewRect, bool checkMaxHeight)
		{
			GridControl grid = m_view.GridControl;
			if (grid == null)
			{
				return 0;
			}
			int height = grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0;
			foreach (DataGridViewRow row in grid.Rows)
			{
				height += row.Height;
			}
			return Math.Min(height, viewRect.Height);
		}
	}
}

namespace DevExpress.XtraGrid.Localization
{
	public enum GridStringId
	{
		MenuFooterSum,
		MenuFooterMin,
		MenuFooterMax,
		MenuFooterCount,
		MenuFooterAverage,
		MenuFooterNone,
		MenuFooterSumOf,
		MenuFooterMinOf,
		MenuFooterMaxOf,
		MenuFooterCountOf,
		MenuFooterAverageOf,
		MenuColumnSortAscending,
		MenuColumnSortDescending,
		MenuColumnClearSorting,
		MenuColumnGroup,
		MenuColumnUnGroup,
		MenuColumnColumnCustomization,
		MenuColumnChooser,
		MenuColumnBestFit,
		MenuColumnBestFitAllColumns,
		MenuColumnFilterEditor,
		MenuColumnRemoveColumn,
		MenuColumnHideColumn,
		MenuColumnShowColumn,
		MenuColumnShowGroupedColumns,
		MenuColumnGroupBox,
		MenuColumnAutoFilterRowShow,
		MenuColumnAutoFilterRowHide,
		MenuColumnFindFilterShow,
		MenuColumnFindFilterHide,
		MenuColumnFilter,
		MenuColumnCopy,
		MenuColumnFieldList,
		MenuGroupPanelClearGrouping,
		MenuColumnAutoFilterRow,
		MenuGroupRemoveThisFixedColumn
	}
}

