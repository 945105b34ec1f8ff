using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
	public partial class DmsXmsiProfibusPublishedMeasurements : UserControl
	{
		/// <summary>
		/// Memory map rows nest under slots via relation "Slot_Emm_MemoryMap"; the slot view is the
		/// main view.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXmsiProfibusPublishedMeasurements));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.m_gridViewMemoryMap = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.m_gridColumnAddress = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemTextEditAddress = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.m_gridColumnBitNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemComboBoxBitNumber = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.m_gridColumnMeasurement = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemButtonMeasurement = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.m_gridColumnUnit = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemImageComboBoxUnit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.m_gridColumnQualifier = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemImageComboBoxQualifier = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.m_gridColumnDataType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemImageComboBoxDataType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.m_gridColumnByteOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemImageComboBoxByteOrder = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.m_gridColumnMinFieldbusValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemTextEditMinFieldbusValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.m_gridColumnMinEngValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemTextEditMinEngValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.m_gridColumnMaxFieldbusValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemTextEditMaxFieldbusValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.m_gridColumnMaxEngValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemTextEditMaxEngValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.m_gridColumnDecodeFactor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_gridColumnDecodeOffset = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_gridColumnSortId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_gridControl = new DevExpress.XtraGrid.GridControl();
			this.m_gridViewSlot = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.m_gridColumnSlotNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_gridColumnSlotEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemCheckEditSlotEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.m_gridColumnSlotType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemImageComboBoxSlotType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.m_gridColumnSlotFormat = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemImageComboBoxSlotFormat = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.m_gridColumnSlotLength = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_gridColumnSlotProfiSafe = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemCheckEditSlotProfisafe = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.m_gridColumnSlotProfisafeAddress = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.m_barButtonItemExpand = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemCollapse = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemShowSystemData = new DevExpress.XtraBars.BarButtonItem();
			this.m_repositoryItemImageComboBoxMemorySpace = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.m_toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.m_popupMenuMeasurements = new DevExpress.XtraBars.PopupMenu(this.components);
			this.m_groupControlPublished = new DevExpress.XtraEditors.GroupControl();
			this.m_tableLayoutPanelPublished = new System.Windows.Forms.TableLayoutPanel();
			this.m_tableLayoutPanelPublishedControls = new System.Windows.Forms.TableLayoutPanel();
			this.m_checkEditMachineryView = new DevExpress.XtraEditors.CheckEdit();
			this.m_checkEditHardwareView = new DevExpress.XtraEditors.CheckEdit();
			this.m_labelControlWarningFilterNonDefaults = new DevExpress.XtraEditors.LabelControl();
			this.m_searchControl = new ch.AlraBex.Lantaria.Controls.SearchControl();
			this.m_checkEditFilterNonDefaults = new DevExpress.XtraEditors.CheckEdit();
			this.m_tableLayoutPanelPublishedCommand = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelControlAdressTooltip = new DevExpress.XtraEditors.LabelControl();
			this.m_simpleButtonExportToCsv = new DevExpress.XtraEditors.SimpleButton();
			this.m_simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
			this.m_simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
			this.m_simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
			this.m_simpleButtonReassignAddresses = new DevExpress.XtraEditors.SimpleButton();
			this.m_simpleButtonNewSlot = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.m_gridViewMemoryMap)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBoxBitNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemButtonMeasurement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxUnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxQualifier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxDataType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxByteOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinFieldbusValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinEngValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxFieldbusValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxEngValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridViewSlot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEditSlotEnabled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxSlotType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxSlotFormat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEditSlotProfisafe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxMemorySpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_popupMenuMeasurements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_groupControlPublished)).BeginInit();
			this.m_groupControlPublished.SuspendLayout();
			this.m_tableLayoutPanelPublished.SuspendLayout();
			this.m_tableLayoutPanelPublishedControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMachineryView.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditHardwareView.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditFilterNonDefaults.Properties)).BeginInit();
			this.m_tableLayoutPanelPublishedCommand.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_gridViewMemoryMap
			// 
			this.m_gridViewMemoryMap.ColumnPanelRowHeight = 0;
			this.m_gridViewMemoryMap.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridColumnAddress,
            this.m_gridColumnBitNumber,
            this.m_gridColumnMeasurement,
            this.m_gridColumnUnit,
            this.m_gridColumnQualifier,
            this.m_gridColumnDataType,
            this.m_gridColumnByteOrder,
            this.m_gridColumnMinFieldbusValue,
            this.m_gridColumnMinEngValue,
            this.m_gridColumnMaxFieldbusValue,
            this.m_gridColumnMaxEngValue,
            this.m_gridColumnDecodeFactor,
            this.m_gridColumnDecodeOffset,
            this.m_gridColumnSortId});
			this.m_gridViewMemoryMap.DetailHeight = 404;
			this.m_gridViewMemoryMap.FocusRectStyle = DrawFocusRectStyle.None;
			this.m_gridViewMemoryMap.FooterPanelHeight = 0;
			this.m_gridViewMemoryMap.GridControl = this.m_gridControl;
			this.m_gridViewMemoryMap.GroupRowHeight = 0;
			this.m_gridViewMemoryMap.Name = "m_gridViewMemoryMap";
			this.m_gridViewMemoryMap.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.m_gridViewMemoryMap.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.m_gridViewMemoryMap.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.m_gridViewMemoryMap.OptionsCustomization.AllowFilter = false;
			this.m_gridViewMemoryMap.OptionsEditForm.PopupEditFormWidth = 933;
			this.m_gridViewMemoryMap.OptionsFilter.AllowFilterEditor = false;
			this.m_gridViewMemoryMap.OptionsLayout.Columns.AddNewColumns = false;
			this.m_gridViewMemoryMap.OptionsLayout.Columns.RemoveOldColumns = false;
			this.m_gridViewMemoryMap.OptionsMenu.ShowAutoFilterRowItem = false;
			this.m_gridViewMemoryMap.OptionsSelection.MultiSelect = true;
			this.m_gridViewMemoryMap.OptionsView.ColumnAutoWidth = false;
			this.m_gridViewMemoryMap.OptionsView.ShowGroupPanel = false;
			this.m_gridViewMemoryMap.OptionsView.ShowIndicator = false;
			this.m_gridViewMemoryMap.RowHeight = 0;
			this.m_gridViewMemoryMap.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_gridColumnSortId, DevExpress.Data.ColumnSortOrder.Ascending)});
			resources.ApplyResources(this.m_gridViewMemoryMap, "m_gridViewMemoryMap");
			this.m_gridViewMemoryMap.ViewCaptionHeight = 0;
			this.m_gridViewMemoryMap.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnGridViewMemoryMapCustomDrawCell);
			this.m_gridViewMemoryMap.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnGridViewMemoryMapPopupMenuShowing);
			this.m_gridViewMemoryMap.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridViewMemoryMapShowingEditor);
			this.m_gridViewMemoryMap.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.OnGridViewMemoryMapCustomColumnSort);
			this.m_gridViewMemoryMap.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.OnGridViewMemoryMapCustomRowFilter);
			this.m_gridViewMemoryMap.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridViewMemoryMapKeyDown);
			this.m_gridViewMemoryMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGridViewMemoryMapMouseDown);
			this.m_gridViewMemoryMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGridViewMemoryMapMouseMove);
			this.m_gridViewMemoryMap.GotFocus += new System.EventHandler(this.OnGridViewMemoryMapGotFocus);
			this.m_gridViewMemoryMap.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnGridViewMemoryMapValidatingEditor);
			// 
			// m_gridColumnAddress
			// 
			resources.ApplyResources(this.m_gridColumnAddress, "m_gridColumnAddress");
			this.m_gridColumnAddress.ColumnEdit = this.m_repositoryItemTextEditAddress;
			this.m_gridColumnAddress.FieldName = "Address";
			this.m_gridColumnAddress.MinWidth = 23;
			this.m_gridColumnAddress.Name = "m_gridColumnAddress";
			this.m_gridColumnAddress.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditAddress
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditAddress, "m_repositoryItemTextEditAddress");
			this.m_repositoryItemTextEditAddress.Mask.EditMask = resources.GetString("m_repositoryItemTextEditAddress.Mask.EditMask");
			this.m_repositoryItemTextEditAddress.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditAddress.Mask.MaskType")));
			this.m_repositoryItemTextEditAddress.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("m_repositoryItemTextEditAddress.Mask.UseMaskAsDisplayFormat")));
			this.m_repositoryItemTextEditAddress.Name = "m_repositoryItemTextEditAddress";
			this.m_repositoryItemTextEditAddress.Leave += new System.EventHandler(this.OnRepositoryItemTextEditAddressLeave);
			// 
			// m_gridColumnBitNumber
			// 
			resources.ApplyResources(this.m_gridColumnBitNumber, "m_gridColumnBitNumber");
			this.m_gridColumnBitNumber.ColumnEdit = this.m_repositoryItemComboBoxBitNumber;
			this.m_gridColumnBitNumber.DisplayFormat.FormatString = "";
			this.m_gridColumnBitNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.m_gridColumnBitNumber.FieldName = "BitNumber";
			this.m_gridColumnBitNumber.MinWidth = 23;
			this.m_gridColumnBitNumber.Name = "m_gridColumnBitNumber";
			this.m_gridColumnBitNumber.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnBitNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemComboBoxBitNumber
			// 
			resources.ApplyResources(this.m_repositoryItemComboBoxBitNumber, "m_repositoryItemComboBoxBitNumber");
			this.m_repositoryItemComboBoxBitNumber.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemComboBoxBitNumber.Buttons"))))});
			this.m_repositoryItemComboBoxBitNumber.Name = "m_repositoryItemComboBoxBitNumber";
			this.m_repositoryItemComboBoxBitNumber.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.m_repositoryItemComboBoxBitNumber.EditValueChanged += new System.EventHandler(this.OnRepositoryItemComboBoxBitNumberEditValueChanged);
			// 
			// m_gridColumnMeasurement
			// 
			resources.ApplyResources(this.m_gridColumnMeasurement, "m_gridColumnMeasurement");
			this.m_gridColumnMeasurement.ColumnEdit = this.m_repositoryItemButtonMeasurement;
			this.m_gridColumnMeasurement.FieldName = "Measurement";
			this.m_gridColumnMeasurement.MinWidth = 23;
			this.m_gridColumnMeasurement.Name = "m_gridColumnMeasurement";
			this.m_gridColumnMeasurement.OptionsFilter.AllowAutoFilter = false;
			// 
			// m_repositoryItemButtonMeasurement
			// 
			resources.ApplyResources(this.m_repositoryItemButtonMeasurement, "m_repositoryItemButtonMeasurement");
			this.m_repositoryItemButtonMeasurement.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.m_repositoryItemButtonMeasurement.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
			this.m_repositoryItemButtonMeasurement.Name = "m_repositoryItemButtonMeasurement";
			this.m_repositoryItemButtonMeasurement.ReadOnly = true;
			this.m_repositoryItemButtonMeasurement.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.m_repositoryItemButtonMeasurement.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnRepositoryItemButtonMeasurementButtonClick);
			this.m_repositoryItemButtonMeasurement.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnRepositoryItemButtonMeasurementCustomDisplayText);
			this.m_repositoryItemButtonMeasurement.DoubleClick += new System.EventHandler(this.OnRepositoryItemButtonMeasurementDoubleClick);
			this.m_repositoryItemButtonMeasurement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnRepositoryItemButtonMeasurementKeyDown);
			// 
			// m_gridColumnUnit
			// 
			resources.ApplyResources(this.m_gridColumnUnit, "m_gridColumnUnit");
			this.m_gridColumnUnit.ColumnEdit = this.m_repositoryItemImageComboBoxUnit;
			this.m_gridColumnUnit.FieldName = "UnitId";
			this.m_gridColumnUnit.MinWidth = 23;
			this.m_gridColumnUnit.Name = "m_gridColumnUnit";
			this.m_gridColumnUnit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.m_gridColumnUnit.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnUnit.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemImageComboBoxUnit
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxUnit, "m_repositoryItemImageComboBoxUnit");
			this.m_repositoryItemImageComboBoxUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxUnit.Buttons"))))});
			this.m_repositoryItemImageComboBoxUnit.Name = "m_repositoryItemImageComboBoxUnit";
			this.m_repositoryItemImageComboBoxUnit.SelectedValueChanged += new System.EventHandler(this.OnRepositoryItemImageComboBoxUnitSelectedValueChanged);
			// 
			// m_gridColumnQualifier
			// 
			resources.ApplyResources(this.m_gridColumnQualifier, "m_gridColumnQualifier");
			this.m_gridColumnQualifier.ColumnEdit = this.m_repositoryItemImageComboBoxQualifier;
			this.m_gridColumnQualifier.FieldName = "ValueQualifier";
			this.m_gridColumnQualifier.MinWidth = 23;
			this.m_gridColumnQualifier.Name = "m_gridColumnQualifier";
			this.m_gridColumnQualifier.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.m_gridColumnQualifier.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnQualifier.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemImageComboBoxQualifier
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxQualifier, "m_repositoryItemImageComboBoxQualifier");
			this.m_repositoryItemImageComboBoxQualifier.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxQualifier.Buttons"))))});
			this.m_repositoryItemImageComboBoxQualifier.Name = "m_repositoryItemImageComboBoxQualifier";
			this.m_repositoryItemImageComboBoxQualifier.SelectedValueChanged += new System.EventHandler(this.OnRepositoryItemImageComboBoxQualifierSelectedValueChanged);
			// 
			// m_gridColumnDataType
			// 
			resources.ApplyResources(this.m_gridColumnDataType, "m_gridColumnDataType");
			this.m_gridColumnDataType.ColumnEdit = this.m_repositoryItemImageComboBoxDataType;
			this.m_gridColumnDataType.FieldName = "FieldbusDataType";
			this.m_gridColumnDataType.MinWidth = 23;
			this.m_gridColumnDataType.Name = "m_gridColumnDataType";
			this.m_gridColumnDataType.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnDataType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemImageComboBoxDataType
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxDataType, "m_repositoryItemImageComboBoxDataType");
			this.m_repositoryItemImageComboBoxDataType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxDataType.Buttons"))))});
			this.m_repositoryItemImageComboBoxDataType.Name = "m_repositoryItemImageComboBoxDataType";
			this.m_repositoryItemImageComboBoxDataType.SelectedValueChanged += new System.EventHandler(this.OnRepositoryItemImageComboBoxDataTypeSelectedValueChanged);
			// 
			// m_gridColumnByteOrder
			// 
			resources.ApplyResources(this.m_gridColumnByteOrder, "m_gridColumnByteOrder");
			this.m_gridColumnByteOrder.ColumnEdit = this.m_repositoryItemImageComboBoxByteOrder;
			this.m_gridColumnByteOrder.FieldName = "ByteOrder";
			this.m_gridColumnByteOrder.MinWidth = 23;
			this.m_gridColumnByteOrder.Name = "m_gridColumnByteOrder";
			this.m_gridColumnByteOrder.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnByteOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemImageComboBoxByteOrder
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxByteOrder, "m_repositoryItemImageComboBoxByteOrder");
			this.m_repositoryItemImageComboBoxByteOrder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxByteOrder.Buttons"))))});
			this.m_repositoryItemImageComboBoxByteOrder.Name = "m_repositoryItemImageComboBoxByteOrder";
			this.m_repositoryItemImageComboBoxByteOrder.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
			this.m_repositoryItemImageComboBoxByteOrder.SelectedValueChanged += new System.EventHandler(this.OnRepositoryItemImageComboBoxByteOrderSelectedValueChanged);
			// 
			// m_gridColumnMinFieldbusValue
			// 
			resources.ApplyResources(this.m_gridColumnMinFieldbusValue, "m_gridColumnMinFieldbusValue");
			this.m_gridColumnMinFieldbusValue.ColumnEdit = this.m_repositoryItemTextEditMinFieldbusValue;
			this.m_gridColumnMinFieldbusValue.FieldName = "MinFieldbusValue";
			this.m_gridColumnMinFieldbusValue.MinWidth = 23;
			this.m_gridColumnMinFieldbusValue.Name = "m_gridColumnMinFieldbusValue";
			this.m_gridColumnMinFieldbusValue.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnMinFieldbusValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditMinFieldbusValue
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditMinFieldbusValue, "m_repositoryItemTextEditMinFieldbusValue");
			this.m_repositoryItemTextEditMinFieldbusValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMinFieldbusValue.Mask.EditMask");
			this.m_repositoryItemTextEditMinFieldbusValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMinFieldbusValue.Mask.MaskType")));
			this.m_repositoryItemTextEditMinFieldbusValue.Name = "m_repositoryItemTextEditMinFieldbusValue";
			// 
			// m_gridColumnMinEngValue
			// 
			resources.ApplyResources(this.m_gridColumnMinEngValue, "m_gridColumnMinEngValue");
			this.m_gridColumnMinEngValue.ColumnEdit = this.m_repositoryItemTextEditMinEngValue;
			this.m_gridColumnMinEngValue.FieldName = "MinDisplayValue";
			this.m_gridColumnMinEngValue.MinWidth = 23;
			this.m_gridColumnMinEngValue.Name = "m_gridColumnMinEngValue";
			this.m_gridColumnMinEngValue.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnMinEngValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditMinEngValue
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditMinEngValue, "m_repositoryItemTextEditMinEngValue");
			this.m_repositoryItemTextEditMinEngValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMinEngValue.Mask.EditMask");
			this.m_repositoryItemTextEditMinEngValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMinEngValue.Mask.MaskType")));
			this.m_repositoryItemTextEditMinEngValue.Name = "m_repositoryItemTextEditMinEngValue";
			// 
			// m_gridColumnMaxFieldbusValue
			// 
			resources.ApplyResources(this.m_gridColumnMaxFieldbusValue, "m_gridColumnMaxFieldbusValue");
			this.m_gridColumnMaxFieldbusValue.ColumnEdit = this.m_repositoryItemTextEditMaxFieldbusValue;
			this.m_gridColumnMaxFieldbusValue.FieldName = "MaxFieldbusValue";
			this.m_gridColumnMaxFieldbusValue.MinWidth = 23;
			this.m_gridColumnMaxFieldbusValue.Name = "m_gridColumnMaxFieldbusValue";
			this.m_gridColumnMaxFieldbusValue.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnMaxFieldbusValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditMaxFieldbusValue
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditMaxFieldbusValue, "m_repositoryItemTextEditMaxFieldbusValue");
			this.m_repositoryItemTextEditMaxFieldbusValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMaxFieldbusValue.Mask.EditMask");
			this.m_repositoryItemTextEditMaxFieldbusValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMaxFieldbusValue.Mask.MaskType")));
			this.m_repositoryItemTextEditMaxFieldbusValue.Name = "m_repositoryItemTextEditMaxFieldbusValue";
			// 
			// m_gridColumnMaxEngValue
			// 
			resources.ApplyResources(this.m_gridColumnMaxEngValue, "m_gridColumnMaxEngValue");
			this.m_gridColumnMaxEngValue.ColumnEdit = this.m_repositoryItemTextEditMaxEngValue;
			this.m_gridColumnMaxEngValue.FieldName = "MaxDisplayValue";
			this.m_gridColumnMaxEngValue.MinWidth = 23;
			this.m_gridColumnMaxEngValue.Name = "m_gridColumnMaxEngValue";
			this.m_gridColumnMaxEngValue.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnMaxEngValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditMaxEngValue
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditMaxEngValue, "m_repositoryItemTextEditMaxEngValue");
			this.m_repositoryItemTextEditMaxEngValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMaxEngValue.Mask.EditMask");
			this.m_repositoryItemTextEditMaxEngValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMaxEngValue.Mask.MaskType")));
			this.m_repositoryItemTextEditMaxEngValue.Name = "m_repositoryItemTextEditMaxEngValue";
			// 
			// m_gridColumnDecodeFactor
			// 
			resources.ApplyResources(this.m_gridColumnDecodeFactor, "m_gridColumnDecodeFactor");
			this.m_gridColumnDecodeFactor.FieldName = "DecodeFactor";
			this.m_gridColumnDecodeFactor.MinWidth = 23;
			this.m_gridColumnDecodeFactor.Name = "m_gridColumnDecodeFactor";
			this.m_gridColumnDecodeFactor.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnDecodeFactor.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_gridColumnDecodeOffset
			// 
			resources.ApplyResources(this.m_gridColumnDecodeOffset, "m_gridColumnDecodeOffset");
			this.m_gridColumnDecodeOffset.FieldName = "DecodeOffset";
			this.m_gridColumnDecodeOffset.MinWidth = 23;
			this.m_gridColumnDecodeOffset.Name = "m_gridColumnDecodeOffset";
			this.m_gridColumnDecodeOffset.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnDecodeOffset.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_gridColumnSortId
			// 
			resources.ApplyResources(this.m_gridColumnSortId, "m_gridColumnSortId");
			this.m_gridColumnSortId.FieldName = "SortId";
			this.m_gridColumnSortId.MinWidth = 23;
			this.m_gridColumnSortId.Name = "m_gridColumnSortId";
			this.m_gridColumnSortId.OptionsFilter.AllowAutoFilter = false;
			// 
			// m_gridControl
			// 
			this.m_gridControl.AllowDrop = true;
			resources.ApplyResources(this.m_gridControl, "m_gridControl");
			this.m_gridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("m_gridControl.EmbeddedNavigator.Margin")));
			gridLevelNode1.LevelTemplate = this.m_gridViewMemoryMap;
			gridLevelNode1.RelationName = "Slot_Emm_MemoryMap";
			this.m_gridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
			this.m_gridControl.MainView = this.m_gridViewSlot;
			this.m_gridControl.MenuManager = this.m_barManager;
			this.m_gridControl.Name = "m_gridControl";
			this.m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemImageComboBoxMemorySpace,
            this.m_repositoryItemImageComboBoxDataType,
            this.m_repositoryItemImageComboBoxByteOrder,
            this.m_repositoryItemImageComboBoxUnit,
            this.m_repositoryItemImageComboBoxQualifier,
            this.m_repositoryItemButtonMeasurement,
            this.m_repositoryItemCheckEditSlotProfisafe,
            this.m_repositoryItemCheckEditSlotEnabled,
            this.m_repositoryItemImageComboBoxSlotType,
            this.m_repositoryItemImageComboBoxSlotFormat,
            this.m_repositoryItemTextEditAddress,
            this.m_repositoryItemTextEditMinEngValue,
            this.m_repositoryItemTextEditMaxEngValue,
            this.m_repositoryItemComboBoxBitNumber,
            this.m_repositoryItemTextEditMaxFieldbusValue,
            this.m_repositoryItemTextEditMinFieldbusValue});
			this.m_gridControl.ToolTipController = this.m_toolTipController;
			this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridViewSlot,
            this.m_gridViewMemoryMap});
			this.m_gridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnGridControlDragDrop);
			this.m_gridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.OnGridControlDragOver);
			// 
			// m_gridViewSlot
			// 
			this.m_gridViewSlot.ColumnPanelRowHeight = 0;
			this.m_gridViewSlot.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridColumnSlotNumber,
            this.m_gridColumnSlotEnabled,
            this.m_gridColumnSlotType,
            this.m_gridColumnSlotFormat,
            this.m_gridColumnSlotLength,
            this.m_gridColumnSlotProfiSafe,
            this.m_gridColumnSlotProfisafeAddress});
			this.m_gridViewSlot.DetailHeight = 404;
			this.m_gridViewSlot.FocusRectStyle = DrawFocusRectStyle.None;
			this.m_gridViewSlot.FooterPanelHeight = 0;
			this.m_gridViewSlot.GridControl = this.m_gridControl;
			this.m_gridViewSlot.GroupRowHeight = 0;
			this.m_gridViewSlot.Name = "m_gridViewSlot";
			this.m_gridViewSlot.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.m_gridViewSlot.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.m_gridViewSlot.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.m_gridViewSlot.OptionsCustomization.AllowFilter = false;
			this.m_gridViewSlot.OptionsDetail.AllowExpandEmptyDetails = true;
			this.m_gridViewSlot.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
			this.m_gridViewSlot.OptionsEditForm.PopupEditFormWidth = 933;
			this.m_gridViewSlot.OptionsFilter.AllowFilterEditor = false;
			this.m_gridViewSlot.OptionsMenu.ShowAutoFilterRowItem = false;
			this.m_gridViewSlot.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.m_gridViewSlot.OptionsSelection.MultiSelect = true;
			this.m_gridViewSlot.OptionsView.ColumnAutoWidth = false;
			this.m_gridViewSlot.OptionsView.ShowGroupPanel = false;
			this.m_gridViewSlot.OptionsView.ShowIndicator = false;
			this.m_gridViewSlot.RowHeight = 0;
			this.m_gridViewSlot.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_gridColumnSlotNumber, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.m_gridViewSlot.ViewCaptionHeight = 0;
			this.m_gridViewSlot.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnGridViewSlotCustomDrawCell);
			this.m_gridViewSlot.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.OnGridViewSlotMasterRowExpanded);
			this.m_gridViewSlot.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridViewSlotShowingEditor);
			this.m_gridViewSlot.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridViewSlotCellValueChanged);
			this.m_gridViewSlot.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnGridViewSlotCustomColumnDisplayText);
			this.m_gridViewSlot.GotFocus += new System.EventHandler(this.OnGridViewSlotGotFocus);
			// 
			// m_gridColumnSlotNumber
			// 
			resources.ApplyResources(this.m_gridColumnSlotNumber, "m_gridColumnSlotNumber");
			this.m_gridColumnSlotNumber.DisplayFormat.FormatString = "P0";
			this.m_gridColumnSlotNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.m_gridColumnSlotNumber.FieldName = "SlotNumber";
			this.m_gridColumnSlotNumber.MinWidth = 23;
			this.m_gridColumnSlotNumber.Name = "m_gridColumnSlotNumber";
			// 
			// m_gridColumnSlotEnabled
			// 
			resources.ApplyResources(this.m_gridColumnSlotEnabled, "m_gridColumnSlotEnabled");
			this.m_gridColumnSlotEnabled.ColumnEdit = this.m_repositoryItemCheckEditSlotEnabled;
			this.m_gridColumnSlotEnabled.FieldName = "IsEnabled";
			this.m_gridColumnSlotEnabled.MinWidth = 23;
			this.m_gridColumnSlotEnabled.Name = "m_gridColumnSlotEnabled";
			// 
			// m_repositoryItemCheckEditSlotEnabled
			// 
			resources.ApplyResources(this.m_repositoryItemCheckEditSlotEnabled, "m_repositoryItemCheckEditSlotEnabled");
			this.m_repositoryItemCheckEditSlotEnabled.Name = "m_repositoryItemCheckEditSlotEnabled";
			this.m_repositoryItemCheckEditSlotEnabled.CheckedChanged += new System.EventHandler(this.OnRepositoryItemCheckEditSlotEnabledCheckedChanged);
			// 
			// m_gridColumnSlotType
			// 
			resources.ApplyResources(this.m_gridColumnSlotType, "m_gridColumnSlotType");
			this.m_gridColumnSlotType.ColumnEdit = this.m_repositoryItemImageComboBoxSlotType;
			this.m_gridColumnSlotType.FieldName = "SlotType";
			this.m_gridColumnSlotType.MinWidth = 23;
			this.m_gridColumnSlotType.Name = "m_gridColumnSlotType";
			// 
			// m_repositoryItemImageComboBoxSlotType
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxSlotType, "m_repositoryItemImageComboBoxSlotType");
			this.m_repositoryItemImageComboBoxSlotType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxSlotType.Buttons"))))});
			this.m_repositoryItemImageComboBoxSlotType.Name = "m_repositoryItemImageComboBoxSlotType";
			// 
			// m_gridColumnSlotFormat
			// 
			resources.ApplyResources(this.m_gridColumnSlotFormat, "m_gridColumnSlotFormat");
			this.m_gridColumnSlotFormat.ColumnEdit = this.m_repositoryItemImageComboBoxSlotFormat;
			this.m_gridColumnSlotFormat.FieldName = "SlotFormat";
			this.m_gridColumnSlotFormat.MinWidth = 23;
			this.m_gridColumnSlotFormat.Name = "m_gridColumnSlotFormat";
			// 
			// m_repositoryItemImageComboBoxSlotFormat
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxSlotFormat, "m_repositoryItemImageComboBoxSlotFormat");
			this.m_repositoryItemImageComboBoxSlotFormat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxSlotFormat.Buttons"))))});
			this.m_repositoryItemImageComboBoxSlotFormat.Name = "m_repositoryItemImageComboBoxSlotFormat";
			this.m_repositoryItemImageComboBoxSlotFormat.SelectedValueChanged += new System.EventHandler(this.OnRepositoryItemImageComboBoxSlotFormatSelectedValueChanged);
			// 
			// m_gridColumnSlotLength
			// 
			resources.ApplyResources(this.m_gridColumnSlotLength, "m_gridColumnSlotLength");
			this.m_gridColumnSlotLength.FieldName = "SlotLength";
			this.m_gridColumnSlotLength.MinWidth = 23;
			this.m_gridColumnSlotLength.Name = "m_gridColumnSlotLength";
			// 
			// m_gridColumnSlotProfiSafe
			// 
			resources.ApplyResources(this.m_gridColumnSlotProfiSafe, "m_gridColumnSlotProfiSafe");
			this.m_gridColumnSlotProfiSafe.ColumnEdit = this.m_repositoryItemCheckEditSlotProfisafe;
			this.m_gridColumnSlotProfiSafe.FieldName = "ProfiSafe";
			this.m_gridColumnSlotProfiSafe.MinWidth = 23;
			this.m_gridColumnSlotProfiSafe.Name = "m_gridColumnSlotProfiSafe";
			// 
			// m_repositoryItemCheckEditSlotProfisafe
			// 
			resources.ApplyResources(this.m_repositoryItemCheckEditSlotProfisafe, "m_repositoryItemCheckEditSlotProfisafe");
			this.m_repositoryItemCheckEditSlotProfisafe.Name = "m_repositoryItemCheckEditSlotProfisafe";
			this.m_repositoryItemCheckEditSlotProfisafe.CheckedChanged += new System.EventHandler(this.OnRepositoryItemCheckEditSlotProfisafeCheckedChanged);
			// 
			// m_gridColumnSlotProfisafeAddress
			// 
			resources.ApplyResources(this.m_gridColumnSlotProfisafeAddress, "m_gridColumnSlotProfisafeAddress");
			this.m_gridColumnSlotProfisafeAddress.ColumnEdit = this.m_repositoryItemTextEditAddress;
			this.m_gridColumnSlotProfisafeAddress.FieldName = "ProfisafeAddress";
			this.m_gridColumnSlotProfisafeAddress.MinWidth = 23;
			this.m_gridColumnSlotProfisafeAddress.Name = "m_gridColumnSlotProfisafeAddress";
			this.m_gridColumnSlotProfisafeAddress.OptionsFilter.AllowAutoFilter = false;
			// 
			// m_barManager
			// 
			this.m_barManager.DockControls.Add(this.m_barDockControlTop);
			this.m_barManager.DockControls.Add(this.m_barDockControlBottom);
			this.m_barManager.DockControls.Add(this.m_barDockControlLeft);
			this.m_barManager.DockControls.Add(this.m_barDockControlRight);
			this.m_barManager.Form = this;
			this.m_barManager.Images = this.m_imageList;
			this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemExpand,
            this.m_barButtonItemCollapse,
            this.m_barButtonItemShowSystemData});
			this.m_barManager.MaxItemId = 7;
			// 
			// m_barDockControlTop
			// 
			this.m_barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.m_barDockControlTop, "m_barDockControlTop");
			this.m_barDockControlTop.Manager = this.m_barManager;
			// 
			// m_barDockControlBottom
			// 
			this.m_barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.m_barDockControlBottom, "m_barDockControlBottom");
			this.m_barDockControlBottom.Manager = this.m_barManager;
			// 
			// m_barDockControlLeft
			// 
			this.m_barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.m_barDockControlLeft, "m_barDockControlLeft");
			this.m_barDockControlLeft.Manager = this.m_barManager;
			// 
			// m_barDockControlRight
			// 
			this.m_barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.m_barDockControlRight, "m_barDockControlRight");
			this.m_barDockControlRight.Manager = this.m_barManager;
			// 
			// m_imageList
			// 
			this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imageList.Images.SetKeyName(0, "Expand_16x16.png");
			this.m_imageList.Images.SetKeyName(1, "Collapse_16x16.png");
			this.m_imageList.Images.SetKeyName(2, "Warning_16x16.png");
			// 
			// m_barButtonItemExpand
			// 
			resources.ApplyResources(this.m_barButtonItemExpand, "m_barButtonItemExpand");
			this.m_barButtonItemExpand.Id = 0;
			this.m_barButtonItemExpand.ImageOptions.ImageIndex = ((int)(resources.GetObject("m_barButtonItemExpand.ImageOptions.ImageIndex")));
			this.m_barButtonItemExpand.Name = "m_barButtonItemExpand";
			// 
			// m_barButtonItemCollapse
			// 
			resources.ApplyResources(this.m_barButtonItemCollapse, "m_barButtonItemCollapse");
			this.m_barButtonItemCollapse.Id = 2;
			this.m_barButtonItemCollapse.ImageOptions.ImageIndex = ((int)(resources.GetObject("m_barButtonItemCollapse.ImageOptions.ImageIndex")));
			this.m_barButtonItemCollapse.Name = "m_barButtonItemCollapse";
			// 
			// m_barButtonItemShowSystemData
			// 
			resources.ApplyResources(this.m_barButtonItemShowSystemData, "m_barButtonItemShowSystemData");
			this.m_barButtonItemShowSystemData.Id = 3;
			this.m_barButtonItemShowSystemData.Name = "m_barButtonItemShowSystemData";
			// 
			// m_repositoryItemImageComboBoxMemorySpace
			// 
			this.m_repositoryItemImageComboBoxMemorySpace.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxMemorySpace.Buttons"))))});
			this.m_repositoryItemImageComboBoxMemorySpace.Name = "m_repositoryItemImageComboBoxMemorySpace";
			// 
			// m_toolTipController
			// 
			this.m_toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnToolTipControllerGetActiveObjectInfo);
			// 
			// m_popupMenuMeasurements
			// 
			this.m_popupMenuMeasurements.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExpand),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCollapse),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemShowSystemData)});
			this.m_popupMenuMeasurements.Manager = this.m_barManager;
			this.m_popupMenuMeasurements.Name = "m_popupMenuMeasurements";
			// 
			// m_groupControlPublished
			// 
			this.m_groupControlPublished.Controls.Add(this.m_tableLayoutPanelPublished);
			resources.ApplyResources(this.m_groupControlPublished, "m_groupControlPublished");
			this.m_groupControlPublished.Name = "m_groupControlPublished";
			// 
			// m_tableLayoutPanelPublished
			// 
			resources.ApplyResources(this.m_tableLayoutPanelPublished, "m_tableLayoutPanelPublished");
			this.m_tableLayoutPanelPublished.Controls.Add(this.m_tableLayoutPanelPublishedControls, 0, 0);
			this.m_tableLayoutPanelPublished.Controls.Add(this.m_tableLayoutPanelPublishedCommand, 0, 2);
			this.m_tableLayoutPanelPublished.Controls.Add(this.m_gridControl, 0, 1);
			this.m_tableLayoutPanelPublished.Name = "m_tableLayoutPanelPublished";
			// 
			// m_tableLayoutPanelPublishedControls
			// 
			resources.ApplyResources(this.m_tableLayoutPanelPublishedControls, "m_tableLayoutPanelPublishedControls");
			this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_checkEditMachineryView, 0, 0);
			this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_checkEditHardwareView, 1, 0);
			this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_labelControlWarningFilterNonDefaults, 3, 0);
			this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_searchControl, 5, 0);
			this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_checkEditFilterNonDefaults, 4, 0);
			this.m_tableLayoutPanelPublishedControls.Name = "m_tableLayoutPanelPublishedControls";
			// 
			// m_checkEditMachineryView
			// 
			resources.ApplyResources(this.m_checkEditMachineryView, "m_checkEditMachineryView");
			this.m_checkEditMachineryView.Name = "m_checkEditMachineryView";
			this.m_checkEditMachineryView.Properties.Caption = resources.GetString("m_checkEditMachineryView.Properties.Caption");
			this.m_checkEditMachineryView.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton2;
			this.m_checkEditMachineryView.Properties.RadioGroupIndex = 1;
			this.m_checkEditMachineryView.CheckedChanged += new System.EventHandler(this.OnCheckEditMachineryViewCheckedChange);
			// 
			// m_checkEditHardwareView
			// 
			resources.ApplyResources(this.m_checkEditHardwareView, "m_checkEditHardwareView");
			this.m_checkEditHardwareView.Name = "m_checkEditHardwareView";
			this.m_checkEditHardwareView.Properties.Caption = resources.GetString("m_checkEditHardwareView.Properties.Caption");
			this.m_checkEditHardwareView.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton2;
			this.m_checkEditHardwareView.Properties.RadioGroupIndex = 1;
			this.m_checkEditHardwareView.TabStop = false;
			// 
			// m_labelControlWarningFilterNonDefaults
			// 
			resources.ApplyResources(this.m_labelControlWarningFilterNonDefaults, "m_labelControlWarningFilterNonDefaults");
			this.m_labelControlWarningFilterNonDefaults.Appearance.ImageIndex = 2;
			this.m_labelControlWarningFilterNonDefaults.Appearance.ImageList = this.m_imageList;
			this.m_labelControlWarningFilterNonDefaults.Appearance.Options.UseImageIndex = true;
			this.m_labelControlWarningFilterNonDefaults.Appearance.Options.UseImageList = true;
			this.m_labelControlWarningFilterNonDefaults.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			this.m_labelControlWarningFilterNonDefaults.Name = "m_labelControlWarningFilterNonDefaults";
			// 
			// m_searchControl
			// 
			resources.ApplyResources(this.m_searchControl, "m_searchControl");
			this.m_searchControl.EmptyValueText = "m_searchControl";
			this.m_searchControl.Name = "m_searchControl";
			this.m_searchControl.SearchEditValueChanged += new System.Action<string>(this.OnSearchControlSearchEditValueChanged);
			// 
			// m_checkEditFilterNonDefaults
			// 
			resources.ApplyResources(this.m_checkEditFilterNonDefaults, "m_checkEditFilterNonDefaults");
			this.m_checkEditFilterNonDefaults.Name = "m_checkEditFilterNonDefaults";
			this.m_checkEditFilterNonDefaults.Properties.Caption = resources.GetString("m_checkEditFilterNonDefaults.Properties.Caption");
			this.m_checkEditFilterNonDefaults.CheckedChanged += new System.EventHandler(this.OnCheckEditFilterNonDefaultsCheckedChanged);
			// 
			// m_tableLayoutPanelPublishedCommand
			// 
			resources.ApplyResources(this.m_tableLayoutPanelPublishedCommand, "m_tableLayoutPanelPublishedCommand");
			this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_labelControlAdressTooltip, 0, 0);
			this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_simpleButtonExportToCsv, 6, 0);
			this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_simpleButtonClear, 5, 0);
			this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_simpleButtonRemove, 4, 0);
			this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_simpleButtonAdd, 3, 0);
			this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_simpleButtonReassignAddresses, 0, 0);
			this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_simpleButtonNewSlot, 2, 0);
			this.m_tableLayoutPanelPublishedCommand.Name = "m_tableLayoutPanelPublishedCommand";
			// 
			// m_labelControlAdressTooltip
			// 
			resources.ApplyResources(this.m_labelControlAdressTooltip, "m_labelControlAdressTooltip");
			this.m_labelControlAdressTooltip.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_labelControlAdressTooltip.Appearance.Options.UseImageAlign = true;
			this.m_labelControlAdressTooltip.Name = "m_labelControlAdressTooltip";
			// 
			// m_simpleButtonExportToCsv
			// 
			this.m_simpleButtonExportToCsv.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.m_simpleButtonExportToCsv, "m_simpleButtonExportToCsv");
			this.m_simpleButtonExportToCsv.Name = "m_simpleButtonExportToCsv";
			this.m_simpleButtonExportToCsv.Click += new System.EventHandler(this.OnSimpleButtonExportToCsvClick);
			// 
			// m_simpleButtonClear
			// 
			resources.ApplyResources(this.m_simpleButtonClear, "m_simpleButtonClear");
			this.m_simpleButtonClear.Name = "m_simpleButtonClear";
			this.m_simpleButtonClear.Click += new System.EventHandler(this.OnSimpleButtonClearClick);
			// 
			// m_simpleButtonRemove
			// 
			resources.ApplyResources(this.m_simpleButtonRemove, "m_simpleButtonRemove");
			this.m_simpleButtonRemove.Name = "m_simpleButtonRemove";
			this.m_simpleButtonRemove.Click += new System.EventHandler(this.OnSimpleButtonRemoveClick);
			// 
			// m_simpleButtonAdd
			// 
			resources.ApplyResources(this.m_simpleButtonAdd, "m_simpleButtonAdd");
			this.m_simpleButtonAdd.Name = "m_simpleButtonAdd";
			this.m_simpleButtonAdd.Click += new System.EventHandler(this.OnSimpleButtonAddClick);
			// 
			// m_simpleButtonReassignAddresses
			// 
			resources.ApplyResources(this.m_simpleButtonReassignAddresses, "m_simpleButtonReassignAddresses");
			this.m_simpleButtonReassignAddresses.Name = "m_simpleButtonReassignAddresses";
			this.m_simpleButtonReassignAddresses.Click += new System.EventHandler(this.OnSimpleButtonReassignAddressesClick);
			// 
			// m_simpleButtonNewSlot
			// 
			resources.ApplyResources(this.m_simpleButtonNewSlot, "m_simpleButtonNewSlot");
			this.m_simpleButtonNewSlot.Name = "m_simpleButtonNewSlot";
			this.m_simpleButtonNewSlot.Click += new System.EventHandler(this.OnSimpleButtonNewSlotClick);
			// 
			// DmsXmsiProfibusPublishedMeasurements
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_groupControlPublished);
			this.Controls.Add(this.m_barDockControlLeft);
			this.Controls.Add(this.m_barDockControlRight);
			this.Controls.Add(this.m_barDockControlBottom);
			this.Controls.Add(this.m_barDockControlTop);
			this.Name = "DmsXmsiProfibusPublishedMeasurements";
			((System.ComponentModel.ISupportInitialize)(this.m_gridViewMemoryMap)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBoxBitNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemButtonMeasurement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxUnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxQualifier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxDataType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxByteOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinFieldbusValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinEngValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxFieldbusValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxEngValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridViewSlot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEditSlotEnabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxSlotType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxSlotFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEditSlotProfisafe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxMemorySpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_popupMenuMeasurements)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_groupControlPublished)).EndInit();
			this.m_groupControlPublished.ResumeLayout(false);
			this.m_groupControlPublished.PerformLayout();
			this.m_tableLayoutPanelPublished.ResumeLayout(false);
			this.m_tableLayoutPanelPublished.PerformLayout();
			this.m_tableLayoutPanelPublishedControls.ResumeLayout(false);
			this.m_tableLayoutPanelPublishedControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMachineryView.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditHardwareView.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditFilterNonDefaults.Properties)).EndInit();
			this.m_tableLayoutPanelPublishedCommand.ResumeLayout(false);
			this.m_tableLayoutPanelPublishedCommand.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
