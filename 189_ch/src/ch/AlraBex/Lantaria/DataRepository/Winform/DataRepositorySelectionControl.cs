/*
 * Lets the user pick data repositories either from a searchable, grouped grid or by typing or
 * browsing file paths, and exposes the result as SelectedDataRepositoryIdentifiers together with a
 * SelectionChanged event. Grid clicks, selection and focus changes call
 * UpdateFileBrowserTextAccordingToDataRepositoryList, which recomputes the selection, switches to
 * list mode and copies the selected start file paths into the file box. Typing in the file box
 * runs UpdateSelectedFiles instead, which builds identifiers through
 * CreateDataRepositoryIdentifierFunc. Grid rows are GridEntry wrappers held in one shared
 * BindingList that each entry also reads to compute its group name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Winform;
using DevExpress.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ch.AlraBex.Lantaria.DataRepository.Winform;

public partial class DataRepositorySelectionControl : DevExpress.XtraEditors.XtraUserControl
{
  #region Private Constants

  /// <summary>
  /// Must match the FieldName of the Name column, because the search filter looks the column up by
  /// this key.
  /// </summary>
  private const string DATAREPOSITORYNAME_FIELD_NAME = "DataRepositoryName";

  #endregion

  #region Private Fields

  private bool m_multiselect;
  /// <summary>
  /// Holds a deferred OrderBy query over the last assigned sequence, so each enumeration sorts the
  /// source again.
  /// </summary>
  private IEnumerable<IDataRepositoryIdentifier> m_dataRepositoryIdentifiers;

  /// <summary>
  /// Bound as the grid's data source in the constructor; every GridEntry keeps a reference to it to
  /// count entries that share its data source name.
  /// </summary>
  private readonly BindingList<GridEntry> m_gridContent;

  #endregion

  #region Public Events

  /// <summary>
  /// Raised after every UpdateSelectedFiles call, even when the selection did not change.
  /// </summary>
  public event EventHandler SelectionChanged;
  public event EventHandler GridViewRowDoubleClick;

  /// <summary>
  /// Re-raises the file box's InvalidFileName with the file box as sender and the error icon placed
  /// at MiddleRight.
  /// </summary>
  public event EventHandler<EventArgs<string, ErrorIconAlignment>> InvalidFileNameEntered;

  #endregion

  #region Public Properties

  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public bool Multiselect
  {
    get => m_multiselect;
    // Keeps the file box, the grid and the file radio caption (singular or plural) in step with
    // one flag.
    set
    {
      m_multiselect = value;
      m_fileBrowserButtonEdit.Multiselect = value;
      m_gridView.OptionsSelection.MultiSelect = value;
      m_radioButtonChoseFile.Text = m_multiselect ? Lantaria.Winform.Properties.Resources.RadioButton_ChooseFiles : Lantaria.Winform.Properties.Resources.RadioButton_ChooseFile;
    }
  }

  /// <summary>
  /// Read only while GridEntry objects are built in the DataRepositoryIdentifiers setter, so
  /// changing it later leaves existing rows unchanged until a different list is assigned.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public bool GroupByDataSourceName { get; set; }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IEnumerable<IDataRepositoryIdentifier> DataRepositoryIdentifiers
  {
    get => m_dataRepositoryIdentifiers;
    set
    {
      // the given arguments can be sorted, we need this when we store the indentifier list as designer value.
      if (!m_dataRepositoryIdentifiers.ContentEquals(value))
      {
        // Rebuilds the rows only when the content differs; each row receives the shared list and
        // the current grouping flag.
        m_dataRepositoryIdentifiers = value.OrderBy(i => i.DataRepositoryName);
        m_gridContent.Clear();
        foreach (var identifier in m_dataRepositoryIdentifiers)
        {
          m_gridContent.Add(new GridEntry(identifier, m_gridContent, GroupByDataSourceName));
        }

        m_gridView.ClearGrouping();
        // Groups only when rows fall into more than one display group. Example: A and B on server
        // S1 and C alone on S2 give the names S1 and Language_Other, so two groups; if every
        // server has just one entry, all become Language_Other and the server column is hidden.
        if (m_gridContent.Select(e => e.DataSourceName).Distinct().Count() > 1)
        {
          m_gridColumnServer.Visible = true;
          m_gridColumnServer.Group();
          m_gridColumnName.SortOrder = ColumnSortOrder.Descending;
          m_gridView.ExpandAllGroups();
        }
        else
        {
          m_gridColumnServer.Visible = false;
        }

        // The list was refilled, so the grid reloads it and refits its column widths.
        m_gridControl.RefreshDataSource();
        m_gridView.BestFitColumns();
      }
    }
  }

  /// <summary>
  /// Both assignments are lazy queries: in file mode CreateDataRepositoryIdentifierFunc runs again
  /// on each enumeration, and in list mode cell values are read at enumeration time.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IEnumerable<IDataRepositoryIdentifier> SelectedDataRepositoryIdentifiers { get; private set; }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string OpenFileFilter
  {
    get => m_fileBrowserButtonEdit.Filter;
    set { m_fileBrowserButtonEdit.Filter = value; }
  }

  /// <summary>
  /// Called with the file name without extension and the full path; it is needed as soon as the
  /// file box holds text in file mode.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Func<string, string, IDataRepositoryIdentifier> CreateDataRepositoryIdentifierFunc { get; set; }

  /// <summary>
  /// Names of entries contained here are drawn bold; null turns that styling off.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IEnumerable<IDataRepositoryIdentifier> UsedIdentifiers { get; set; }

  #endregion

  #region Construction and Destruction

  public DataRepositorySelectionControl()
  {
    InitializeComponent();

    m_gridContent = new BindingList<GridEntry>();
    m_gridControl.DataSource = m_gridContent;

    SelectedDataRepositoryIdentifiers = Enumerable.Empty<IDataRepositoryIdentifier>();

    m_searchControlDataRepository.Enter += OnSearchControlDataRepositoryEnter;
    m_radioButtonDataRespositoryList.CheckedChanged += OnRadioButtonDataRespositoryListCheckedChanged;
    m_gridView.RowClick += OnGridViewRowClick;
    m_gridView.GroupRowCollapsing += OnGridViewGroupRowCollapsing;
    m_gridView.FocusedRowChanged += OnGridViewFocusedRowChanged;
    m_gridView.SelectionChanged += OnGridViewSelectionChanged;
    m_fileBrowserButtonEdit.TextChanged += OnFileBrowserButtonEditSelectTextChanged;
    m_fileBrowserButtonEdit.Enter += OnFileBrowserButtonEditEnter;
    m_fileBrowserButtonEdit.InvalidFileName += OnFileBrowserButtonEditInvalidFileName;
  }

  #endregion

  #region Public Methods

  /// <summary>
  /// In file mode the file box decides unless CausesValidation is briefly off (see
  /// OnFileBrowserButtonEditEnter); list mode needs at least one selected row; with neither radio
  /// checked it returns true.
  /// </summary>
  public bool OnValidated()
  {
    if (m_radioButtonChoseFile.Checked && m_radioButtonChoseFile.CausesValidation)
    {
      return m_fileBrowserButtonEdit.OnValidated();
    }

    return !m_radioButtonDataRespositoryList.Checked || m_gridView.SelectedRowsCount > 0;
  }

  #endregion

  #region Private Methods

  /// <summary>
  /// When neither radio is checked, the previous selection is kept but SelectionChanged is still
  /// raised.
  /// </summary>
  private void UpdateSelectedFiles()
  {
    if (m_radioButtonChoseFile.Checked)
    {
      var fileNames = m_fileBrowserButtonEdit.GetFileNameStringList();
      SelectedDataRepositoryIdentifiers = fileNames.Length == 0
        ? Enumerable.Empty<IDataRepositoryIdentifier>()
        : fileNames.Select(s => CreateDataRepositoryIdentifierFunc(Path.GetFileNameWithoutExtension(s), s));
    }
    else if (m_radioButtonDataRespositoryList.Checked)
    {
      // Reads each row's DataRepositoryIdentifier property by field name; OfType drops anything
      // that is not an identifier, such as a null value.
      SelectedDataRepositoryIdentifiers = m_gridView.GetSelectedRows().Select(row => m_gridView.GetRowCellValue(row, "DataRepositoryIdentifier")).OfType<IDataRepositoryIdentifier>();
    }

    NotifySelectionChanged();
  }

  private void UpdateFileBrowserTextAccordingToDataRepositoryList()
  {
    // Selection is computed first under the current mode; setting Checked from false raises
    // CheckedChanged, which re-enters this method in list mode and recomputes from the grid.
    UpdateSelectedFiles();
    m_radioButtonDataRespositoryList.Checked = true;
    // Detached so that writing Text does not run UpdateSelectedFiles and replace the grid
    // selection with file-derived identifiers; the finally block reattaches it even on an
    // exception.
    m_fileBrowserButtonEdit.TextChanged -= OnFileBrowserButtonEditSelectTextChanged;
    try
    {
      if (SelectedDataRepositoryIdentifiers != null && SelectedDataRepositoryIdentifiers.Any())
      {
        var fileNames = SelectedDataRepositoryIdentifiers.Select(i => i.StartFilePath);
        // A single path is written unchanged; only two or more paths are passed through Quote
        // before joining.
        if (fileNames.Count() > 1)
        {
          fileNames = fileNames.Select(f => f.Quote());
        }

        m_fileBrowserButtonEdit.Text = string.Join("\" \"", fileNames);
      }
      else
      {
        m_fileBrowserButtonEdit.Text = string.Empty;
      }
    }
    finally
    {
      m_fileBrowserButtonEdit.TextChanged += OnFileBrowserButtonEditSelectTextChanged;
    }
  }

  private void NotifySelectionChanged()
  {
    SelectionChanged?.Invoke(this, EventArgs.Empty);
  }

  private void OnSearchControlSearchTextChanged(string searchedText)
  {
    // The text is sanitized before being embedded in a LIKE criterion, which matches it anywhere
    // in DataRepositoryName; the filter is set through InvokeIfRequired.
    searchedText = GridUtility.SanitizeLikeFilterQuery(searchedText);
    this.InvokeIfRequired(() =>
    {
      m_gridView.Columns[DATAREPOSITORYNAME_FIELD_NAME].FilterInfo = new ColumnFilterInfo($"[{nameof(GridEntry.DataRepositoryName)}] LIKE '%{searchedText}%'");
    });
  }

  private void OnSearchControlDataRepositoryEnter(object sender, EventArgs e)
  {
    // Entering the search box switches back to list mode.
    UpdateFileBrowserTextAccordingToDataRepositoryList();
  }

  /// <summary>
  /// Checking the file radio unchecks the list radio through the shared RadioGroupIndex, but the
  /// selection stays grid-derived until the file text changes. CausesValidation is off only during
  /// the switch so OnValidated skips file validation then.
  /// </summary>
  private void OnFileBrowserButtonEditEnter(object sender, EventArgs e)
  {
    m_gridView.Invalidate();
    try
    {
      m_radioButtonChoseFile.CausesValidation = false;
      m_radioButtonChoseFile.Checked = true;
    }
    finally
    {
      m_radioButtonChoseFile.CausesValidation = true;
    }
  }

  private void OnFileBrowserButtonEditSelectTextChanged(object sender, EventArgs e)
  {
    UpdateSelectedFiles();
  }

  private void OnFileBrowserButtonEditInvalidFileName(object sender, EventArgs<string> e)
  {
    InvalidFileNameEntered?.Invoke(sender, new EventArgs<string, ErrorIconAlignment>(e.Data, ErrorIconAlignment.MiddleRight));
  }

  private void OnResize(object sender, EventArgs e)
  {
    // Sizes the grid to its content within the height of its panel.
    m_gridControl.ResizeToContent(m_tableLayoutPanelGrid.Height);
  }

  private void OnGridViewRowClick(object sender, RowClickEventArgs e)
  {
    // Only a double click on a data row (non-negative handle, so not a group row) is forwarded,
    // with the grid view as sender.
    if (e.Clicks == 2 && e.RowHandle >= 0)
    {
      GridViewRowDoubleClick?.Invoke(sender, e);
    }
    else if (e.Clicks == 1)
    {
      UpdateFileBrowserTextAccordingToDataRepositoryList();
    }
  }

  /// <summary>
  /// Custom sort for the server column: equal values tie, Language_Other always sorts after named
  /// groups, everything else uses Comparer.Default. Example: S1 against Language_Other gives -1, so
  /// S1 comes first.
  /// </summary>
  private void OnGridViewCustomColumnSort(object sender, CustomColumnSortEventArgs e)
  {
    if (e.Column.FieldName == m_gridColumnServer.FieldName)
    {
      var value1 = m_gridView.GetListSourceRowCellValue(e.ListSourceRowIndex1, m_gridColumnServer.FieldName);
      var value2 = m_gridView.GetListSourceRowCellValue(e.ListSourceRowIndex2, m_gridColumnServer.FieldName);
      e.Handled = true;
      if (value1.Equals(value2))
      {
        e.Result = 0;
      }
      else if (value1.Equals(Lantaria.Winform.Properties.Resources.Language_Other))
      {
        e.Result = 1;
      }
      else if (value2.Equals(Lantaria.Winform.Properties.Resources.Language_Other))
      {
        e.Result = -1;
      }
      else
      {
        e.Result = Comparer.Default.Compare(value1, value2);
      }
    }
  }

  /// <summary>
  /// Groups can never collapse, matching the hidden expand and collapse buttons.
  /// </summary>
  private static void OnGridViewGroupRowCollapsing(object sender, RowAllowEventArgs e) { e.Allow = false; }

  private void OnRowCellStyle(object sender, RowCellStyleEventArgs e)
  {
    // Only the Name cell is styled, and only when UsedIdentifiers is set.
    if (((GridView)sender).GetRow(e.RowHandle) is GridEntry entry && e.Column.FieldName == nameof(GridEntry.DataRepositoryName) && UsedIdentifiers != null)
    {
      e.Appearance.Font = new Font(e.Appearance.Font, UsedIdentifiers.Contains(entry.DataRepositoryIdentifier) ? FontStyle.Bold : FontStyle.Regular);
    }
  }

  private void OnGridViewSelectionChanged(object sender, SelectionChangedEventArgs e)
  {
    UpdateFileBrowserTextAccordingToDataRepositoryList();
  }

  private void OnRadioButtonDataRespositoryListCheckedChanged(object sender, EventArgs e)
  {
    if (m_radioButtonDataRespositoryList.Checked)
    {
      UpdateFileBrowserTextAccordingToDataRepositoryList();
    }
  }

  private void OnGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
  {
    m_fileBrowserButtonEdit.Invalidate();
    // The new-item and auto-filter rows are left alone.
    if (e.FocusedRowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle || e.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle) { return; }
    var gridView = (GridView)sender;

    // A negative handle means a group row gained focus, so focus moves to a data row: with no
    // previous focus to 0, after a left or right mouse press back to the previous row, otherwise
    // one row past the previous one in the direction of travel. Example: previous handle 3 and
    // focus moved up to a group row gives 2.
    if (e.FocusedRowHandle < 0)
    {
      int newFocusedRowHandle;
      if (e.PrevFocusedRowHandle == int.MinValue)
      {
        newFocusedRowHandle = 0;
      }
      else if (MouseButtons == MouseButtons.Left || MouseButtons == MouseButtons.Right)
      {
        newFocusedRowHandle = e.PrevFocusedRowHandle;
      }
      else
      {
        var prev = gridView.GetVisibleIndex(e.PrevFocusedRowHandle);
        var next = gridView.GetVisibleIndex(e.FocusedRowHandle);
        if (prev > next)
        {
          newFocusedRowHandle = e.PrevFocusedRowHandle - 1;
        }
        else
        {
          newFocusedRowHandle = e.PrevFocusedRowHandle + 1;
        }

        if (newFocusedRowHandle < 0)
        {
          newFocusedRowHandle = 0;
        }

        if (newFocusedRowHandle >= gridView.DataRowCount)
        {
          // The result is clamped to the range of data rows.
          newFocusedRowHandle = gridView.DataRowCount - 1;
        }
      }

      // With no data rows the clamp above yields -1, so 0 is used.
      gridView.FocusedRowHandle = newFocusedRowHandle < 0 ? 0 : newFocusedRowHandle;
    }
    else
    {
      UpdateFileBrowserTextAccordingToDataRepositoryList();
    }
  }

  #endregion

  #region GridEntry class

  /// <summary>
  /// Row model for the grid; DataRepositoryIdentifier is not shown as a column but is read by field
  /// name when the selection is built.
  /// </summary>
  private class GridEntry
  {
    private readonly IEnumerable<GridEntry> m_allContent;
    private readonly string m_dataSourceName;

    public string DataRepositoryName { get; private set; }
    public string Location { get; private set; }

    /// <summary>
    /// Computed on every read by counting entries in the shared list with the same raw name; a name
    /// held by only one entry is shown as Language_Other.
    /// </summary>
    public string DataSourceName => m_allContent.Count(e => e.m_dataSourceName == m_dataSourceName) > 1 ? m_dataSourceName : Lantaria.Winform.Properties.Resources.Language_Other;

    public Image Icon { get; private set; }

    public GridEntry(IDataRepositoryIdentifier dataRepositoryIdentifier, IEnumerable<GridEntry> allContent, bool groupByDataSourceName)
    {
      DataRepositoryIdentifier = dataRepositoryIdentifier;
      m_allContent = allContent;

      DataRepositoryName = dataRepositoryIdentifier.DataRepositoryName;
      // Only the directory of StartFilePath is shown, not the file name.
      Location = Path.GetDirectoryName(dataRepositoryIdentifier.StartFilePath);
      Icon = DataRepositoryIdentifier.Icon;
      // Without grouping the raw name stays null for every entry.
      if (groupByDataSourceName)
      {
        m_dataSourceName = dataRepositoryIdentifier.DataSourceName;
      }
    }

    public IDataRepositoryIdentifier DataRepositoryIdentifier { get; }
  }

  #endregion
}
