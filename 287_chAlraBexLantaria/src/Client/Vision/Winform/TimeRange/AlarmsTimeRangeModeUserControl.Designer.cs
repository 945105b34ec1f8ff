namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    internal partial class AlarmsTimeRangeModeUserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_selectionTableLayoutPanelOptions;
        private DevExpress.XtraEditors.LabelControl m_labelControlNoMachinesSelected;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditMachineTrains;
        private DevExpress.XtraGrid.GridControl m_gridAlarms;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridViewAlarms;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelOptions;
        private DevExpress.XtraEditors.LabelControl m_labelControlSeparationLine;
        private DevExpress.XtraEditors.LabelControl m_labelControlRelativeTimeLast;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelAbsoluteTime;
        private DevExpress.XtraEditors.TimeEdit m_timeEditAbsoluteTimeTo;
        private DevExpress.XtraEditors.DateEdit m_dateEditAbsoluteTimeTo;
        private DevExpress.XtraEditors.LabelControl m_labelControlAbsoluteTimeTo;
        private DevExpress.XtraEditors.LabelControl m_labelControlAbsoluteTimeFrom;
        private DevExpress.XtraEditors.DateEdit m_dateEditAbsoluteTimeFrom;
        private DevExpress.XtraEditors.TimeEdit m_timeEditAbsoluteTimeFrom;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditRelativeTimeUnit;
        private DevExpress.XtraEditors.SpinEdit m_spinEditRelativeTimeNumber;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTimeConfiguration;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAllTime;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAbsoluteTime;
        private DevExpress.XtraEditors.LabelControl m_labelControlTime;
        private DevExpress.XtraEditors.CheckEdit m_checkEditRelativeTime;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnFrom;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnDuration;
        private DevExpress.Utils.ToolTipController m_toolTipController;
        private DevExpress.Utils.ImageCollection m_imageCollection;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBottom;
        private DevExpress.XtraEditors.LabelControl m_labelControlCount;
        private DevExpress.XtraEditors.LabelControl m_labelControlNext;
        private DevExpress.XtraEditors.CheckButton m_checkButtonMoreOptions;
        private DevExpress.XtraEditors.CheckedComboBoxEdit m_checkedComboBoxEditSeverities;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditMeasurements;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditPoint;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnSeverityColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit m_repositoryItemPictureEdit;
        private DevExpress.XtraEditors.LabelControl m_labelControlInformation;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelCancel;
        private DevExpress.XtraEditors.LabelControl m_labelControlLoading;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl m_labelControlRefresh;
        private DevExpress.XtraEditors.LabelControl m_labelControlBottomSeparator;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmsTimeRangeModeUserControl));
            m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            m_labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            m_selectionTableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
            m_checkButtonMoreOptions = new DevExpress.XtraEditors.CheckButton();
            m_imageCollection = new DevExpress.Utils.ImageCollection(components);
            m_labelControlNoMachinesSelected = new DevExpress.XtraEditors.LabelControl();
            m_imageComboBoxEditMachineTrains = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_gridAlarms = new DevExpress.XtraGrid.GridControl();
            m_gridViewAlarms = new DevExpress.XtraGrid.Views.Grid.GridView();
            m_gridColumnSeverityColor = new DevExpress.XtraGrid.Columns.GridColumn();
            m_repositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            m_gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            m_gridColumnFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            m_gridColumnDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            m_toolTipController = new DevExpress.Utils.ToolTipController(components);
            m_tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
            m_imageComboBoxEditMeasurements = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_imageComboBoxEditPoint = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_checkedComboBoxEditSeverities = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            m_tableLayoutPanelAbsoluteTime = new System.Windows.Forms.TableLayoutPanel();
            m_imageComboBoxEditRelativeTimeUnit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_spinEditRelativeTimeNumber = new DevExpress.XtraEditors.SpinEdit();
            m_timeEditAbsoluteTimeTo = new DevExpress.XtraEditors.TimeEdit();
            m_labelControlRelativeTimeLast = new DevExpress.XtraEditors.LabelControl();
            m_dateEditAbsoluteTimeTo = new DevExpress.XtraEditors.DateEdit();
            m_labelControlAbsoluteTimeTo = new DevExpress.XtraEditors.LabelControl();
            m_labelControlAbsoluteTimeFrom = new DevExpress.XtraEditors.LabelControl();
            m_dateEditAbsoluteTimeFrom = new DevExpress.XtraEditors.DateEdit();
            m_timeEditAbsoluteTimeFrom = new DevExpress.XtraEditors.TimeEdit();
            m_tableLayoutPanelTimeConfiguration = new System.Windows.Forms.TableLayoutPanel();
            m_checkEditAllTime = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditAbsoluteTime = new DevExpress.XtraEditors.CheckEdit();
            m_labelControlTime = new DevExpress.XtraEditors.LabelControl();
            m_checkEditRelativeTime = new DevExpress.XtraEditors.CheckEdit();
            m_labelControlSeparationLine = new DevExpress.XtraEditors.LabelControl();
            m_tableLayoutPanelCancel = new System.Windows.Forms.TableLayoutPanel();
            m_labelControlLoading = new DevExpress.XtraEditors.LabelControl();
            m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            m_tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            m_labelControlCount = new DevExpress.XtraEditors.LabelControl();
            m_labelControlNext = new DevExpress.XtraEditors.LabelControl();
            m_labelControlRefresh = new DevExpress.XtraEditors.LabelControl();
            m_labelControlBottomSeparator = new DevExpress.XtraEditors.LabelControl();
            m_tableLayoutPanelMain.SuspendLayout();
            m_selectionTableLayoutPanelOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_imageCollection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditMachineTrains.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridAlarms).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridViewAlarms).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_repositoryItemPictureEdit).BeginInit();
            m_tableLayoutPanelOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditMeasurements.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditPoint.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_checkedComboBoxEditSeverities.Properties).BeginInit();
            m_tableLayoutPanelAbsoluteTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditRelativeTimeUnit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_spinEditRelativeTimeNumber.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_timeEditAbsoluteTimeTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_dateEditAbsoluteTimeTo.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_dateEditAbsoluteTimeTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_dateEditAbsoluteTimeFrom.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_dateEditAbsoluteTimeFrom.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_timeEditAbsoluteTimeFrom.Properties).BeginInit();
            m_tableLayoutPanelTimeConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_checkEditAllTime.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_checkEditAbsoluteTime.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_checkEditRelativeTime.Properties).BeginInit();
            m_tableLayoutPanelCancel.SuspendLayout();
            m_tableLayoutPanelBottom.SuspendLayout();
            SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_labelControlInformation, 0, 4);
            m_tableLayoutPanelMain.Controls.Add(m_selectionTableLayoutPanelOptions, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_gridAlarms, 0, 2);
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelOptions, 0, 1);
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelBottom, 0, 3);
            m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            m_tableLayoutPanelMain.Name = nameof(m_tableLayoutPanelMain);
            m_tableLayoutPanelMain.RowCount = 5;
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanelMain.Size = new System.Drawing.Size(403, 371);
            m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_labelControlInformation
            // 
            m_labelControlInformation.Appearance.Font = new System.Drawing.Font("", 12.37F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_labelControlInformation.Appearance.ForeColor = System.Drawing.Color.Gray;
            m_labelControlInformation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            m_labelControlInformation.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            m_labelControlInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_labelControlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            m_labelControlInformation.Location = new System.Drawing.Point(3, 311);
            m_labelControlInformation.Name = nameof(m_labelControlInformation);
            m_labelControlInformation.Size = new System.Drawing.Size(397, 57);
            m_labelControlInformation.TabIndex = 13;
            m_labelControlInformation.Text = "";
            // 
            // m_selectionTableLayoutPanelOptions
            // 
            m_selectionTableLayoutPanelOptions.AutoSize = true;
            m_selectionTableLayoutPanelOptions.ColumnCount = 3;
            m_selectionTableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_selectionTableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_selectionTableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_selectionTableLayoutPanelOptions.Controls.Add(m_checkButtonMoreOptions, 2, 0);
            m_selectionTableLayoutPanelOptions.Controls.Add(m_labelControlNoMachinesSelected, 0, 0);
            m_selectionTableLayoutPanelOptions.Controls.Add(m_imageComboBoxEditMachineTrains, 1, 0);
            m_selectionTableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            m_selectionTableLayoutPanelOptions.Location = new System.Drawing.Point(0, 0);
            m_selectionTableLayoutPanelOptions.Margin = new System.Windows.Forms.Padding(0);
            m_selectionTableLayoutPanelOptions.Name = nameof(m_selectionTableLayoutPanelOptions);
            m_selectionTableLayoutPanelOptions.RowCount = 2;
            m_selectionTableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_selectionTableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_selectionTableLayoutPanelOptions.Size = new System.Drawing.Size(403, 26);
            m_selectionTableLayoutPanelOptions.TabIndex = 3;
            // 
            // m_checkButtonMoreOptions
            // 
            m_checkButtonMoreOptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            m_checkButtonMoreOptions.ImageIndex = 1;
            m_checkButtonMoreOptions.ImageList = m_imageCollection;
            m_checkButtonMoreOptions.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleRight;
            m_checkButtonMoreOptions.Location = new System.Drawing.Point(290, 3);
            m_checkButtonMoreOptions.Name = nameof(m_checkButtonMoreOptions);
            m_checkButtonMoreOptions.Size = new System.Drawing.Size(110, 20);
            m_checkButtonMoreOptions.TabIndex = 3;
            m_checkButtonMoreOptions.Text = "";
            m_checkButtonMoreOptions.CheckedChanged += new System.EventHandler(OnCheckButtonMoreOptionsCheckedChanged);
            // 
            // m_imageCollection
            // 
            m_imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("m_imageCollection.ImageStream");
            m_imageCollection.Images.SetKeyName(0, "");
            m_imageCollection.Images.SetKeyName(1, "");
            // 
            // m_labelControlNoMachinesSelected
            // 
            m_labelControlNoMachinesSelected.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlNoMachinesSelected.Enabled = false;
            m_labelControlNoMachinesSelected.Location = new System.Drawing.Point(3, 6);
            m_labelControlNoMachinesSelected.Name = nameof(m_labelControlNoMachinesSelected);
            m_labelControlNoMachinesSelected.Size = new System.Drawing.Size(98, 13);
            m_labelControlNoMachinesSelected.TabIndex = 1;
            m_labelControlNoMachinesSelected.Text = "";
            // 
            // m_imageComboBoxEditMachineTrains
            // 
            m_imageComboBoxEditMachineTrains.Dock = System.Windows.Forms.DockStyle.Fill;
            m_imageComboBoxEditMachineTrains.Location = new System.Drawing.Point(107, 3);
            m_imageComboBoxEditMachineTrains.Name = nameof(m_imageComboBoxEditMachineTrains);
            m_imageComboBoxEditMachineTrains.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_imageComboBoxEditMachineTrains.Properties.SelectedValueChanged += new System.EventHandler(OnImageComboBoxEditMachineTrainsSelectedValueChanged);
            m_imageComboBoxEditMachineTrains.Size = new System.Drawing.Size(177, 20);
            m_imageComboBoxEditMachineTrains.TabIndex = 2;
            // 
            // m_gridAlarms
            // 
            m_gridAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            m_gridAlarms.Location = new System.Drawing.Point(3, 264);
            m_gridAlarms.MainView = m_gridViewAlarms;
            m_gridAlarms.Name = nameof(m_gridAlarms);
            m_gridAlarms.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { m_repositoryItemPictureEdit });
            m_gridAlarms.Size = new System.Drawing.Size(397, 22);
            m_gridAlarms.TabIndex = 9;
            m_gridAlarms.ToolTipController = m_toolTipController;
            m_gridAlarms.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridViewAlarms });
            // 
            // m_gridViewAlarms
            // 
            m_gridViewAlarms.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { m_gridColumnSeverityColor, m_gridColumnName, m_gridColumnFrom, m_gridColumnDuration });
            m_gridViewAlarms.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            m_gridViewAlarms.GridControl = m_gridAlarms;
            m_gridViewAlarms.Name = nameof(m_gridViewAlarms);
            m_gridViewAlarms.OptionsBehavior.Editable = false;
            m_gridViewAlarms.OptionsFilter.AllowFilterEditor = false;
            m_gridViewAlarms.OptionsMenu.EnableColumnMenu = false;
            m_gridViewAlarms.OptionsMenu.EnableFooterMenu = false;
            m_gridViewAlarms.OptionsMenu.EnableGroupPanelMenu = false;
            m_gridViewAlarms.OptionsPrint.PrintHorzLines = false;
            m_gridViewAlarms.OptionsPrint.PrintVertLines = false;
            m_gridViewAlarms.OptionsSelection.EnableAppearanceFocusedCell = false;
            m_gridViewAlarms.OptionsSelection.MultiSelect = true;
            m_gridViewAlarms.OptionsView.ShowColumnHeaders = false;
            m_gridViewAlarms.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            m_gridViewAlarms.OptionsView.ShowGroupPanel = false;
            m_gridViewAlarms.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            m_gridViewAlarms.OptionsView.ShowIndicator = false;
            m_gridViewAlarms.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            m_gridViewAlarms.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(OnGridViewAlarmsCustomDrawCell);
            m_gridViewAlarms.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(OnGridViewAlarmsPopupMenuShowing);
            m_gridViewAlarms.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(OnGridViewAlarmsDrawEmptyForeground);
            // 
            // m_gridColumnSeverityColor
            // 
            m_gridColumnSeverityColor.ColumnEdit = m_repositoryItemPictureEdit;
            m_gridColumnSeverityColor.FieldName = "";
            m_gridColumnSeverityColor.Name = nameof(m_gridColumnSeverityColor);
            m_gridColumnSeverityColor.OptionsColumn.AllowFocus = false;
            m_gridColumnSeverityColor.OptionsColumn.FixedWidth = true;
            m_gridColumnSeverityColor.OptionsColumn.ReadOnly = true;
            m_gridColumnSeverityColor.OptionsColumn.ShowCaption = false;
            m_gridColumnSeverityColor.Visible = true;
            m_gridColumnSeverityColor.VisibleIndex = 0;
            m_gridColumnSeverityColor.Width = 24;
            // 
            // m_repositoryItemPictureEdit
            // 
            m_repositoryItemPictureEdit.Name = nameof(m_repositoryItemPictureEdit);
            // 
            // m_gridColumnName
            // 
            m_gridColumnName.Caption = "";
            m_gridColumnName.FieldName = "";
            m_gridColumnName.Name = nameof(m_gridColumnName);
            m_gridColumnName.Visible = true;
            m_gridColumnName.VisibleIndex = 1;
            m_gridColumnName.Width = 122;
            // 
            // m_gridColumnFrom
            // 
            m_gridColumnFrom.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(95, 95, 95);
            m_gridColumnFrom.AppearanceCell.Options.UseForeColor = true;
            m_gridColumnFrom.Caption = "";
            m_gridColumnFrom.FieldName = "";
            m_gridColumnFrom.Name = nameof(m_gridColumnFrom);
            m_gridColumnFrom.Visible = true;
            m_gridColumnFrom.VisibleIndex = 2;
            m_gridColumnFrom.Width = 122;
            // 
            // m_gridColumnDuration
            // 
            m_gridColumnDuration.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(95, 95, 95);
            m_gridColumnDuration.AppearanceCell.Options.UseForeColor = true;
            m_gridColumnDuration.Caption = "";
            m_gridColumnDuration.FieldName = "";
            m_gridColumnDuration.Name = nameof(m_gridColumnDuration);
            m_gridColumnDuration.Visible = true;
            m_gridColumnDuration.VisibleIndex = 3;
            m_gridColumnDuration.Width = 127;
            // 
            // m_toolTipController
            // 
            m_toolTipController.AllowHtmlText = true;
            m_toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(OnToolTipControllerGetActiveObjectInfo);
            // 
            // m_tableLayoutPanelOptions
            // 
            m_tableLayoutPanelOptions.AutoSize = true;
            m_tableLayoutPanelOptions.ColumnCount = 1;
            m_tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelOptions.Controls.Add(m_imageComboBoxEditMeasurements, 0, 1);
            m_tableLayoutPanelOptions.Controls.Add(m_imageComboBoxEditPoint, 0, 0);
            m_tableLayoutPanelOptions.Controls.Add(m_checkedComboBoxEditSeverities, 0, 2);
            m_tableLayoutPanelOptions.Controls.Add(m_tableLayoutPanelAbsoluteTime, 0, 5);
            m_tableLayoutPanelOptions.Controls.Add(m_tableLayoutPanelTimeConfiguration, 0, 4);
            m_tableLayoutPanelOptions.Controls.Add(m_labelControlSeparationLine, 0, 3);
            m_tableLayoutPanelOptions.Controls.Add(m_tableLayoutPanelCancel, 0, 6);
            m_tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelOptions.Location = new System.Drawing.Point(0, 26);
            m_tableLayoutPanelOptions.Margin = new System.Windows.Forms.Padding(0);
            m_tableLayoutPanelOptions.Name = nameof(m_tableLayoutPanelOptions);
            m_tableLayoutPanelOptions.RowCount = 7;
            m_tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelOptions.Size = new System.Drawing.Size(403, 235);
            m_tableLayoutPanelOptions.TabIndex = 5;
            // 
            // m_imageComboBoxEditMeasurements
            // 
            m_imageComboBoxEditMeasurements.Dock = System.Windows.Forms.DockStyle.Fill;
            m_imageComboBoxEditMeasurements.Location = new System.Drawing.Point(3, 29);
            m_imageComboBoxEditMeasurements.Name = nameof(m_imageComboBoxEditMeasurements);
            m_imageComboBoxEditMeasurements.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_imageComboBoxEditMeasurements.Properties.NullText = "";
            m_imageComboBoxEditMeasurements.Size = new System.Drawing.Size(397, 20);
            m_imageComboBoxEditMeasurements.TabIndex = 12;
            m_imageComboBoxEditMeasurements.SelectedValueChanged += new System.EventHandler(OnImageComboBoxEditMeasurementsSelectedValueChanged);
            // 
            // m_imageComboBoxEditPoint
            // 
            m_imageComboBoxEditPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            m_imageComboBoxEditPoint.Location = new System.Drawing.Point(3, 3);
            m_imageComboBoxEditPoint.Name = nameof(m_imageComboBoxEditPoint);
            m_imageComboBoxEditPoint.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_imageComboBoxEditPoint.Properties.NullText = "";
            m_imageComboBoxEditPoint.Size = new System.Drawing.Size(397, 20);
            m_imageComboBoxEditPoint.TabIndex = 11;
            m_imageComboBoxEditPoint.SelectedValueChanged += new System.EventHandler(OnImageComboBoxEditPointSelectedValueChanged);
            // 
            // m_checkedComboBoxEditSeverities
            // 
            m_checkedComboBoxEditSeverities.Dock = System.Windows.Forms.DockStyle.Fill;
            m_checkedComboBoxEditSeverities.Location = new System.Drawing.Point(3, 55);
            m_checkedComboBoxEditSeverities.Name = nameof(m_checkedComboBoxEditSeverities);
            m_checkedComboBoxEditSeverities.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_checkedComboBoxEditSeverities.Properties.PopupSizeable = false;
            m_checkedComboBoxEditSeverities.Properties.ShowButtons = false;
            m_checkedComboBoxEditSeverities.Properties.ShowPopupCloseButton = false;
            m_checkedComboBoxEditSeverities.Size = new System.Drawing.Size(397, 20);
            m_checkedComboBoxEditSeverities.TabIndex = 10;
            // 
            // m_tableLayoutPanelAbsoluteTime
            // 
            m_tableLayoutPanelAbsoluteTime.AutoSize = true;
            m_tableLayoutPanelAbsoluteTime.ColumnCount = 3;
            m_tableLayoutPanelOptions.SetColumnSpan(m_tableLayoutPanelAbsoluteTime, 4);
            m_tableLayoutPanelAbsoluteTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelAbsoluteTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tableLayoutPanelAbsoluteTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tableLayoutPanelAbsoluteTime.Controls.Add(m_imageComboBoxEditRelativeTimeUnit, 2, 0);
            m_tableLayoutPanelAbsoluteTime.Controls.Add(m_spinEditRelativeTimeNumber, 1, 0);
            m_tableLayoutPanelAbsoluteTime.Controls.Add(m_timeEditAbsoluteTimeTo, 2, 2);
            m_tableLayoutPanelAbsoluteTime.Controls.Add(m_labelControlRelativeTimeLast, 0, 0);
            m_tableLayoutPanelAbsoluteTime.Controls.Add(m_dateEditAbsoluteTimeTo, 1, 2);
            m_tableLayoutPanelAbsoluteTime.Controls.Add(m_labelControlAbsoluteTimeTo, 0, 2);
            m_tableLayoutPanelAbsoluteTime.Controls.Add(m_labelControlAbsoluteTimeFrom, 0, 1);
            m_tableLayoutPanelAbsoluteTime.Controls.Add(m_dateEditAbsoluteTimeFrom, 1, 1);
            m_tableLayoutPanelAbsoluteTime.Controls.Add(m_timeEditAbsoluteTimeFrom, 2, 1);
            m_tableLayoutPanelAbsoluteTime.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelAbsoluteTime.Location = new System.Drawing.Point(0, 122);
            m_tableLayoutPanelAbsoluteTime.Margin = new System.Windows.Forms.Padding(0);
            m_tableLayoutPanelAbsoluteTime.Name = nameof(m_tableLayoutPanelAbsoluteTime);
            m_tableLayoutPanelAbsoluteTime.RowCount = 3;
            m_tableLayoutPanelAbsoluteTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelAbsoluteTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelAbsoluteTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelAbsoluteTime.Size = new System.Drawing.Size(403, 78);
            m_tableLayoutPanelAbsoluteTime.TabIndex = 7;
            // 
            // m_imageComboBoxEditRelativeTimeUnit
            // 
            m_imageComboBoxEditRelativeTimeUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            m_imageComboBoxEditRelativeTimeUnit.Location = new System.Drawing.Point(219, 3);
            m_imageComboBoxEditRelativeTimeUnit.Name = nameof(m_imageComboBoxEditRelativeTimeUnit);
            m_imageComboBoxEditRelativeTimeUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_imageComboBoxEditRelativeTimeUnit.Size = new System.Drawing.Size(181, 20);
            m_imageComboBoxEditRelativeTimeUnit.TabIndex = 10;
            m_imageComboBoxEditRelativeTimeUnit.SelectedValueChanged += new System.EventHandler(OnImageComboBoxEditRelativeTimeUnitSelectedValueChanged);
            // 
            // m_spinEditRelativeTimeNumber
            // 
            m_spinEditRelativeTimeNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            m_spinEditRelativeTimeNumber.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            m_spinEditRelativeTimeNumber.Location = new System.Drawing.Point(33, 3);
            m_spinEditRelativeTimeNumber.Name = nameof(m_spinEditRelativeTimeNumber);
            m_spinEditRelativeTimeNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            m_spinEditRelativeTimeNumber.Properties.EditValueChangedDelay = 500;
            m_spinEditRelativeTimeNumber.Properties.IsFloatValue = false;
            m_spinEditRelativeTimeNumber.Properties.Mask.EditMask = "";
            m_spinEditRelativeTimeNumber.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
            m_spinEditRelativeTimeNumber.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            m_spinEditRelativeTimeNumber.Properties.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnSpinEditRelativeTimeNumberEditValueChanging);
            m_spinEditRelativeTimeNumber.Size = new System.Drawing.Size(180, 20);
            m_spinEditRelativeTimeNumber.TabIndex = 9;
            // 
            // m_timeEditAbsoluteTimeTo
            // 
            m_timeEditAbsoluteTimeTo.Dock = System.Windows.Forms.DockStyle.Fill;
            m_timeEditAbsoluteTimeTo.EditValue = new System.DateTime(0L);
            m_timeEditAbsoluteTimeTo.Location = new System.Drawing.Point(219, 55);
            m_timeEditAbsoluteTimeTo.Name = nameof(m_timeEditAbsoluteTimeTo);
            m_timeEditAbsoluteTimeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            m_timeEditAbsoluteTimeTo.Properties.DisplayFormat.FormatString = "";
            m_timeEditAbsoluteTimeTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            m_timeEditAbsoluteTimeTo.Properties.EditFormat.FormatString = "";
            m_timeEditAbsoluteTimeTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            m_timeEditAbsoluteTimeTo.Properties.Mask.UseMaskAsDisplayFormat = true;
            m_timeEditAbsoluteTimeTo.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(OnBeforeShowMenu);
            m_timeEditAbsoluteTimeTo.Properties.Validating += new System.ComponentModel.CancelEventHandler(OnTimeEditAbsoluteTimeToValidating);
            m_timeEditAbsoluteTimeTo.Size = new System.Drawing.Size(181, 20);
            m_timeEditAbsoluteTimeTo.TabIndex = 8;
            // 
            // m_labelControlRelativeTimeLast
            // 
            m_labelControlRelativeTimeLast.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlRelativeTimeLast.Location = new System.Drawing.Point(3, 6);
            m_labelControlRelativeTimeLast.Name = nameof(m_labelControlRelativeTimeLast);
            m_labelControlRelativeTimeLast.Size = new System.Drawing.Size(20, 13);
            m_labelControlRelativeTimeLast.TabIndex = 1;
            m_labelControlRelativeTimeLast.Text = "";
            // 
            // m_dateEditAbsoluteTimeTo
            // 
            m_dateEditAbsoluteTimeTo.Dock = System.Windows.Forms.DockStyle.Fill;
            m_dateEditAbsoluteTimeTo.EditValue = null;
            m_dateEditAbsoluteTimeTo.Location = new System.Drawing.Point(33, 55);
            m_dateEditAbsoluteTimeTo.Name = nameof(m_dateEditAbsoluteTimeTo);
            m_dateEditAbsoluteTimeTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            m_dateEditAbsoluteTimeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_dateEditAbsoluteTimeTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            m_dateEditAbsoluteTimeTo.Properties.Mask.UseMaskAsDisplayFormat = true;
            m_dateEditAbsoluteTimeTo.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(OnBeforeShowMenu);
            m_dateEditAbsoluteTimeTo.Properties.Validating += new System.ComponentModel.CancelEventHandler(OnDateEditAbsoluteTimeToValidating);
            m_dateEditAbsoluteTimeTo.Size = new System.Drawing.Size(180, 20);
            m_dateEditAbsoluteTimeTo.TabIndex = 7;
            // 
            // m_labelControlAbsoluteTimeTo
            // 
            m_labelControlAbsoluteTimeTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlAbsoluteTimeTo.Location = new System.Drawing.Point(3, 58);
            m_labelControlAbsoluteTimeTo.Name = nameof(m_labelControlAbsoluteTimeTo);
            m_labelControlAbsoluteTimeTo.Size = new System.Drawing.Size(12, 13);
            m_labelControlAbsoluteTimeTo.TabIndex = 6;
            m_labelControlAbsoluteTimeTo.Text = "";
            // 
            // m_labelControlAbsoluteTimeFrom
            // 
            m_labelControlAbsoluteTimeFrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlAbsoluteTimeFrom.Location = new System.Drawing.Point(3, 32);
            m_labelControlAbsoluteTimeFrom.Name = nameof(m_labelControlAbsoluteTimeFrom);
            m_labelControlAbsoluteTimeFrom.Size = new System.Drawing.Size(24, 13);
            m_labelControlAbsoluteTimeFrom.TabIndex = 0;
            m_labelControlAbsoluteTimeFrom.Text = "";
            // 
            // m_dateEditAbsoluteTimeFrom
            // 
            m_dateEditAbsoluteTimeFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            m_dateEditAbsoluteTimeFrom.EditValue = null;
            m_dateEditAbsoluteTimeFrom.Location = new System.Drawing.Point(33, 29);
            m_dateEditAbsoluteTimeFrom.Name = nameof(m_dateEditAbsoluteTimeFrom);
            m_dateEditAbsoluteTimeFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            m_dateEditAbsoluteTimeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_dateEditAbsoluteTimeFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            m_dateEditAbsoluteTimeFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
            m_dateEditAbsoluteTimeFrom.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(OnBeforeShowMenu);
            m_dateEditAbsoluteTimeFrom.Properties.Validating += new System.ComponentModel.CancelEventHandler(OnDateEditAbsoluteTimeFromValidating);
            m_dateEditAbsoluteTimeFrom.Size = new System.Drawing.Size(180, 20);
            m_dateEditAbsoluteTimeFrom.TabIndex = 1;
            // 
            // m_timeEditAbsoluteTimeFrom
            // 
            m_timeEditAbsoluteTimeFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            m_timeEditAbsoluteTimeFrom.EditValue = new System.DateTime(0L);
            m_timeEditAbsoluteTimeFrom.Location = new System.Drawing.Point(219, 29);
            m_timeEditAbsoluteTimeFrom.Name = nameof(m_timeEditAbsoluteTimeFrom);
            m_timeEditAbsoluteTimeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            m_timeEditAbsoluteTimeFrom.Properties.DisplayFormat.FormatString = "";
            m_timeEditAbsoluteTimeFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            m_timeEditAbsoluteTimeFrom.Properties.EditFormat.FormatString = "";
            m_timeEditAbsoluteTimeFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            m_timeEditAbsoluteTimeFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
            m_timeEditAbsoluteTimeFrom.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(OnBeforeShowMenu);
            m_timeEditAbsoluteTimeFrom.Properties.Validating += new System.ComponentModel.CancelEventHandler(OnTimeEditAbsoluteTimeFromValidating);
            m_timeEditAbsoluteTimeFrom.Size = new System.Drawing.Size(181, 20);
            m_timeEditAbsoluteTimeFrom.TabIndex = 5;
            // 
            // m_tableLayoutPanelTimeConfiguration
            // 
            m_tableLayoutPanelTimeConfiguration.AutoSize = true;
            m_tableLayoutPanelTimeConfiguration.ColumnCount = 4;
            m_tableLayoutPanelTimeConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelTimeConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelTimeConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelTimeConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelTimeConfiguration.Controls.Add(m_checkEditAllTime, 3, 0);
            m_tableLayoutPanelTimeConfiguration.Controls.Add(m_checkEditAbsoluteTime, 2, 0);
            m_tableLayoutPanelTimeConfiguration.Controls.Add(m_labelControlTime, 0, 0);
            m_tableLayoutPanelTimeConfiguration.Controls.Add(m_checkEditRelativeTime, 1, 0);
            m_tableLayoutPanelTimeConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelTimeConfiguration.Location = new System.Drawing.Point(0, 97);
            m_tableLayoutPanelTimeConfiguration.Margin = new System.Windows.Forms.Padding(0);
            m_tableLayoutPanelTimeConfiguration.Name = nameof(m_tableLayoutPanelTimeConfiguration);
            m_tableLayoutPanelTimeConfiguration.RowCount = 1;
            m_tableLayoutPanelTimeConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelTimeConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            m_tableLayoutPanelTimeConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            m_tableLayoutPanelTimeConfiguration.Size = new System.Drawing.Size(403, 25);
            m_tableLayoutPanelTimeConfiguration.TabIndex = 5;
            // 
            // m_checkEditAllTime
            // 
            m_checkEditAllTime.EditValue = true;
            m_checkEditAllTime.Location = new System.Drawing.Point(172, 3);
            m_checkEditAllTime.Name = nameof(m_checkEditAllTime);
            m_checkEditAllTime.Properties.AutoWidth = true;
            m_checkEditAllTime.Properties.Caption = "";
            m_checkEditAllTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditAllTime.Properties.RadioGroupIndex = 0;
            m_checkEditAllTime.Size = new System.Drawing.Size(33, 19);
            m_checkEditAllTime.TabIndex = 3;
            // 
            // m_checkEditAbsoluteTime
            // 
            m_checkEditAbsoluteTime.Location = new System.Drawing.Point(102, 3);
            m_checkEditAbsoluteTime.Name = nameof(m_checkEditAbsoluteTime);
            m_checkEditAbsoluteTime.Properties.AutoWidth = true;
            m_checkEditAbsoluteTime.Properties.Caption = "";
            m_checkEditAbsoluteTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditAbsoluteTime.Properties.RadioGroupIndex = 0;
            m_checkEditAbsoluteTime.Size = new System.Drawing.Size(64, 19);
            m_checkEditAbsoluteTime.TabIndex = 2;
            m_checkEditAbsoluteTime.TabStop = false;
            // 
            // m_labelControlTime
            // 
            m_labelControlTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlTime.Location = new System.Drawing.Point(3, 6);
            m_labelControlTime.Name = nameof(m_labelControlTime);
            m_labelControlTime.Size = new System.Drawing.Size(26, 13);
            m_labelControlTime.TabIndex = 0;
            m_labelControlTime.Text = "";
            // 
            // m_checkEditRelativeTime
            // 
            m_checkEditRelativeTime.Location = new System.Drawing.Point(35, 3);
            m_checkEditRelativeTime.Name = nameof(m_checkEditRelativeTime);
            m_checkEditRelativeTime.Properties.AutoWidth = true;
            m_checkEditRelativeTime.Properties.Caption = "";
            m_checkEditRelativeTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditRelativeTime.Properties.RadioGroupIndex = 0;
            m_checkEditRelativeTime.Size = new System.Drawing.Size(61, 19);
            m_checkEditRelativeTime.TabIndex = 1;
            m_checkEditRelativeTime.TabStop = false;
            // 
            // m_labelControlSeparationLine
            // 
            m_labelControlSeparationLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_labelControlSeparationLine.Dock = System.Windows.Forms.DockStyle.Fill;
            m_labelControlSeparationLine.LineVisible = true;
            m_labelControlSeparationLine.Location = new System.Drawing.Point(3, 81);
            m_labelControlSeparationLine.Name = nameof(m_labelControlSeparationLine);
            m_labelControlSeparationLine.Size = new System.Drawing.Size(397, 13);
            m_labelControlSeparationLine.TabIndex = 1;
            // 
            // m_tableLayoutPanelCancel
            // 
            m_tableLayoutPanelCancel.AutoSize = true;
            m_tableLayoutPanelCancel.ColumnCount = 2;
            m_tableLayoutPanelCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelCancel.Controls.Add(m_labelControlLoading, 0, 0);
            m_tableLayoutPanelCancel.Controls.Add(m_simpleButtonCancel, 1, 0);
            m_tableLayoutPanelCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelCancel.Location = new System.Drawing.Point(3, 203);
            m_tableLayoutPanelCancel.Name = nameof(m_tableLayoutPanelCancel);
            m_tableLayoutPanelCancel.RowCount = 1;
            m_tableLayoutPanelCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelCancel.Size = new System.Drawing.Size(397, 29);
            m_tableLayoutPanelCancel.TabIndex = 13;
            // 
            // m_labelControlLoading
            // 
            m_labelControlLoading.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlLoading.Location = new System.Drawing.Point(3, 8);
            m_labelControlLoading.Name = nameof(m_labelControlLoading);
            m_labelControlLoading.Size = new System.Drawing.Size(49, 13);
            m_labelControlLoading.TabIndex = 0;
            m_labelControlLoading.Text = "";
            m_labelControlLoading.Visible = false;
            // 
            // m_simpleButtonCancel
            // 
            m_simpleButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            m_simpleButtonCancel.Location = new System.Drawing.Point(319, 3);
            m_simpleButtonCancel.Name = nameof(m_simpleButtonCancel);
            m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonCancel.TabIndex = 1;
            m_simpleButtonCancel.Text = "";
            m_simpleButtonCancel.Visible = false;
            m_simpleButtonCancel.Click += new System.EventHandler(OnSimpleButtonCancelClick);
            // 
            // m_tableLayoutPanelBottom
            // 
            m_tableLayoutPanelBottom.AutoSize = true;
            m_tableLayoutPanelBottom.ColumnCount = 5;
            m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelBottom.Controls.Add(m_labelControlRefresh, 2, 0);
            m_tableLayoutPanelBottom.Controls.Add(m_labelControlCount, 0, 0);
            m_tableLayoutPanelBottom.Controls.Add(m_labelControlNext, 4, 0);
            m_tableLayoutPanelBottom.Controls.Add(m_labelControlBottomSeparator, 3, 0);
            m_tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 289);
            m_tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            m_tableLayoutPanelBottom.Name = nameof(m_tableLayoutPanelBottom);
            m_tableLayoutPanelBottom.RowCount = 1;
            m_tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelBottom.Size = new System.Drawing.Size(403, 19);
            m_tableLayoutPanelBottom.TabIndex = 6;
            // 
            // m_labelControlCount
            // 
            m_labelControlCount.Appearance.ForeColor = System.Drawing.Color.FromArgb(95, 95, 95);
            m_labelControlCount.Location = new System.Drawing.Point(3, 0);
            m_labelControlCount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            m_labelControlCount.Name = nameof(m_labelControlCount);
            m_labelControlCount.Size = new System.Drawing.Size(87, 13);
            m_labelControlCount.TabIndex = 0;
            m_labelControlCount.Text = "";
            // 
            // m_labelControlNext
            // 
            m_labelControlNext.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Underline);
            m_labelControlNext.Appearance.ForeColor = System.Drawing.Color.Blue;
            m_labelControlNext.Cursor = System.Windows.Forms.Cursors.Hand;
            m_labelControlNext.Location = new System.Drawing.Point(336, 0);
            m_labelControlNext.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            m_labelControlNext.Name = nameof(m_labelControlNext);
            m_labelControlNext.Size = new System.Drawing.Size(64, 13);
            m_labelControlNext.TabIndex = 0;
            m_labelControlNext.Text = "";
            m_labelControlNext.Click += new System.EventHandler(OnLabelControlNextClick);
            // 
            // m_labelControlRefresh
            // 
            m_labelControlRefresh.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Underline);
            m_labelControlRefresh.Appearance.ForeColor = System.Drawing.Color.Blue;
            m_labelControlRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            m_labelControlRefresh.Location = new System.Drawing.Point(276, 0);
            m_labelControlRefresh.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            m_labelControlRefresh.Name = nameof(m_labelControlRefresh);
            m_labelControlRefresh.Size = new System.Drawing.Size(38, 13);
            m_labelControlRefresh.TabIndex = 3;
            m_labelControlRefresh.Text = "";
            m_labelControlRefresh.Click += new System.EventHandler(OnLabelControlRefreshClick);
            // 
            // m_labelControlBottomSeparator
            // 
            m_labelControlBottomSeparator.Location = new System.Drawing.Point(320, 0);
            m_labelControlBottomSeparator.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            m_labelControlBottomSeparator.Name = nameof(m_labelControlBottomSeparator);
            m_labelControlBottomSeparator.Size = new System.Drawing.Size(10, 13);
            m_labelControlBottomSeparator.TabIndex = 4;
            m_labelControlBottomSeparator.Text = "";
            // 
            // AlarmsTimeRangeModeUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMain);
            MinimumSize = new System.Drawing.Size(200, 200);
            Name = nameof(AlarmsTimeRangeModeUserControl);
            Size = new System.Drawing.Size(403, 371);
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            m_selectionTableLayoutPanelOptions.ResumeLayout(false);
            m_selectionTableLayoutPanelOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_imageCollection).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditMachineTrains.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridAlarms).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridViewAlarms).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_repositoryItemPictureEdit).EndInit();
            m_tableLayoutPanelOptions.ResumeLayout(false);
            m_tableLayoutPanelOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditMeasurements.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditPoint.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_checkedComboBoxEditSeverities.Properties).EndInit();
            m_tableLayoutPanelAbsoluteTime.ResumeLayout(false);
            m_tableLayoutPanelAbsoluteTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditRelativeTimeUnit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_spinEditRelativeTimeNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_timeEditAbsoluteTimeTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_dateEditAbsoluteTimeTo.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_dateEditAbsoluteTimeTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_dateEditAbsoluteTimeFrom.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_dateEditAbsoluteTimeFrom.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_timeEditAbsoluteTimeFrom.Properties).EndInit();
            m_tableLayoutPanelTimeConfiguration.ResumeLayout(false);
            m_tableLayoutPanelTimeConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_checkEditAllTime.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_checkEditAbsoluteTime.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_checkEditRelativeTime.Properties).EndInit();
            m_tableLayoutPanelCancel.ResumeLayout(false);
            m_tableLayoutPanelCancel.PerformLayout();
            m_tableLayoutPanelBottom.ResumeLayout(false);
            m_tableLayoutPanelBottom.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
