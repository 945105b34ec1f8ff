/*
 * Provides a Windows Forms editor for the slots and measurement mappings of a Profinet server
 * adapter, shown in one DevExpress grid control that holds a slot view and memory-map views whose
 * rows are mappings belonging to a slot. SetAdapter binds the adapter's Slots as the grid data
 * source and pushes the global fieldbus address base into the adapter; RefreshData then recomputes
 * button states and refreshes every view. The address base also sets the address and bit column
 * captions, and a global settings event is subscribed in the constructor. Memory-map views get
 * custom cell text, direct editing of already selected rows and row drag-and-drop. Slot editing is
 * gated by admin rights and the slot's system-defined flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

using NLog;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public partial class DmsXmsiProfinetPublishedMeasurements : UserControl
    {
        #region Constants

        private const byte BITS_PER_BYTE = 8;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Profinet server adapter given to SetAdapter; null until then. The Add button, the
        /// address-base push and the mapping checks in UpdateButtonsState each test it first.
        /// </summary>
        private IProfinetServerAdapter _adapter;
        private ConfigurationTreeRootNode _rootNode;
        /// <summary>
        /// Hit information of the last left press on a valid row in a memory-map view. It marks a
        /// pending drag and is cleared on every new press and once a drag starts.
        /// </summary>
        private GridHitInfo _downHitInfo;
        /// <summary>
        /// Null means no memory-map view has been focused. UpdateButtonsState reads that as no
        /// server selected, which turns Add and Reassign off but lets Remove depend only on admin
        /// rights, mappings and the slot selection.
        /// </summary>
        private GridView _lastFocusedGridViewMemoryMap = null;
        private ConfigurationView _activeView = ConfigurationView.Machinery;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonReassignAddresses;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnSlotLength;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEditAddress;
        private DevExpress.XtraBars.BarDockControl m_barDockControlTop;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl m_barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl m_barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl m_barDockControlRight;
        private DevExpress.XtraEditors.GroupControl m_groupControlPublished;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPublished;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPublishedControls;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMachineryView;
        private DevExpress.XtraEditors.CheckEdit m_checkEditHardwareView;
        private DevExpress.XtraEditors.LabelControl m_labelControlWarningFilterNonDefaults;
        private System.Windows.Forms.ImageList m_imageList;
        private ch.AlraBex.Lantaria.Controls.SearchControl m_searchControl;
        private DevExpress.XtraEditors.CheckEdit m_checkEditFilterNonDefaults;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPublishedCommand;
        private DevExpress.XtraEditors.LabelControl m_labelControlAdressTooltip;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonExportToCsv;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonRemove;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonAdd;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonNewSlot;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridViewMemoryMap;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnAddress;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnBitNumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_repositoryItemComboBoxBitNumber;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnMeasurement;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit m_repositoryItemButtonMeasurement;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBoxUnit;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnQualifier;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBoxQualifier;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnDataType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBoxDataType;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnByteOrder;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBoxByteOrder;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnMinFieldbusValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEditMinFieldbusValue;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnMinEngValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEditMinEngValue;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnMaxFieldbusValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEditMaxFieldbusValue;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnMaxEngValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEditMaxEngValue;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnDecodeFactor;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnDecodeOffset;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnSortId;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridViewSlot;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnSlotNumber;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnSlotEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_repositoryItemCheckEditSlotEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnSlotFormat;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBoxSlotFormat;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBoxMemorySpace;
        private DevExpress.Utils.ToolTipController m_toolTipController;
        private BarButtonItem m_barButtonItemExpand;
        private BarButtonItem m_barButtonItemCollapse;
        private BarButtonItem m_barButtonItemShowSystemData;
        private PopupMenu m_popupMenuMeasurements;
        private RepositoryItemImageComboBox m_repositoryItemImageComboBoxSlotType;
        private GridColumn m_gridColumnSlotType;

        #endregion Fields

        #region Constructors

        public DmsXmsiProfinetPublishedMeasurements()
        {
            // Designer setup must run first, because BindParameters fills combo repository items
            // that InitializeComponent creates.
            InitializeComponent();

            BindParameters();

            m_gridColumnAddress.ToolTip = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AddressLocationWidth8Bits;

            // The settings instance is a shared singleton, so this subscription ties the control
            // to it until the handler is removed.
            EnvironmentGeneralSettings.Instance.FieldbusAddressBaseTypePropertyChanged += OnFieldbusAddressBaseTypePropertyChanged;
            // Sorting by address in ascending order keeps mappings in memory order within each
            // view.
            m_gridColumnAddress.SortOrder = ColumnSortOrder.Ascending;

            // This label explains why address reassignment is blocked; UpdateButtonsState shows it
            // only while a filter is active.
            if (m_labelControlAdressTooltip != null)
            {
                m_labelControlAdressTooltip.ToolTip = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ReassignAddresses_ToolTip;
                // The system question icon is scaled to 16 by 16 pixels to fit the label.
                m_labelControlAdressTooltip.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);

            }

        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Write-only. Setting it retitles the address and bit columns to match the numbering base.
        /// When an adapter is bound, it also passes the base on and refreshes. Any value other than
        /// ZeroBased or OneBased throws NotSupportedException before the adapter is touched.
        /// </summary>
        private AddressBaseType FieldbusAddressBaseType
        {
            set
            {
                if (value == AddressBaseType.ZeroBased)
                {
                    m_gridColumnAddress.Caption = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Address0Based;
                    m_gridColumnBitNumber.Caption = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Bit0Based;
                }
                else if (value == AddressBaseType.OneBased)
                {
                    m_gridColumnAddress.Caption = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Address1Based;
                    m_gridColumnBitNumber.Caption = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Bit1Based;
                }
                else
                {
                    throw new NotSupportedException("value");
                }

                if (_adapter != null)
                {
                    // The base is handed to the adapter before RefreshData, so the refreshed views
                    // use the new base.
                    _adapter.FieldbusAddressBaseType = value;

                    RefreshData();
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Enables Add only if an adapter is already bound, which is not the case when the
        /// constructor calls this. It then fills the slot type and slot format combo boxes with one
        /// item per enum value. Items are appended, so a second call would list every value twice.
        /// </summary>
        protected void BindParameters()
        {
            if (_adapter != null)
            {
                m_simpleButtonAdd.Enabled = true;
            }

            // The resource manager is set on the generic type, shared by all EnumerationItem
            // instances of that enum, before their display texts are read.
            EnumerationItem<XmsiProfinetSlotType>.ResourceManager = _resourceManager;
            foreach (XmsiProfinetSlotType value in Enum.GetValues(typeof(XmsiProfinetSlotType)))
            {
                m_repositoryItemImageComboBoxSlotType.Items.Add(new ImageComboBoxItem(new EnumerationItem<XmsiProfinetSlotType>(value).DisplayText, value));
            }

            EnumerationItem<XmsiProfinetSlotFormat>.ResourceManager = _resourceManager;
            foreach (XmsiProfinetSlotFormat value in Enum.GetValues(typeof(XmsiProfinetSlotFormat)))
            {
                m_repositoryItemImageComboBoxSlotFormat.Items.Add(new ImageComboBoxItem(new EnumerationItem<XmsiProfinetSlotFormat>(value).DisplayText, value));
            }
        }

        /// <summary>
        /// Recomputes the enabled state of each command button from admin rights, the bound slots,
        /// the current focus and the filter. A system-defined selection blocks Add, Remove and
        /// Reassign.
        /// </summary>
        public void UpdateButtonsState()
        {
            // A focused mapping in the last memory-map view takes precedence. Only when there is
            // none does the focused slot row decide, and no focused row at all counts as not
            // system-defined.
            bool selectionContainsSystemProperty =
                _lastFocusedGridViewMemoryMap?.GetFocusedRow() is IProfinetMappingAdapter focusedMapping ? focusedMapping.Slot.IsSystemDefined :
                m_gridViewSlot.GetFocusedRow() is IProfinetSlotAdapter focusedSlot && focusedSlot.IsSystemDefined;
            bool isAdmin = IsAdmin();
            bool hasMapping = _adapter != null && _adapter.Slots.Any();
            bool hasUserDefinedMapping = _adapter != null && _adapter.Slots.Any(slot => !slot.IsSystemDefined);
            bool serverSelected = _lastFocusedGridViewMemoryMap != null;
            bool hasRowSelected = _lastFocusedGridViewMemoryMap?.GetFocusedRow() != null;
            // A non-default filter or any search text hides rows. That disables address
            // reassignment and makes the tooltip label visible.
            bool filtered = m_checkEditFilterNonDefaults.Checked || !string.IsNullOrEmpty(m_searchControl.Text);

            m_simpleButtonNewSlot.Enabled = isAdmin;
            m_simpleButtonExportToCsv.Enabled = isAdmin && hasMapping;
            // Example: admin, slots present, a user slot focused, no memory-map view focused yet.
            // Add is off because serverSelected is false, Remove is on because !serverSelected
            // holds, and Reassign is off.
            m_simpleButtonAdd.Enabled = isAdmin && hasMapping && !selectionContainsSystemProperty && serverSelected;
            m_simpleButtonRemove.Enabled = isAdmin && hasMapping && !selectionContainsSystemProperty && (!serverSelected || hasRowSelected);
            m_simpleButtonClear.Enabled = isAdmin && hasUserDefinedMapping;
            m_simpleButtonReassignAddresses.Enabled = isAdmin && hasMapping && !selectionContainsSystemProperty && serverSelected && !filtered;
            m_labelControlAdressTooltip.Visible = filtered;
        }

        /// <summary>
        /// Binds the control to an adapter and its configuration root. The existing data source is
        /// refreshed first. Only a non-null adapter becomes the data source and receives the
        /// current global address base, whose setter already refreshes once; RefreshData then runs
        /// again.
        /// </summary>
        public void SetAdapter(IProfinetServerAdapter adapter, ConfigurationTreeRootNode rootNode)
        {
            _adapter = adapter;
            _rootNode = rootNode;

            m_gridControl.RefreshDataSource();

            if (_adapter != null)
            {
                m_gridControl.DataSource = _adapter.Slots;

                FieldbusAddressBaseType = EnvironmentGeneralSettings.Instance.FieldbusAddressBaseType;
            }

            RefreshData();
        }

        public void RefreshData()
        {
            // Button states are updated before each view of the grid, including memory-map views,
            // reloads its rows.
            UpdateButtonsState();
            foreach (GridView view in m_gridControl.Views)
            {
                view.RefreshData();
            }
        }

        /// <summary>
        /// Runs the action on the UI thread, directly when already on it and otherwise queued with
        /// BeginInvoke. Errors are logged and shown in a message box. A queued action runs later,
        /// outside this try block, so only failures of the BeginInvoke call or of a direct run are
        /// caught here.
        /// </summary>
        private void ExecuteInMainThread(Action action)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(action);
                }
                else
                {
                    action();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, null);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        /// <summary>
        /// Returns true with a resource text only for a mapping whose item is a DMS boolean entity
        /// item wrapping a DsiBooleanEntity with Dsi AlarmBypass, TripMultiply, AlarmReset or
        /// MultiPurpose. Any other mapping, including other Dsi values, yields an empty string and
        /// false.
        /// </summary>
        private static Boolean TryGetToolTipText(IProfinetMappingAdapter dataMapping, out String toolTipText)
        {
            if (dataMapping.CommunicationInterfaceMappableItem is Adapters.DmsBooleanEntityCommunicationInterfaceMappableItem communicationInterfaceMappableItem &&
                communicationInterfaceMappableItem.Entity is DsiBooleanEntity booleanEntity)
            {
                switch (booleanEntity.Dsi)
                {
                    case Dsi.AlarmBypass:
                        toolTipText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.XmsiProfinetTooltip_DsiAlarmBypass;
                        return true;
                    case Dsi.TripMultiply:
                        toolTipText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.XmsiProfinetTooltip_DsiTripMultiply;
                        return true;
                    case Dsi.AlarmReset:
                        toolTipText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.XmsiProfinetTooltip_DsiAlarmReset;
                        return true;
                    case Dsi.MultiPurpose:
                        toolTipText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.XmsiProfinetTooltip_DsiMultiPurpose;
                        return true;
                }
            }

            toolTipText = String.Empty;
            return false;
        }

        private void OnSimpleButtonAddClick(object sender, EventArgs e)
        {
            // Only slots
            if (m_gridViewSlot.GetFocusedRow() is IProfinetSlotAdapter focusedSlot && !focusedSlot.IsSystemDefined)
            {
                // The focus of the slot view decides: a focused mapping or a system-defined slot
                // leaves the click without effect.
                HandleAddMappings(focusedSlot);
            }
        }

        /// <summary>
        /// Rewrites cell text in memory-map views. It grays system-defined rows, removes tree lines
        /// and shows the not-applicable text where a column has no meaning for the row. Columns are
        /// matched by Name, not FieldName.
        /// </summary>
        private void OnGridViewMemoryMapCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (!(view?.GetRow(e.RowHandle) is IProfinetMappingAdapter row))
            {
                return;
            }

            if (row.Slot.IsSystemDefined)
            {
                e.Appearance.ForeColor = SystemColors.GrayText;
            }

            //Remove treeline
            if (view.GetViewInfo() is GridViewInfo info)
            {
                info.GetGridRowInfo(e.RowHandle).Lines.Clear();
            }
            String fieldName = e.Column.Name;
            if (fieldName == m_gridColumnByteOrder.Name)
            {
                // A single byte has no byte order: ByteSize 1 shows not applicable, while ByteSize
                // 4 shows the order localized for the data type.
                e.DisplayText = row.ByteSize == 1
                    ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable
                    : row.ByteOrder.ToLocalizedString(row.DataType);
            }
            else if (fieldName == m_gridColumnUnit.Name)
            {
                e.DisplayText = row.CommunicationInterfaceMappableItem == null
                    ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable
                    : row.UnitName;
            }
            else if (fieldName == m_gridColumnQualifier.Name)
            {
                e.DisplayText = row.Rectifier == null
                    ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable
                    : row.RectifierName;
            }
            else if (fieldName == m_gridColumnMinEngValue.Name)
            {
                // The scaling columns (min and max fieldbus and engineering values, decode factor
                // and offset) apply only to integer types. For other types the cell keeps its
                // value but displays not applicable.
                if (!row.DataType.IsIntegerType())
                {
                    e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                }
            }
            else if (fieldName == m_gridColumnMaxEngValue.Name)
            {
                if (!row.DataType.IsIntegerType())
                {
                    e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                }
            }
            else if (fieldName == m_gridColumnMaxFieldbusValue.Name)
            {
                if (!row.DataType.IsIntegerType())
                {
                    e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                }
            }
            else if (fieldName == m_gridColumnMinFieldbusValue.Name)
            {
                if (!row.DataType.IsIntegerType())
                {
                    e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                }
            }
            else if (fieldName == m_gridColumnDecodeFactor.Name)
            {
                if (!row.DataType.IsIntegerType())
                {
                    e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                }
            }
            else if (fieldName == m_gridColumnDecodeOffset.Name)
            {
                if (!row.DataType.IsIntegerType())
                {
                    e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                }
            }
            else if (fieldName == m_gridColumnBitNumber.Name)
            {
                // The bit number only has meaning for the Bit data type.
                if (row.DataType != DigitalDataType.Bit)
                {
                    e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                }
            }
            else if (fieldName == m_gridColumnDataType.Name)
            {
                e.DisplayText = row.DataType.ToLocalizedString();
            }
            else if (fieldName == m_gridColumnMeasurement.Name)
            {
                // Shows the configuration node name instead of the bound cell value.
                e.DisplayText = row.ConfigurationNodeName;
            }
        }

        /// <summary>
        /// Records a possible drag start. When the pressed row is already part of the selection and
        /// no modifier key is held, it focuses the clicked cell and opens its editor directly, if
        /// CanActivateEditor allows it for the selected mappings.
        /// </summary>
        private void OnGridViewMemoryMapMouseDown(object sender, MouseEventArgs e)
        {
            // A direct cast throws for a sender that is not a GridView, so the null check below
            // only guards a null sender.
            GridView view = (GridView)sender;
            if (view != null)
            {
                // Cleared on every press so a hit left over from an earlier click cannot start a
                // drag.
                _downHitInfo = null;

                GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
                if (e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.RowHandle != GridControl.InvalidRowHandle)
                {
                    _downHitInfo = hitInfo;
                }
                if (Control.ModifierKeys == Keys.None && view.GetSelectedRows().Contains(hitInfo.RowHandle))
                {
                    view.FocusedRowHandle = hitInfo.RowHandle;
                    view.FocusedColumn = hitInfo.Column;

                    if (CanActivateEditor(GetSelectedDataMappings(view), view))
                    {
                        view.ShowEditorByMouse();
                        // Marking the mouse event handled stops the view from processing this
                        // click further once the editor is open.
                        DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts a drag once the left button moves outside the system drag rectangle centred on
        /// the press point. Example: a press at (100, 50) with a 4 by 4 drag size gives a rectangle
        /// covering x 98 to 101, so moving to x 102 starts the drag.
        /// </summary>
        private void OnGridViewMemoryMapMouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && _downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(
                    new Point(_downHitInfo.HitPoint.X - dragSize.Width / 2, _downHitInfo.HitPoint.Y - dragSize.Height / 2)
                    , dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    view.GridControl.DoDragDrop(_downHitInfo, DragDropEffects.All);
                    // Cleared after the drag so that one press starts at most one drag.
                    _downHitInfo = null;
                }
            }
        }

        /// <summary>
        /// Allows a move only over a valid row other than the dragged one; over the source row or
        /// empty space the effect is None. Drag data without a GridHitInfo leaves the effect
        /// unchanged.
        /// </summary>
        private void OnGridControlDragOver(object sender, DragEventArgs e)
        {
            if (e.Data != null && e.Data.GetDataPresent(typeof(GridHitInfo)))
            {
                GridHitInfo dragInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
                if (dragInfo == null)
                {
                    return;
                }
                GridControl control = (GridControl)sender;
                // The drop point arrives in screen coordinates and is converted to client
                // coordinates before hit-testing the focused view.
                GridHitInfo hitInfo = ((GridView)(object)control.FocusedView).CalcHitInfo(control.PointToClient(new Point(e.X, e.Y)));
                if (hitInfo.InRow && hitInfo.RowHandle != dragInfo.RowHandle && hitInfo.RowHandle != GridControl.InvalidRowHandle)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Decides whether a slot cell may be edited. Non-admins, system-defined slots and the slot
        /// type column are refused, and with no focused slot the editor is allowed.
        /// </summary>
        private void OnGridViewSlotShowingEditor(object sender, CancelEventArgs e)
        {
            if (!(sender is GridView view) || !IsAdmin())
            {
                e.Cancel = true;
                return;
            }

            if (!(view.GetFocusedRow() is IProfinetSlotAdapter focusedSlot))
            {
                return;
            }

            if (focusedSlot.IsSystemDefined)
            {
                e.Cancel = true;
                return;
            }

            //Column type is uneditable
            if (view.FocusedColumn == this.m_gridColumnSlotType)
            {
                e.Cancel = true;
                return;
            }

            //Column type is an enabled checkbox 
            if (view.FocusedColumn.FieldName == "IsEnabled")
            {
                // The enabled flag is flipped on the slot itself and the slot view is refreshed so
                // the checkbox shows the new state; the editor is not cancelled.
                focusedSlot.IsEnabled = !focusedSlot.IsEnabled;
                m_gridViewSlot.RefreshData();
            }
        }

        #endregion Methods
    }
}
