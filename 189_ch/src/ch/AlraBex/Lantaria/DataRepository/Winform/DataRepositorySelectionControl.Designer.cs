namespace ch.AlraBex.Lantaria.DataRepository.Winform;

partial class DataRepositorySelectionControl
{
  private System.ComponentModel.IContainer components = null;

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  #region Component Designer generated code

  private void InitializeComponent()
  {
    m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
    m_searchControlDataRepository = new ch.AlraBex.Lantaria.Controls.SearchControl();
    m_tableLayoutPanelGrid = new System.Windows.Forms.TableLayoutPanel();
    m_gridControl = new DevExpress.XtraGrid.GridControl();
    m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
    m_gridColumnIcon = new DevExpress.XtraGrid.Columns.GridColumn();
    m_gridColumnServer = new DevExpress.XtraGrid.Columns.GridColumn();
    m_gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
    m_gridColumnDatabaseFile = new DevExpress.XtraGrid.Columns.GridColumn();
    m_fileBrowserButtonEdit = new ch.AlraBex.Lantaria.Controls.FileBrowserButtonEdit();
    m_radioButtonDataRespositoryList = new DevExpress.XtraEditors.CheckEdit();
    m_radioButtonChoseFile = new DevExpress.XtraEditors.CheckEdit();
    m_tableLayoutPanelMain.SuspendLayout();
    m_tableLayoutPanelGrid.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)m_gridControl).BeginInit();
    ((System.ComponentModel.ISupportInitialize)m_gridView).BeginInit();
    ((System.ComponentModel.ISupportInitialize)m_fileBrowserButtonEdit.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)m_radioButtonDataRespositoryList.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)m_radioButtonChoseFile.Properties).BeginInit();
    SuspendLayout();
    // 
    // m_tableLayoutPanelMain
    // 
    m_tableLayoutPanelMain.ColumnCount = 4;
    m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
    m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
    m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.14228F));
    m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.85772F));
    m_tableLayoutPanelMain.Controls.Add(m_searchControlDataRepository, 3, 0);
    m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelGrid, 1, 1);
    m_tableLayoutPanelMain.Controls.Add(m_fileBrowserButtonEdit, 2, 2);
    m_tableLayoutPanelMain.Controls.Add(m_radioButtonDataRespositoryList, 0, 0);
    m_tableLayoutPanelMain.Controls.Add(m_radioButtonChoseFile, 0, 2);
    m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
    m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
    m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
    m_tableLayoutPanelMain.RowCount = 3;
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
    m_tableLayoutPanelMain.Size = new System.Drawing.Size(600, 300);
    m_tableLayoutPanelMain.TabIndex = 0;
    // 
    // m_searchControlDataRepository
    // 
    m_searchControlDataRepository.Dock = System.Windows.Forms.DockStyle.Fill;
    m_searchControlDataRepository.EmptyValueText = "Search";
    m_searchControlDataRepository.Location = new System.Drawing.Point(451, 0);
    m_searchControlDataRepository.Margin = new System.Windows.Forms.Padding(0);
    m_searchControlDataRepository.Name = "m_searchControlDataRepository";
    m_searchControlDataRepository.Size = new System.Drawing.Size(149, 26);
    m_searchControlDataRepository.TabIndex = 7;
    m_searchControlDataRepository.SearchEditValueChanged += OnSearchControlSearchTextChanged;
    // 
    // m_tableLayoutPanelGrid
    // 
    m_tableLayoutPanelGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    m_tableLayoutPanelGrid.ColumnCount = 1;
    m_tableLayoutPanelMain.SetColumnSpan(m_tableLayoutPanelGrid, 3);
    m_tableLayoutPanelGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
    m_tableLayoutPanelGrid.Controls.Add(m_gridControl, 0, 0);
    m_tableLayoutPanelGrid.Location = new System.Drawing.Point(20, 26);
    m_tableLayoutPanelGrid.Margin = new System.Windows.Forms.Padding(0);
    m_tableLayoutPanelGrid.Name = "m_tableLayoutPanelGrid";
    m_tableLayoutPanelGrid.RowCount = 1;
    m_tableLayoutPanelGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
    m_tableLayoutPanelGrid.Size = new System.Drawing.Size(580, 248);
    m_tableLayoutPanelGrid.TabIndex = 0;
    m_tableLayoutPanelGrid.Resize += OnResize;
    // 
    // m_gridControl
    // 
    m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
    m_gridControl.Location = new System.Drawing.Point(0, 0);
    m_gridControl.MainView = m_gridView;
    m_gridControl.Margin = new System.Windows.Forms.Padding(0);
    m_gridControl.Name = "m_gridControl";
    m_gridControl.Size = new System.Drawing.Size(580, 248);
    m_gridControl.TabIndex = 2;
    m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridView });
    // 
    // m_gridView
    // 
    m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { m_gridColumnIcon, m_gridColumnServer, m_gridColumnName, m_gridColumnDatabaseFile });
    m_gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
    m_gridView.GridControl = m_gridControl;
    m_gridView.GroupFormat = "{1}";
    m_gridView.Name = "m_gridView";
    m_gridView.OptionsBehavior.AllowIncrementalSearch = true;
    m_gridView.OptionsBehavior.AutoExpandAllGroups = true;
    m_gridView.OptionsBehavior.Editable = false;
    m_gridView.OptionsCustomization.AllowFilter = false;
    m_gridView.OptionsFilter.AllowMRUFilterList = false;
    m_gridView.OptionsMenu.EnableColumnMenu = false;
    m_gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
    m_gridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
    m_gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
    m_gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
    m_gridView.OptionsView.ShowGroupPanel = false;
    m_gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
    m_gridView.OptionsView.ShowIndicator = false;
    m_gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
    m_gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(m_gridColumnName, DevExpress.Data.ColumnSortOrder.Ascending) });
    m_gridView.RowCellStyle += OnRowCellStyle;
    m_gridView.CustomColumnSort += OnGridViewCustomColumnSort;
    // 
    // m_gridColumnIcon
    // 
    m_gridColumnIcon.FieldName = "Icon";
    m_gridColumnIcon.MinWidth = 10;
    m_gridColumnIcon.Name = "m_gridColumnIcon";
    m_gridColumnIcon.OptionsColumn.AllowEdit = false;
    m_gridColumnIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    m_gridColumnIcon.OptionsColumn.FixedWidth = true;
    m_gridColumnIcon.OptionsColumn.ShowCaption = false;
    m_gridColumnIcon.OptionsFilter.AllowFilter = false;
    m_gridColumnIcon.Visible = true;
    m_gridColumnIcon.VisibleIndex = 0;
    m_gridColumnIcon.Width = 41;
    // 
    // m_gridColumnServer
    // 
    m_gridColumnServer.Caption = "DataSourceName";
    m_gridColumnServer.FieldName = "DataSourceName";
    m_gridColumnServer.Name = "m_gridColumnServer";
    m_gridColumnServer.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    m_gridColumnServer.OptionsFilter.AllowFilter = false;
    m_gridColumnServer.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
    m_gridColumnServer.Width = 161;
    // 
    // m_gridColumnName
    // 
    m_gridColumnName.Caption = "Name";
    m_gridColumnName.FieldName = "DataRepositoryName";
    m_gridColumnName.Name = "m_gridColumnName";
    m_gridColumnName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
    m_gridColumnName.OptionsFilter.AllowFilter = false;
    m_gridColumnName.Visible = true;
    m_gridColumnName.VisibleIndex = 1;
    m_gridColumnName.Width = 374;
    // 
    // m_gridColumnDatabaseFile
    // 
    m_gridColumnDatabaseFile.Caption = "Location";
    m_gridColumnDatabaseFile.FieldName = "Location";
    m_gridColumnDatabaseFile.Name = "m_gridColumnDatabaseFile";
    m_gridColumnDatabaseFile.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
    m_gridColumnDatabaseFile.OptionsFilter.AllowFilter = false;
    m_gridColumnDatabaseFile.Visible = true;
    m_gridColumnDatabaseFile.VisibleIndex = 2;
    m_gridColumnDatabaseFile.Width = 174;
    // 
    // m_fileBrowserButtonEdit
    // 
    m_fileBrowserButtonEdit.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    m_tableLayoutPanelMain.SetColumnSpan(m_fileBrowserButtonEdit, 2);
    m_fileBrowserButtonEdit.Filter = "";
    m_fileBrowserButtonEdit.Location = new System.Drawing.Point(85, 277);
    m_fileBrowserButtonEdit.Margin = new System.Windows.Forms.Padding(0);
    m_fileBrowserButtonEdit.Multiselect = false;
    m_fileBrowserButtonEdit.Name = "m_fileBrowserButtonEdit";
    m_fileBrowserButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
    m_fileBrowserButtonEdit.Size = new System.Drawing.Size(515, 20);
    m_fileBrowserButtonEdit.TabIndex = 5;
    m_fileBrowserButtonEdit.ValidateNames = false;
    // 
    // m_radioButtonDataRespositoryList
    // 
    m_tableLayoutPanelMain.SetColumnSpan(m_radioButtonDataRespositoryList, 3);
    m_radioButtonDataRespositoryList.Dock = System.Windows.Forms.DockStyle.Fill;
    m_radioButtonDataRespositoryList.EditValue = true;
    m_radioButtonDataRespositoryList.Location = new System.Drawing.Point(3, 3);
    m_radioButtonDataRespositoryList.Name = "m_radioButtonDataRespositoryList";
    m_radioButtonDataRespositoryList.Properties.Caption = "Data repositories";
    m_radioButtonDataRespositoryList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
    m_radioButtonDataRespositoryList.Properties.RadioGroupIndex = 0;
    m_radioButtonDataRespositoryList.Size = new System.Drawing.Size(445, 20);
    m_radioButtonDataRespositoryList.TabIndex = 6;
    // 
    // m_radioButtonChoseFile
    // 
    m_tableLayoutPanelMain.SetColumnSpan(m_radioButtonChoseFile, 2);
    m_radioButtonChoseFile.Dock = System.Windows.Forms.DockStyle.Fill;
    m_radioButtonChoseFile.Location = new System.Drawing.Point(3, 277);
    m_radioButtonChoseFile.Name = "m_radioButtonChoseFile";
    m_radioButtonChoseFile.Properties.AutoWidth = true;
    m_radioButtonChoseFile.Properties.Caption = "File";
    m_radioButtonChoseFile.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
    m_radioButtonChoseFile.Properties.RadioGroupIndex = 0;
    m_radioButtonChoseFile.Size = new System.Drawing.Size(79, 20);
    m_radioButtonChoseFile.TabIndex = 4;
    m_radioButtonChoseFile.TabStop = false;
    // 
    // DataRepositorySelectionControl
    // 
    AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    Controls.Add(m_tableLayoutPanelMain);
    Name = "DataRepositorySelectionControl";
    Size = new System.Drawing.Size(600, 300);
    m_tableLayoutPanelMain.ResumeLayout(false);
    m_tableLayoutPanelGrid.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)m_gridControl).EndInit();
    ((System.ComponentModel.ISupportInitialize)m_gridView).EndInit();
    ((System.ComponentModel.ISupportInitialize)m_fileBrowserButtonEdit.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)m_radioButtonDataRespositoryList.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)m_radioButtonChoseFile.Properties).EndInit();
    ResumeLayout(false);
  }

  #endregion

  private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
  private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGrid;
  private ch.AlraBex.Lantaria.Controls.FileBrowserButtonEdit m_fileBrowserButtonEdit;
  private DevExpress.XtraEditors.CheckEdit m_radioButtonChoseFile;
  private DevExpress.XtraEditors.CheckEdit m_radioButtonDataRespositoryList;
  private DevExpress.XtraGrid.GridControl m_gridControl;
  private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
  private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnName;
  private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnDatabaseFile;
  private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnServer;
  private ch.AlraBex.Lantaria.Controls.SearchControl m_searchControlDataRepository;
  private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnIcon;
}
