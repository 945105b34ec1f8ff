using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
public partial class DmsXmsiProfinetPublishedMeasurements
{
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        DevExpress.XtraGrid.GridLevelNode gridLevelNode = new DevExpress.XtraGrid.GridLevelNode();
        System.ComponentModel.ComponentResourceManager resources = new(typeof(DmsXmsiProfinetPublishedMeasurements));
        m_gridViewMemoryMap = new DevExpress.XtraGrid.Views.Grid.GridView();
        m_gridColumnAddress = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemTextEditAddress = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        m_gridColumnBitNumber = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemComboBoxBitNumber = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        m_gridColumnMeasurement = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemButtonMeasurement = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        m_gridColumnUnit = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemImageComboBoxUnit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        m_gridColumnQualifier = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemImageComboBoxQualifier = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        m_gridColumnDataType = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemImageComboBoxDataType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        m_gridColumnByteOrder = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemImageComboBoxByteOrder = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        m_gridColumnMinFieldbusValue = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemTextEditMinFieldbusValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        m_gridColumnMinEngValue = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemTextEditMinEngValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        m_gridColumnMaxFieldbusValue = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemTextEditMaxFieldbusValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        m_gridColumnMaxEngValue = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemTextEditMaxEngValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        m_gridColumnDecodeFactor = new DevExpress.XtraGrid.Columns.GridColumn();
        m_gridColumnDecodeOffset = new DevExpress.XtraGrid.Columns.GridColumn();
        m_gridColumnSortId = new DevExpress.XtraGrid.Columns.GridColumn();
        m_gridControl = new DevExpress.XtraGrid.GridControl();
        m_gridViewSlot = new DevExpress.XtraGrid.Views.Grid.GridView();
        m_gridColumnSlotNumber = new DevExpress.XtraGrid.Columns.GridColumn();
        m_gridColumnSlotEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemCheckEditSlotEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        m_gridColumnSlotType = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemImageComboBoxSlotType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        m_gridColumnSlotFormat = new DevExpress.XtraGrid.Columns.GridColumn();
        m_repositoryItemImageComboBoxSlotFormat = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        m_gridColumnSlotLength = new DevExpress.XtraGrid.Columns.GridColumn();
        m_barManager = new DevExpress.XtraBars.BarManager(components);
        m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        m_imageList = new System.Windows.Forms.ImageList(components);
        m_barButtonItemExpand = new DevExpress.XtraBars.BarButtonItem();
        m_barButtonItemCollapse = new DevExpress.XtraBars.BarButtonItem();
        m_barButtonItemShowSystemData = new DevExpress.XtraBars.BarButtonItem();
        m_repositoryItemImageComboBoxMemorySpace = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        m_toolTipController = new DevExpress.Utils.ToolTipController(components);
        m_simpleButtonReassignAddresses = new DevExpress.XtraEditors.SimpleButton();
        m_groupControlPublished = new DevExpress.XtraEditors.GroupControl();
        m_tableLayoutPanelPublished = new System.Windows.Forms.TableLayoutPanel();
        m_tableLayoutPanelPublishedControls = new System.Windows.Forms.TableLayoutPanel();
        m_checkEditMachineryView = new DevExpress.XtraEditors.CheckEdit();
        m_checkEditHardwareView = new DevExpress.XtraEditors.CheckEdit();
        m_labelControlWarningFilterNonDefaults = new DevExpress.XtraEditors.LabelControl();
        m_searchControl = new ch.AlraBex.Lantaria.Controls.SearchControl();
        m_checkEditFilterNonDefaults = new DevExpress.XtraEditors.CheckEdit();
        m_tableLayoutPanelPublishedCommand = new System.Windows.Forms.TableLayoutPanel();
        m_labelControlAdressTooltip = new DevExpress.XtraEditors.LabelControl();
        m_simpleButtonExportToCsv = new DevExpress.XtraEditors.SimpleButton();
        m_simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
        m_simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
        m_simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
        m_simpleButtonNewSlot = new DevExpress.XtraEditors.SimpleButton();
        m_popupMenuMeasurements = new DevExpress.XtraBars.PopupMenu(components);
        ((System.ComponentModel.ISupportInitialize)m_gridViewMemoryMap).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditAddress).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemComboBoxBitNumber).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemButtonMeasurement).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxUnit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxQualifier).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxDataType).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxByteOrder).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditMinFieldbusValue).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditMinEngValue).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditMaxFieldbusValue).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditMaxEngValue).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_gridViewSlot).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemCheckEditSlotEnabled).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxSlotType).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxSlotFormat).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_barManager).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxMemorySpace).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_groupControlPublished).BeginInit();
        m_groupControlPublished.SuspendLayout();
        m_tableLayoutPanelPublished.SuspendLayout();
        m_tableLayoutPanelPublishedControls.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_checkEditMachineryView.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditHardwareView.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditFilterNonDefaults.Properties).BeginInit();
        m_tableLayoutPanelPublishedCommand.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_popupMenuMeasurements).BeginInit();
        SuspendLayout();
        // 
        // m_gridViewMemoryMap
        // 
        m_gridViewMemoryMap.ColumnPanelRowHeight = 0;
        m_gridViewMemoryMap.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { m_gridColumnAddress, m_gridColumnBitNumber, m_gridColumnMeasurement, m_gridColumnUnit, m_gridColumnQualifier, m_gridColumnDataType, m_gridColumnByteOrder, m_gridColumnMinFieldbusValue, m_gridColumnMinEngValue, m_gridColumnMaxFieldbusValue, m_gridColumnMaxEngValue, m_gridColumnDecodeFactor, m_gridColumnDecodeOffset, m_gridColumnSortId });
        m_gridViewMemoryMap.DetailHeight = 808;
        m_gridViewMemoryMap.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
        m_gridViewMemoryMap.FooterPanelHeight = 0;
        m_gridViewMemoryMap.GridControl = m_gridControl;
        m_gridViewMemoryMap.GroupRowHeight = 0;
        m_gridViewMemoryMap.Name = "ActiveBitsGridView";
        m_gridViewMemoryMap.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
        m_gridViewMemoryMap.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
        m_gridViewMemoryMap.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
        m_gridViewMemoryMap.OptionsCustomization.AllowFilter = false;
        m_gridViewMemoryMap.OptionsEditForm.PopupEditFormWidth = 1599;
        m_gridViewMemoryMap.OptionsFilter.AllowFilterEditor = false;
        m_gridViewMemoryMap.OptionsLayout.Columns.AddNewColumns = false;
        m_gridViewMemoryMap.OptionsLayout.Columns.RemoveOldColumns = false;
        m_gridViewMemoryMap.OptionsMenu.ShowAutoFilterRowItem = false;
        m_gridViewMemoryMap.OptionsSelection.MultiSelect = true;
        m_gridViewMemoryMap.OptionsView.ColumnAutoWidth = false;
        m_gridViewMemoryMap.OptionsView.ShowGroupPanel = false;
        m_gridViewMemoryMap.OptionsView.ShowIndicator = false;
        m_gridViewMemoryMap.RowHeight = 0;
        m_gridViewMemoryMap.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new(m_gridColumnSortId, DevExpress.Data.ColumnSortOrder.Ascending) });
        m_gridViewMemoryMap.ViewCaption = "ActiveBitsGridView";
        m_gridViewMemoryMap.ViewCaptionHeight = 0;
        m_gridViewMemoryMap.CustomDrawCell += OnGridViewMemoryMapCustomDrawCell;
        m_gridViewMemoryMap.PopupMenuShowing += OnGridViewMemoryMapPopupMenuShowing;
        m_gridViewMemoryMap.ShowingEditor += OnGridViewMemoryMapShowingEditor;
        m_gridViewMemoryMap.FocusedRowChanged += OnGridViewMemoryMapFocusedRowChanged;
        m_gridViewMemoryMap.CustomColumnSort += OnGridViewMemoryMapCustomColumnSort;
        m_gridViewMemoryMap.CustomRowFilter += OnGridViewMemoryMapCustomRowFilter;
        m_gridViewMemoryMap.KeyDown += OnGridViewMemoryMapKeyDown;
        m_gridViewMemoryMap.MouseDown += OnGridViewMemoryMapMouseDown;
        m_gridViewMemoryMap.MouseMove += OnGridViewMemoryMapMouseMove;
        m_gridViewMemoryMap.GotFocus += OnGridViewMemoryMapGotFocus;
        m_gridViewMemoryMap.ValidatingEditor += OnGridViewMemoryMapValidatingEditor;
        // 
        // m_gridColumnAddress
        // 
        m_gridColumnAddress.Caption = "Address";
        m_gridColumnAddress.ColumnEdit = m_repositoryItemTextEditAddress;
        m_gridColumnAddress.FieldName = "Address";
        m_gridColumnAddress.MinWidth = 39;
        m_gridColumnAddress.Name = "m_gridColumnAddress";
        m_gridColumnAddress.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnAddress.Visible = true;
        m_gridColumnAddress.VisibleIndex = 0;
        m_gridColumnAddress.Width = 149;
        // 
        // m_repositoryItemTextEditAddress
        // 
        m_repositoryItemTextEditAddress.AutoHeight = false;
        m_repositoryItemTextEditAddress.Mask.EditMask = "[0-5] [0-4][0-9]{3,4}:[0-1][0-9]";
        m_repositoryItemTextEditAddress.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        m_repositoryItemTextEditAddress.Mask.UseMaskAsDisplayFormat = true;
        m_repositoryItemTextEditAddress.Name = nameof(m_repositoryItemTextEditAddress);
        // 
        // m_gridColumnBitNumber
        // 
        m_gridColumnBitNumber.Caption = "Bit Number";
        m_gridColumnBitNumber.ColumnEdit = m_repositoryItemComboBoxBitNumber;
        m_gridColumnBitNumber.DisplayFormat.FormatString = "D3";
        m_gridColumnBitNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        m_gridColumnBitNumber.FieldName = "BitNumber";
        m_gridColumnBitNumber.MinWidth = 39;
        m_gridColumnBitNumber.Name = "m_gridColumnBitNumber";
        m_gridColumnBitNumber.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnBitNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnBitNumber.Visible = true;
        m_gridColumnBitNumber.VisibleIndex = 1;
        m_gridColumnBitNumber.Width = 149;
        // 
        // m_repositoryItemComboBoxBitNumber
        // 
        m_repositoryItemComboBoxBitNumber.AutoHeight = false;
        m_repositoryItemComboBoxBitNumber.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_repositoryItemComboBoxBitNumber.Name = nameof(m_repositoryItemComboBoxBitNumber);
        m_repositoryItemComboBoxBitNumber.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        m_repositoryItemComboBoxBitNumber.EditValueChanged += OnRepositoryItemComboBoxBitNumberEditValueChanged;
        // 
        // m_gridColumnMeasurement
        // 
        m_gridColumnMeasurement.Caption = "Measurement";
        m_gridColumnMeasurement.ColumnEdit = m_repositoryItemButtonMeasurement;
        m_gridColumnMeasurement.FieldName = "Measurement";
        m_gridColumnMeasurement.MinWidth = 39;
        m_gridColumnMeasurement.Name = "m_gridColumnMeasurement";
        m_gridColumnMeasurement.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnMeasurement.Visible = true;
        m_gridColumnMeasurement.VisibleIndex = 2;
        m_gridColumnMeasurement.Width = 149;
        // 
        // m_repositoryItemButtonMeasurement
        // 
        m_repositoryItemButtonMeasurement.AutoHeight = false;
        m_repositoryItemButtonMeasurement.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new() });
        m_repositoryItemButtonMeasurement.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
        m_repositoryItemButtonMeasurement.Name = "m_repositoryItemButtonMeasurement";
        m_repositoryItemButtonMeasurement.ReadOnly = true;
        m_repositoryItemButtonMeasurement.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        m_repositoryItemButtonMeasurement.ButtonClick += OnRepositoryItemButtonMeasurementButtonClick;
        m_repositoryItemButtonMeasurement.CustomDisplayText += OnRepositoryItemButtonMeasurementCustomDisplayText;
        m_repositoryItemButtonMeasurement.DoubleClick += OnRepositoryItemButtonMeasurementDoubleClick;
        m_repositoryItemButtonMeasurement.KeyDown += OnRepositoryItemButtonMeasurementKeyDown;
        // 
        // m_gridColumnUnit
        // 
        m_gridColumnUnit.Caption = "Unit";
        m_gridColumnUnit.ColumnEdit = m_repositoryItemImageComboBoxUnit;
        m_gridColumnUnit.FieldName = "Unit";
        m_gridColumnUnit.MinWidth = 39;
        m_gridColumnUnit.Name = "m_gridColumnUnit";
        m_gridColumnUnit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        m_gridColumnUnit.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnUnit.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnUnit.Visible = true;
        m_gridColumnUnit.VisibleIndex = 3;
        m_gridColumnUnit.Width = 149;
        // 
        // m_repositoryItemImageComboBoxUnit
        // 
        m_repositoryItemImageComboBoxUnit.AutoHeight = false;
        m_repositoryItemImageComboBoxUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_repositoryItemImageComboBoxUnit.Name = "m_repositoryItemImageComboBoxUnit";
        m_repositoryItemImageComboBoxUnit.SelectedValueChanged += OnRepositoryItemImageComboBoxUnitSelectedValueChanged;
        // 
        // m_gridColumnQualifier
        // 
        m_gridColumnQualifier.Caption = "Qualifier";
        m_gridColumnQualifier.ColumnEdit = m_repositoryItemImageComboBoxQualifier;
        m_gridColumnQualifier.FieldName = "Qualifier";
        m_gridColumnQualifier.MinWidth = 39;
        m_gridColumnQualifier.Name = "m_gridColumnQualifier";
        m_gridColumnQualifier.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        m_gridColumnQualifier.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnQualifier.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnQualifier.Visible = true;
        m_gridColumnQualifier.VisibleIndex = 4;
        m_gridColumnQualifier.Width = 149;
        // 
        // m_repositoryItemImageComboBoxQualifier
        // 
        m_repositoryItemImageComboBoxQualifier.AutoHeight = false;
        m_repositoryItemImageComboBoxQualifier.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_repositoryItemImageComboBoxQualifier.Name = "m_repositoryItemImageComboBoxQualifier";
        m_repositoryItemImageComboBoxQualifier.SelectedValueChanged += OnRepositoryItemImageComboBoxQualifierSelectedValueChanged;
        // 
        // m_gridColumnDataType
        // 
        m_gridColumnDataType.Caption = "Data Type";
        m_gridColumnDataType.ColumnEdit = m_repositoryItemImageComboBoxDataType;
        m_gridColumnDataType.FieldName = "DataType";
        m_gridColumnDataType.MinWidth = 39;
        m_gridColumnDataType.Name = "m_gridColumnDataType";
        m_gridColumnDataType.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnDataType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnDataType.Visible = true;
        m_gridColumnDataType.VisibleIndex = 5;
        m_gridColumnDataType.Width = 149;
        // 
        // m_repositoryItemImageComboBoxDataType
        // 
        m_repositoryItemImageComboBoxDataType.AutoHeight = false;
        m_repositoryItemImageComboBoxDataType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_repositoryItemImageComboBoxDataType.Name = "m_repositoryItemImageComboBoxDataType";
        m_repositoryItemImageComboBoxDataType.SelectedValueChanged += OnRepositoryItemImageComboBoxDataTypeSelectedValueChanged;
        // 
        // m_gridColumnByteOrder
        // 
        m_gridColumnByteOrder.Caption = "Byte Order";
        m_gridColumnByteOrder.ColumnEdit = m_repositoryItemImageComboBoxByteOrder;
        m_gridColumnByteOrder.FieldName = "ByteOrder";
        m_gridColumnByteOrder.MinWidth = 39;
        m_gridColumnByteOrder.Name = "m_gridColumnByteOrder";
        m_gridColumnByteOrder.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnByteOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnByteOrder.Visible = true;
        m_gridColumnByteOrder.VisibleIndex = 6;
        m_gridColumnByteOrder.Width = 149;
        // 
        // m_repositoryItemImageComboBoxByteOrder
        // 
        m_repositoryItemImageComboBoxByteOrder.AutoHeight = false;
        m_repositoryItemImageComboBoxByteOrder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_repositoryItemImageComboBoxByteOrder.Name = "m_repositoryItemImageComboBoxByteOrder";
        m_repositoryItemImageComboBoxByteOrder.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
        m_repositoryItemImageComboBoxByteOrder.SelectedValueChanged += OnRepositoryItemImageComboBoxByteOrderSelectedValueChanged;
        // 
        // m_gridColumnMinFieldbusValue
        // 
        m_gridColumnMinFieldbusValue.Caption = "Min Fieldbus Value";
        m_gridColumnMinFieldbusValue.ColumnEdit = m_repositoryItemTextEditMinFieldbusValue;
        m_gridColumnMinFieldbusValue.FieldName = "MinFieldbusValue";
        m_gridColumnMinFieldbusValue.MinWidth = 39;
        m_gridColumnMinFieldbusValue.Name = "m_gridColumnMinFieldbusValue";
        m_gridColumnMinFieldbusValue.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnMinFieldbusValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnMinFieldbusValue.Visible = true;
        m_gridColumnMinFieldbusValue.VisibleIndex = 7;
        m_gridColumnMinFieldbusValue.Width = 149;
        // 
        // m_repositoryItemTextEditMinFieldbusValue
        // 
        m_repositoryItemTextEditMinFieldbusValue.AutoHeight = false;
        m_repositoryItemTextEditMinFieldbusValue.Mask.EditMask = "[+-]?\\d+(\\.\\d+)?";
        m_repositoryItemTextEditMinFieldbusValue.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        m_repositoryItemTextEditMinFieldbusValue.Name = "m_repositoryItemTextEditMinFieldbusValue";
        // 
        // m_gridColumnMinEngValue
        // 
        m_gridColumnMinEngValue.Caption = "Min Eng. Value";
        m_gridColumnMinEngValue.ColumnEdit = m_repositoryItemTextEditMinEngValue;
        m_gridColumnMinEngValue.FieldName = "MinEngValue";
        m_gridColumnMinEngValue.MinWidth = 39;
        m_gridColumnMinEngValue.Name = "m_gridColumnMinEngValue";
        m_gridColumnMinEngValue.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnMinEngValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnMinEngValue.Visible = true;
        m_gridColumnMinEngValue.VisibleIndex = 8;
        m_gridColumnMinEngValue.Width = 149;
        // 
        // m_repositoryItemTextEditMinEngValue
        // 
        m_repositoryItemTextEditMinEngValue.AutoHeight = false;
        m_repositoryItemTextEditMinEngValue.Mask.EditMask = "[+-]?\\d+(\\.\\d+)?([eE][+-]?\\d+)?";
        m_repositoryItemTextEditMinEngValue.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        m_repositoryItemTextEditMinEngValue.Name = "m_repositoryItemTextEditMinEngValue";
        // 
        // m_gridColumnMaxFieldbusValue
        // 
        m_gridColumnMaxFieldbusValue.Caption = "Max Fieldbus Value";
        m_gridColumnMaxFieldbusValue.ColumnEdit = m_repositoryItemTextEditMaxFieldbusValue;
        m_gridColumnMaxFieldbusValue.FieldName = "MaxFieldbusValue";
        m_gridColumnMaxFieldbusValue.MinWidth = 39;
        m_gridColumnMaxFieldbusValue.Name = "m_gridColumnMaxFieldbusValue";
        m_gridColumnMaxFieldbusValue.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnMaxFieldbusValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnMaxFieldbusValue.Visible = true;
        m_gridColumnMaxFieldbusValue.VisibleIndex = 9;
        m_gridColumnMaxFieldbusValue.Width = 149;
        // 
        // m_repositoryItemTextEditMaxFieldbusValue
        // 
        m_repositoryItemTextEditMaxFieldbusValue.AutoHeight = false;
        m_repositoryItemTextEditMaxFieldbusValue.Mask.EditMask = "[+-]?\\d+(\\.\\d+)?";
        m_repositoryItemTextEditMaxFieldbusValue.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        m_repositoryItemTextEditMaxFieldbusValue.Name = "m_repositoryItemTextEditMaxFieldbusValue";
        // 
        // m_gridColumnMaxEngValue
        // 
        m_gridColumnMaxEngValue.Caption = "Max Eng. Value";
        m_gridColumnMaxEngValue.ColumnEdit = m_repositoryItemTextEditMaxEngValue;
        m_gridColumnMaxEngValue.FieldName = "MaxEngValue";
        m_gridColumnMaxEngValue.MinWidth = 39;
        m_gridColumnMaxEngValue.Name = "m_gridColumnMaxEngValue";
        m_gridColumnMaxEngValue.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnMaxEngValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnMaxEngValue.Visible = true;
        m_gridColumnMaxEngValue.VisibleIndex = 10;
        m_gridColumnMaxEngValue.Width = 149;
        // 
        // m_repositoryItemTextEditMaxEngValue
        // 
        m_repositoryItemTextEditMaxEngValue.AutoHeight = false;
        m_repositoryItemTextEditMaxEngValue.Mask.EditMask = "[+-]?\\d+(\\.\\d+)?([eE][+-]?\\d+)?";
        m_repositoryItemTextEditMaxEngValue.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        m_repositoryItemTextEditMaxEngValue.Name = "m_repositoryItemTextEditMaxEngValue";
        // 
        // m_gridColumnDecodeFactor
        // 
        m_gridColumnDecodeFactor.Caption = "Decode Factor";
        m_gridColumnDecodeFactor.FieldName = "DecodeFactor";
        m_gridColumnDecodeFactor.MinWidth = 39;
        m_gridColumnDecodeFactor.Name = "m_gridColumnDecodeFactor";
        m_gridColumnDecodeFactor.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnDecodeFactor.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnDecodeFactor.Visible = true;
        m_gridColumnDecodeFactor.VisibleIndex = 11;
        m_gridColumnDecodeFactor.Width = 149;
        // 
        // m_gridColumnDecodeOffset
        // 
        m_gridColumnDecodeOffset.Caption = "Decode Offset";
        m_gridColumnDecodeOffset.FieldName = "DecodeOffset";
        m_gridColumnDecodeOffset.MinWidth = 39;
        m_gridColumnDecodeOffset.Name = "m_gridColumnDecodeOffset";
        m_gridColumnDecodeOffset.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnDecodeOffset.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        m_gridColumnDecodeOffset.Visible = true;
        m_gridColumnDecodeOffset.VisibleIndex = 12;
        m_gridColumnDecodeOffset.Width = 149;
        // 
        // m_gridColumnSortId
        // 
        m_gridColumnSortId.Caption = "SortId";
        m_gridColumnSortId.FieldName = "SortId";
        m_gridColumnSortId.MinWidth = 39;
        m_gridColumnSortId.Name = "m_gridColumnSortId";
        m_gridColumnSortId.OptionsFilter.AllowAutoFilter = false;
        m_gridColumnSortId.Width = 149;
        // 
        // m_gridControl
        // 
        m_gridControl.AllowDrop = true;
        m_gridControl.Dock = DockStyle.Fill;
        m_gridControl.EmbeddedNavigator.Margin = new Padding(7, 8, 7, 8);
        gridLevelNode.LevelTemplate = m_gridViewMemoryMap;
        gridLevelNode.RelationName = "Slot";
        m_gridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { gridLevelNode });
        m_gridControl.Location = new Point(7, 72);
        m_gridControl.MainView = m_gridViewSlot;
        m_gridControl.Margin = new Padding(7, 8, 7, 8);
        m_gridControl.MenuManager = m_barManager;
        m_gridControl.Name = nameof(m_gridControl);
        m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { m_repositoryItemImageComboBoxMemorySpace, m_repositoryItemImageComboBoxDataType, m_repositoryItemImageComboBoxByteOrder, m_repositoryItemImageComboBoxUnit, m_repositoryItemImageComboBoxQualifier, m_repositoryItemButtonMeasurement, m_repositoryItemCheckEditSlotEnabled, m_repositoryItemImageComboBoxSlotFormat, m_repositoryItemTextEditAddress, m_repositoryItemTextEditMinEngValue, m_repositoryItemTextEditMaxEngValue, m_repositoryItemComboBoxBitNumber, m_repositoryItemTextEditMaxFieldbusValue, m_repositoryItemTextEditMinFieldbusValue, m_repositoryItemImageComboBoxSlotType });
        m_gridControl.Size = new Size(1413, 740);
        m_gridControl.TabIndex = 6;
        m_gridControl.ToolTipController = m_toolTipController;
        m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridViewSlot, m_gridViewMemoryMap });
        m_gridControl.DragDrop += OnGridControlDragDrop;
        m_gridControl.DragOver += OnGridControlDragOver;
        // 
        // m_gridViewSlot
        // 
        m_gridViewSlot.ColumnPanelRowHeight = 0;
        m_gridViewSlot.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { m_gridColumnSlotNumber, m_gridColumnSlotEnabled, m_gridColumnSlotType, m_gridColumnSlotFormat, m_gridColumnSlotLength });
        m_gridViewSlot.DetailHeight = 808;
        m_gridViewSlot.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
        m_gridViewSlot.FooterPanelHeight = 0;
        m_gridViewSlot.GridControl = m_gridControl;
        m_gridViewSlot.GroupRowHeight = 0;
        m_gridViewSlot.Name = "SlotGridView";
        m_gridViewSlot.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
        m_gridViewSlot.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
        m_gridViewSlot.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
        m_gridViewSlot.OptionsCustomization.AllowFilter = false;
        m_gridViewSlot.OptionsDetail.AllowExpandEmptyDetails = true;
        m_gridViewSlot.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
        m_gridViewSlot.OptionsEditForm.PopupEditFormWidth = 1599;
        m_gridViewSlot.OptionsFilter.AllowFilterEditor = false;
        m_gridViewSlot.OptionsMenu.ShowAutoFilterRowItem = false;
        m_gridViewSlot.OptionsSelection.EnableAppearanceFocusedCell = false;
        m_gridViewSlot.OptionsSelection.MultiSelect = true;
        m_gridViewSlot.OptionsView.ColumnAutoWidth = false;
        m_gridViewSlot.OptionsView.ShowGroupPanel = false;
        m_gridViewSlot.OptionsView.ShowIndicator = false;
        m_gridViewSlot.RowHeight = 0;
        m_gridViewSlot.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new(m_gridColumnSlotNumber, DevExpress.Data.ColumnSortOrder.Ascending) });
        m_gridViewSlot.ViewCaptionHeight = 0;
        m_gridViewSlot.CustomDrawCell += OnGridViewSlotCustomDrawCell;
        m_gridViewSlot.MasterRowExpanded += OnGridViewSlotMasterRowExpanded;
        m_gridViewSlot.ShowingEditor += OnGridViewSlotShowingEditor;
        m_gridViewSlot.FocusedRowChanged += OnGridViewSlotFocusedRowChanged;
        m_gridViewSlot.CellValueChanged += OnGridViewSlotCellValueChanged;
        m_gridViewSlot.CustomColumnDisplayText += OnGridViewSlotCustomColumnDisplayText;
        m_gridViewSlot.GotFocus += OnGridViewSlotGotFocus;
        // 
        // m_gridColumnSlotNumber
        // 
        m_gridColumnSlotNumber.Caption = "Slot Number";
        m_gridColumnSlotNumber.DisplayFormat.FormatString = "{0:D3}";
        m_gridColumnSlotNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
        m_gridColumnSlotNumber.FieldName = "Number";
        m_gridColumnSlotNumber.MinWidth = 39;
        m_gridColumnSlotNumber.Name = "m_gridColumnSlotNumber";
        m_gridColumnSlotNumber.Visible = true;
        m_gridColumnSlotNumber.VisibleIndex = 0;
        m_gridColumnSlotNumber.Width = 149;
        // 
        // m_gridColumnSlotEnabled
        // 
        m_gridColumnSlotEnabled.Caption = "Enabled";
        m_gridColumnSlotEnabled.ColumnEdit = m_repositoryItemCheckEditSlotEnabled;
        m_gridColumnSlotEnabled.FieldName = "IsEnabled";
        m_gridColumnSlotEnabled.MinWidth = 39;
        m_gridColumnSlotEnabled.Name = "m_gridColumnSlotEnabled";
        m_gridColumnSlotEnabled.Visible = true;
        m_gridColumnSlotEnabled.VisibleIndex = 1;
        m_gridColumnSlotEnabled.Width = 149;
        // 
        // m_repositoryItemCheckEditSlotEnabled
        // 
        m_repositoryItemCheckEditSlotEnabled.AutoHeight = false;
        m_repositoryItemCheckEditSlotEnabled.Caption = "";
        m_repositoryItemCheckEditSlotEnabled.Name = "m_repositoryItemCheckEditSlotEnabled";
        m_repositoryItemCheckEditSlotEnabled.CheckedChanged += OnRepositoryItemCheckEditSlotEnabledCheckedChanged;
        // 
        // m_gridColumnSlotType
        // 
        m_gridColumnSlotType.Caption = "Type";
        m_gridColumnSlotType.ColumnEdit = m_repositoryItemImageComboBoxSlotType;
        m_gridColumnSlotType.FieldName = "Type";
        m_gridColumnSlotType.MinWidth = 39;
        m_gridColumnSlotType.Name = "m_gridColumnSlotType";
        m_gridColumnSlotType.OptionsColumn.ReadOnly = true;
        m_gridColumnSlotType.Visible = true;
        m_gridColumnSlotType.VisibleIndex = 2;
        m_gridColumnSlotType.Width = 149;
        // 
        // m_repositoryItemImageComboBoxSlotType
        // 
        m_repositoryItemImageComboBoxSlotType.AutoHeight = false;
        m_repositoryItemImageComboBoxSlotType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_repositoryItemImageComboBoxSlotType.Name = "m_repositoryItemImageComboBoxSlotType";
        // 
        // m_gridColumnSlotFormat
        // 
        m_gridColumnSlotFormat.Caption = "Format";
        m_gridColumnSlotFormat.ColumnEdit = m_repositoryItemImageComboBoxSlotFormat;
        m_gridColumnSlotFormat.FieldName = "Format";
        m_gridColumnSlotFormat.MinWidth = 39;
        m_gridColumnSlotFormat.Name = "m_gridColumnSlotFormat";
        m_gridColumnSlotFormat.Visible = true;
        m_gridColumnSlotFormat.VisibleIndex = 3;
        m_gridColumnSlotFormat.Width = 149;
        // 
        // m_repositoryItemImageComboBoxSlotFormat
        // 
        m_repositoryItemImageComboBoxSlotFormat.AutoHeight = false;
        m_repositoryItemImageComboBoxSlotFormat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_repositoryItemImageComboBoxSlotFormat.Name = "m_repositoryItemImageComboBoxSlotFormat";
        m_repositoryItemImageComboBoxSlotFormat.SelectedValueChanged += OnRepositoryItemImageComboBoxSlotFormatSelectedValueChanged;
        // 
        // m_gridColumnSlotLength
        // 
        m_gridColumnSlotLength.Caption = "Length";
        m_gridColumnSlotLength.FieldName = "Length";
        m_gridColumnSlotLength.MinWidth = 39;
        m_gridColumnSlotLength.Name = "gridColumnSlotLength";
        m_gridColumnSlotLength.Visible = true;
        m_gridColumnSlotLength.VisibleIndex = 4;
        m_gridColumnSlotLength.Width = 149;
        // 
        // m_barManager
        // 
        m_barManager.DockControls.Add(m_barDockControlTop);
        m_barManager.DockControls.Add(m_barDockControlBottom);
        m_barManager.DockControls.Add(m_barDockControlLeft);
        m_barManager.DockControls.Add(m_barDockControlRight);
        m_barManager.Form = this;
        m_barManager.Images = m_imageList;
        m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { m_barButtonItemExpand, m_barButtonItemCollapse, m_barButtonItemShowSystemData });
        m_barManager.MaxItemId = 7;
        // 
        // m_barDockControlTop
        // 
        m_barDockControlTop.CausesValidation = false;
        m_barDockControlTop.Dock = DockStyle.Top;
        m_barDockControlTop.Location = new Point(0, 0);
        m_barDockControlTop.Manager = m_barManager;
        m_barDockControlTop.Margin = new Padding(7, 8, 7, 8);
        m_barDockControlTop.Size = new Size(1433, 0);
        // 
        // m_barDockControlBottom
        // 
        m_barDockControlBottom.CausesValidation = false;
        m_barDockControlBottom.Dock = DockStyle.Bottom;
        m_barDockControlBottom.Location = new Point(0, 930);
        m_barDockControlBottom.Manager = m_barManager;
        m_barDockControlBottom.Margin = new Padding(7, 8, 7, 8);
        m_barDockControlBottom.Size = new Size(1433, 0);
        // 
        // m_barDockControlLeft
        // 
        m_barDockControlLeft.CausesValidation = false;
        m_barDockControlLeft.Dock = DockStyle.Left;
        m_barDockControlLeft.Location = new Point(0, 0);
        m_barDockControlLeft.Manager = m_barManager;
        m_barDockControlLeft.Margin = new Padding(7, 8, 7, 8);
        m_barDockControlLeft.Size = new Size(0, 930);
        // 
        // m_barDockControlRight
        // 
        m_barDockControlRight.CausesValidation = false;
        m_barDockControlRight.Dock = DockStyle.Right;
        m_barDockControlRight.Location = new Point(1433, 0);
        m_barDockControlRight.Manager = m_barManager;
        m_barDockControlRight.Margin = new Padding(7, 8, 7, 8);
        m_barDockControlRight.Size = new Size(0, 930);
        // 
        // m_imageList
        // 
        m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
        m_imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
        m_imageList.TransparentColor = Color.Transparent;
        m_imageList.Images.SetKeyName(0, "Collapse");
        m_imageList.Images.SetKeyName(1, "Expand");
        m_imageList.Images.SetKeyName(2, "Warning");
        // 
        // m_barButtonItemExpand
        // 
        m_barButtonItemExpand.Caption = "Expand All";
        m_barButtonItemExpand.Id = 0;
        m_barButtonItemExpand.ImageOptions.ImageIndex = 0;
        m_barButtonItemExpand.Name = "expandAllToolStripMenuItem";
        // 
        // m_barButtonItemCollapse
        // 
        m_barButtonItemCollapse.Caption = "Collapse All";
        m_barButtonItemCollapse.Id = 2;
        m_barButtonItemCollapse.ImageOptions.ImageIndex = 1;
        m_barButtonItemCollapse.Name = "collapseAllToolStripMenuItem";
        // 
        // m_barButtonItemShowSystemData
        // 
        m_barButtonItemShowSystemData.Caption = "Show System Data";
        m_barButtonItemShowSystemData.Id = 3;
        m_barButtonItemShowSystemData.Name = "showSystemDataToolStripMenuItem";
        // 
        // m_repositoryItemImageComboBoxMemorySpace
        // 
        m_repositoryItemImageComboBoxMemorySpace.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph) });
        m_repositoryItemImageComboBoxMemorySpace.Name = nameof(m_repositoryItemImageComboBoxMemorySpace);
        // 
        // m_toolTipController
        // 
        m_toolTipController.GetActiveObjectInfo += OnToolTipControllerGetActiveObjectInfo;
        // 
        // m_simpleButtonReassignAddresses
        // 
        m_simpleButtonReassignAddresses.Location = new Point(7, 8);
        m_simpleButtonReassignAddresses.Margin = new Padding(7, 8, 7, 8);
        m_simpleButtonReassignAddresses.Name = nameof(m_simpleButtonReassignAddresses);
        m_simpleButtonReassignAddresses.Size = new Size(249, 52);
        m_simpleButtonReassignAddresses.TabIndex = 0;
        m_simpleButtonReassignAddresses.Text = "Reassign Bit-addresses";
        m_simpleButtonReassignAddresses.Click += OnSimpleButtonReassignAddressesClick;
        // 
        // m_groupControlPublished
        // 
        m_groupControlPublished.Controls.Add(m_tableLayoutPanelPublished);
        m_groupControlPublished.Dock = DockStyle.Fill;
        m_groupControlPublished.Location = new Point(0, 0);
        m_groupControlPublished.Margin = new Padding(7, 8, 7, 8);
        m_groupControlPublished.Name = nameof(m_groupControlPublished);
        m_groupControlPublished.Size = new Size(1433, 930);
        m_groupControlPublished.TabIndex = 14;
        m_groupControlPublished.Text = "Published data";
        // 
        // m_tableLayoutPanelPublished
        // 
        m_tableLayoutPanelPublished.AutoSize = true;
        m_tableLayoutPanelPublished.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        m_tableLayoutPanelPublished.ColumnCount = 1;
        m_tableLayoutPanelPublished.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelPublished.Controls.Add(m_tableLayoutPanelPublishedControls, 0, 0);
        m_tableLayoutPanelPublished.Controls.Add(m_tableLayoutPanelPublishedCommand, 0, 2);
        m_tableLayoutPanelPublished.Controls.Add(m_gridControl, 0, 1);
        m_tableLayoutPanelPublished.Dock = DockStyle.Fill;
        m_tableLayoutPanelPublished.Location = new Point(3, 39);
        m_tableLayoutPanelPublished.Margin = new Padding(0);
        m_tableLayoutPanelPublished.Name = "tableLayoutPanelMemoryMap";
        m_tableLayoutPanelPublished.RowCount = 3;
        m_tableLayoutPanelPublished.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelPublished.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelPublished.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelPublished.Size = new Size(1427, 888);
        m_tableLayoutPanelPublished.TabIndex = 5;
        // 
        // m_tableLayoutPanelPublishedControls
        // 
        m_tableLayoutPanelPublishedControls.AutoSize = true;
        m_tableLayoutPanelPublishedControls.ColumnCount = 6;
        m_tableLayoutPanelPublishedControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelPublishedControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelPublishedControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelPublishedControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelPublishedControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 249F));
        m_tableLayoutPanelPublishedControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 362F));
        m_tableLayoutPanelPublishedControls.Controls.Add(m_checkEditMachineryView, 0, 0);
        m_tableLayoutPanelPublishedControls.Controls.Add(m_checkEditHardwareView, 1, 0);
        m_tableLayoutPanelPublishedControls.Controls.Add(m_labelControlWarningFilterNonDefaults, 3, 0);
        m_tableLayoutPanelPublishedControls.Controls.Add(m_searchControl, 5, 0);
        m_tableLayoutPanelPublishedControls.Controls.Add(m_checkEditFilterNonDefaults, 4, 0);
        m_tableLayoutPanelPublishedControls.Dock = DockStyle.Fill;
        m_tableLayoutPanelPublishedControls.Location = new Point(0, 0);
        m_tableLayoutPanelPublishedControls.Margin = new Padding(0);
        m_tableLayoutPanelPublishedControls.Name = "tableLayoutPanelMemoryMapControls";
        m_tableLayoutPanelPublishedControls.RowCount = 1;
        m_tableLayoutPanelPublishedControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
        m_tableLayoutPanelPublishedControls.Size = new Size(1427, 64);
        m_tableLayoutPanelPublishedControls.TabIndex = 0;
        // 
        // m_checkEditMachineryView
        // 
        m_checkEditMachineryView.Anchor = AnchorStyles.Left;
        m_checkEditMachineryView.EditValue = true;
        m_checkEditMachineryView.Location = new Point(7, 14);
        m_checkEditMachineryView.Margin = new Padding(7, 8, 7, 8);
        m_checkEditMachineryView.Name = nameof(m_checkEditMachineryView);
        m_checkEditMachineryView.Properties.Caption = "Machinery View";
        m_checkEditMachineryView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UnsortedRadio;
        m_checkEditMachineryView.Properties.RadioGroupIndex = 1;
        m_checkEditMachineryView.Size = new Size(201, 35);
        m_checkEditMachineryView.TabIndex = 3;
        m_checkEditMachineryView.CheckedChanged += OnCheckEditMachineryViewCheckedChange;
        // 
        // m_checkEditHardwareView
        // 
        m_checkEditHardwareView.Anchor = AnchorStyles.Left;
        m_checkEditHardwareView.Location = new Point(222, 14);
        m_checkEditHardwareView.Margin = new Padding(7, 8, 7, 8);
        m_checkEditHardwareView.Name = nameof(m_checkEditHardwareView);
        m_checkEditHardwareView.Properties.Caption = "Hardware View";
        m_checkEditHardwareView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UnsortedRadio;
        m_checkEditHardwareView.Properties.RadioGroupIndex = 1;
        m_checkEditHardwareView.Size = new Size(201, 35);
        m_checkEditHardwareView.TabIndex = 4;
        m_checkEditHardwareView.TabStop = false;
        // 
        // m_labelControlWarningFilterNonDefaults
        // 
        m_labelControlWarningFilterNonDefaults.Anchor = AnchorStyles.Right;
        m_labelControlWarningFilterNonDefaults.Appearance.ImageIndex = 2;
        m_labelControlWarningFilterNonDefaults.Appearance.ImageList = m_imageList;
        m_labelControlWarningFilterNonDefaults.Appearance.Options.UseImageIndex = true;
        m_labelControlWarningFilterNonDefaults.Appearance.Options.UseImageList = true;
        m_labelControlWarningFilterNonDefaults.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_labelControlWarningFilterNonDefaults.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
        m_labelControlWarningFilterNonDefaults.Location = new Point(809, 21);
        m_labelControlWarningFilterNonDefaults.Margin = new Padding(7, 8, 7, 8);
        m_labelControlWarningFilterNonDefaults.Name = nameof(m_labelControlWarningFilterNonDefaults);
        m_labelControlWarningFilterNonDefaults.Size = new Size(1, 22);
        m_labelControlWarningFilterNonDefaults.TabIndex = 6;
        m_labelControlWarningFilterNonDefaults.ToolTip = "There are published measurements with values other than the device defaults.";
        // 
        // m_searchControl
        // 
        m_searchControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        m_searchControl.AutoSize = true;
        m_searchControl.EmptyValueText = "Searching...";
        m_searchControl.Location = new Point(1075, 12);
        m_searchControl.Margin = new Padding(10, 12, 10, 12);
        m_searchControl.Name = nameof(m_searchControl);
        m_searchControl.Size = new Size(342, 40);
        m_searchControl.TabIndex = 5;
        m_searchControl.SearchEditValueChanged += OnSearchControlSearchEditValueChanged;
        // 
        // m_checkEditFilterNonDefaults
        // 
        m_checkEditFilterNonDefaults.Anchor = AnchorStyles.Left;
        m_checkEditFilterNonDefaults.Location = new Point(823, 14);
        m_checkEditFilterNonDefaults.Margin = new Padding(7, 8, 7, 8);
        m_checkEditFilterNonDefaults.Name = nameof(m_checkEditFilterNonDefaults);
        m_checkEditFilterNonDefaults.Properties.Caption = "Filter Non-Default";
        m_checkEditFilterNonDefaults.Size = new Size(218, 35);
        m_checkEditFilterNonDefaults.TabIndex = 2;
        m_checkEditFilterNonDefaults.CheckedChanged += OnCheckEditFilterNonDefaultsCheckedChanged;
        // 
        // m_tableLayoutPanelPublishedCommand
        // 
        m_tableLayoutPanelPublishedCommand.AutoSize = true;
        m_tableLayoutPanelPublishedCommand.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        m_tableLayoutPanelPublishedCommand.ColumnCount = 7;
        m_tableLayoutPanelPublishedCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelPublishedCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelPublishedCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelPublishedCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelPublishedCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelPublishedCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelPublishedCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelPublishedCommand.Controls.Add(m_labelControlAdressTooltip, 0, 0);
        m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonExportToCsv, 6, 0);
        m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonClear, 5, 0);
        m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonRemove, 4, 0);
        m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonAdd, 3, 0);
        m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonReassignAddresses, 0, 0);
        m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonNewSlot, 2, 0);
        m_tableLayoutPanelPublishedCommand.Dock = DockStyle.Fill;
        m_tableLayoutPanelPublishedCommand.Location = new Point(0, 820);
        m_tableLayoutPanelPublishedCommand.Margin = new Padding(0);
        m_tableLayoutPanelPublishedCommand.Name = "tableLayoutPanelMemoryMapCommand";
        m_tableLayoutPanelPublishedCommand.RowCount = 1;
        m_tableLayoutPanelPublishedCommand.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelPublishedCommand.Size = new Size(1427, 68);
        m_tableLayoutPanelPublishedCommand.TabIndex = 5;
        // 
        // m_labelControlAdressTooltip
        // 
        m_labelControlAdressTooltip.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
        m_labelControlAdressTooltip.Appearance.ImageAlign = ContentAlignment.TopCenter;
        m_labelControlAdressTooltip.Appearance.Options.UseImageAlign = true;
        m_labelControlAdressTooltip.Dock = DockStyle.Fill;
        m_labelControlAdressTooltip.Location = new Point(270, 8);
        m_labelControlAdressTooltip.Margin = new Padding(7, 8, 7, 8);
        m_labelControlAdressTooltip.MaximumSize = new Size(39, 46);
        m_labelControlAdressTooltip.MinimumSize = new Size(36, 42);
        m_labelControlAdressTooltip.Name = nameof(m_labelControlAdressTooltip);
        m_labelControlAdressTooltip.Size = new Size(39, 46);
        m_labelControlAdressTooltip.TabIndex = 47;
        m_labelControlAdressTooltip.ToolTip = "Please press Reassign Bit-addresses to refresh address values";
        m_labelControlAdressTooltip.Visible = false;
        // 
        // m_simpleButtonExportToCsv
        // 
        m_simpleButtonExportToCsv.AutoWidthInLayoutControl = true;
        m_simpleButtonExportToCsv.Enabled = false;
        m_simpleButtonExportToCsv.Location = new Point(1237, 8);
        m_simpleButtonExportToCsv.Margin = new Padding(7, 8, 7, 8);
        m_simpleButtonExportToCsv.Name = "m_simpleButtonExportToCsv";
        m_simpleButtonExportToCsv.Size = new Size(183, 52);
        m_simpleButtonExportToCsv.TabIndex = 5;
        m_simpleButtonExportToCsv.Text = "Export data";
        m_simpleButtonExportToCsv.Click += OnSimpleButtonExportToCsvClick;
        // 
        // m_simpleButtonClear
        // 
        m_simpleButtonClear.Enabled = false;
        m_simpleButtonClear.Location = new Point(1118, 8);
        m_simpleButtonClear.Margin = new Padding(7, 8, 7, 8);
        m_simpleButtonClear.Name = nameof(m_simpleButtonClear);
        m_simpleButtonClear.Size = new Size(105, 52);
        m_simpleButtonClear.TabIndex = 4;
        m_simpleButtonClear.Text = "Clear";
        m_simpleButtonClear.Click += OnSimpleButtonClearClick;
        // 
        // m_simpleButtonRemove
        // 
        m_simpleButtonRemove.Enabled = false;
        m_simpleButtonRemove.Location = new Point(991, 8);
        m_simpleButtonRemove.Margin = new Padding(7, 8, 7, 8);
        m_simpleButtonRemove.Name = nameof(m_simpleButtonRemove);
        m_simpleButtonRemove.Size = new Size(113, 52);
        m_simpleButtonRemove.TabIndex = 3;
        m_simpleButtonRemove.Text = "Remove bit";
        m_simpleButtonRemove.Click += OnSimpleButtonRemoveClick;
        // 
        // m_simpleButtonAdd
        // 
        m_simpleButtonAdd.Enabled = false;
        m_simpleButtonAdd.Location = new Point(866, 8);
        m_simpleButtonAdd.Margin = new Padding(7, 8, 7, 8);
        m_simpleButtonAdd.Name = nameof(m_simpleButtonAdd);
        m_simpleButtonAdd.Size = new Size(111, 52);
        m_simpleButtonAdd.TabIndex = 2;
        m_simpleButtonAdd.Text = "Add bit";
        m_simpleButtonAdd.Click += OnSimpleButtonAddClick;
        // 
        // m_simpleButtonNewSlot
        // 
        m_simpleButtonNewSlot.Location = new Point(701, 8);
        m_simpleButtonNewSlot.Margin = new Padding(7, 8, 7, 8);
        m_simpleButtonNewSlot.Name = nameof(m_simpleButtonNewSlot);
        m_simpleButtonNewSlot.Size = new Size(151, 52);
        m_simpleButtonNewSlot.TabIndex = 6;
        m_simpleButtonNewSlot.Text = "New Slot";
        m_simpleButtonNewSlot.Click += OnSimpleButtonNewSlotClick;
        // 
        // m_popupMenuMeasurements
        // 
        m_popupMenuMeasurements.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new(m_barButtonItemExpand), new(m_barButtonItemCollapse), new(m_barButtonItemShowSystemData) });
        m_popupMenuMeasurements.Manager = m_barManager;
        m_popupMenuMeasurements.Name = nameof(m_popupMenuMeasurements);
        // 
        // DmsXmsiProfinetPublishedMeasurements
        // 
        AutoScaleDimensions = new SizeF(12F, 30F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(m_groupControlPublished);
        Controls.Add(m_barDockControlLeft);
        Controls.Add(m_barDockControlRight);
        Controls.Add(m_barDockControlBottom);
        Controls.Add(m_barDockControlTop);
        Margin = new Padding(5, 6, 5, 6);
        Name = nameof(DmsXmsiProfinetPublishedMeasurements);
        Size = new Size(1433, 930);
        ((System.ComponentModel.ISupportInitialize)m_gridViewMemoryMap).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditAddress).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemComboBoxBitNumber).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemButtonMeasurement).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxUnit).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxQualifier).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxDataType).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxByteOrder).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditMinFieldbusValue).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditMinEngValue).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditMaxFieldbusValue).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemTextEditMaxEngValue).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_gridViewSlot).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemCheckEditSlotEnabled).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxSlotType).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxSlotFormat).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_barManager).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_repositoryItemImageComboBoxMemorySpace).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_groupControlPublished).EndInit();
        m_groupControlPublished.ResumeLayout(false);
        m_groupControlPublished.PerformLayout();
        m_tableLayoutPanelPublished.ResumeLayout(false);
        m_tableLayoutPanelPublished.PerformLayout();
        m_tableLayoutPanelPublishedControls.ResumeLayout(false);
        m_tableLayoutPanelPublishedControls.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_checkEditMachineryView.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditHardwareView.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditFilterNonDefaults.Properties).EndInit();
        m_tableLayoutPanelPublishedCommand.ResumeLayout(false);
        m_tableLayoutPanelPublishedCommand.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_popupMenuMeasurements).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
