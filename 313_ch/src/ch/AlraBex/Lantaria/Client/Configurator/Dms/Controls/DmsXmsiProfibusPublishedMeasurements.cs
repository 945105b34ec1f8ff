/*
 * Shows the Profibus slots of an adapter in a DevExpress grid, with each slot's memory-map
 * mappings in a second grid view, and keeps the command buttons in step with the user's rights and
 * the current data. SetAdapter binds the grid to the adapter's Slots, applies the global address
 * base setting and then calls RefreshData, which recomputes button states before refreshing every
 * view. The admin branch of ApplyAccessRights reads _adapter.Slots, so SetAdapter has to supply an
 * adapter before that path runs. Custom-draw handlers replace cell texts that do not apply to a
 * row, and the mouse and drag handlers let mapping rows be dragged inside the grid. The
 * ShowingEditor handler decides which slot cells may be edited, and flips some flags directly on
 * click.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
  public partial class DmsXmsiProfibusPublishedMeasurements : UserControl
  {
    #region Fields

    private const byte BITS_PER_BYTE = 8;
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(DmsXmsiProfibusPublishedMeasurements).FullName);
    /// <summary>
    /// Grey used for the ProfiSafe address text of slots that are not ProfiSafe;
    /// OnGridViewSlotCustomDrawCell passes it through the active skin before use.
    /// </summary>
    private static readonly Color _colorProfisafeAddressCellDisabled = Color.FromArgb(160, 160, 160);

    /// <summary>
    /// Null until SetAdapter is called; ApplyAccessRights (admin path),
    /// SetReassignAddressesButtonState and the address base setter read it.
    /// </summary>
    private IProfibusServerAdapter _adapter;
    private ConfigurationTreeRootNode _rootNode;
    private ConfigurationView _activeView = ConfigurationView.Machinery;

    /// <summary>
    /// Assigned to the static EnumerationItem resource managers in BindParameters so the combo box
    /// items get localized display texts.
    /// </summary>
    private static readonly System.Resources.ResourceManager _resourceManager = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ResourceManager;
    /// <summary>
    /// Hit info of a left-button press on a real data row, kept as the drag origin; reset on every
    /// press and cleared once a drag has been started.
    /// </summary>
    private GridHitInfo _downHitInfo;
    /// <summary>
    /// When set, ApplyAccessRights takes the Remove and Clear state from this view; when null,
    /// Remove and Clear are enabled directly and Reassign is forced off.
    /// </summary>
    private GridView _lastFocusedGridViewMemoryMap;

    private System.ComponentModel.IContainer components;
    private BarDockControl m_barDockControlRight;
    private BarButtonItem m_barButtonItemExpand;
    private BarDockControl m_barDockControlLeft;
    private BarDockControl m_barDockControlBottom;
    private BarDockControl m_barDockControlTop;
    private BarButtonItem m_barButtonItemCollapse;
    private BarButtonItem m_barButtonItemShowSystemData;
    private PopupMenu m_popupMenuMeasurements;
    private BarManager m_barManager;
    private ImageList m_imageList;
    private GroupControl m_groupControlPublished;
    private TableLayoutPanel m_tableLayoutPanelPublished;
    private TableLayoutPanel m_tableLayoutPanelPublishedControls;
    private CheckEdit m_checkEditFilterNonDefaults;
    private CheckEdit m_checkEditMachineryView;
    private CheckEdit m_checkEditHardwareView;
    private ch.AlraBex.Lantaria.Controls.SearchControl m_searchControl;
    private TableLayoutPanel m_tableLayoutPanelPublishedCommand;
    private SimpleButton m_simpleButtonExportToCsv;
    private SimpleButton m_simpleButtonClear;
    private SimpleButton m_simpleButtonRemove;
    private SimpleButton m_simpleButtonAdd;
    private SimpleButton m_simpleButtonReassignAddresses;
    private GridControl m_gridControl;
    private GridView m_gridViewSlot;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxMemorySpace;
    private RepositoryItemButtonEdit m_repositoryItemButtonMeasurement;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxUnit;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxQualifier;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxDataType;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxByteOrder;
    private GridView m_gridViewMemoryMap;
    private GridColumn m_gridColumnSlotNumber;
    private GridColumn m_gridColumnSlotEnabled;
    private GridColumn m_gridColumnSlotType;
    private GridColumn m_gridColumnSlotFormat;
    private GridColumn m_gridColumnSlotLength;
    private GridColumn m_gridColumnSlotProfiSafe;
    private RepositoryItemCheckEdit m_repositoryItemCheckEditSlotEnabled;
    private RepositoryItemCheckEdit m_repositoryItemCheckEditSlotProfisafe;
    private SimpleButton m_simpleButtonNewSlot;
    private GridColumn m_gridColumnAddress;
    private GridColumn m_gridColumnMeasurement;
    private GridColumn m_gridColumnUnit;
    private GridColumn m_gridColumnQualifier;
    private GridColumn m_gridColumnDataType;
    private GridColumn m_gridColumnByteOrder;
    private GridColumn m_gridColumnMinEngValue;
    private GridColumn m_gridColumnMaxEngValue;
    private GridColumn m_gridColumnSortId;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxSlotType;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxSlotFormat;
    private RepositoryItemTextEdit m_repositoryItemTextEditAddress;
    private ToolTipController m_toolTipController;
    private RepositoryItemTextEdit m_repositoryItemTextEditMinEngValue;
    private RepositoryItemTextEdit m_repositoryItemTextEditMaxEngValue;
    private GridColumn m_gridColumnSlotProfisafeAddress;
    private GridColumn m_gridColumnBitNumber;
    private RepositoryItemComboBox m_repositoryItemComboBoxBitNumber;
    private RepositoryItemTextEdit m_repositoryItemTextEditMaxFieldbusValue;
    private RepositoryItemTextEdit m_repositoryItemTextEditMinFieldbusValue;
    private GridColumn m_gridColumnMinFieldbusValue;
    private GridColumn m_gridColumnMaxFieldbusValue;
    private GridColumn m_gridColumnDecodeFactor;
    private GridColumn m_gridColumnDecodeOffset;
    private LabelControl m_labelControlWarningFilterNonDefaults;
    private LabelControl m_labelControlAdressTooltip;

    #endregion

    #region Properties

    /// <summary>
    /// Write-only property: sets the address and bit-number column captions to the zero- or
    /// one-based texts, and throws NotSupportedException for any other enum value.
    /// </summary>
    private AddressBaseType FieldbusAddressBaseType
    {
      set
      {
        switch (value)
        {
          case AddressBaseType.ZeroBased:
            this.m_gridColumnAddress.Caption = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Address0Based;
            m_gridColumnBitNumber.Caption = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Bit0Based;
            break;
          case AddressBaseType.OneBased:
            this.m_gridColumnAddress.Caption = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Address1Based;
            m_gridColumnBitNumber.Caption = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Bit1Based;
            break;
          default:
            throw new NotSupportedException("Value: " + value);
        }

        // The captions are set first, so they are correct even before an adapter exists; only with
        // an adapter is the value passed on and the data refreshed.
        if (_adapter is null) return;

        _adapter.FieldbusAddressBaseType = value;
        RefreshData();
      }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Builds the designer controls, fills the slot type and format combo boxes, and sets captions
    /// and tooltips that come from resources.
    /// </summary>
    public DmsXmsiProfibusPublishedMeasurements()
    {
      InitializeComponent();
      BindParameters();

      m_gridColumnSlotProfisafeAddress.Caption = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.F_Address;
      m_gridColumnAddress.ToolTip = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AddressLocationWidth8Bits;

      // Subscribes to changes of the global fieldbus address base setting for the lifetime of the
      // control.
      LantariaSingletonSettingsBase<EnvironmentGeneralSettings>.Instance.FieldbusAddressBaseTypePropertyChanged += OnFieldbusAddressBaseTypePropertyChanged;
      // Mappings start sorted by address in ascending order.
      m_gridColumnAddress.SortOrder = ColumnSortOrder.Ascending;

      // The tooltip label is only set up when the designer created it.
      if (m_labelControlAdressTooltip is not null)
      {
        m_labelControlAdressTooltip.ToolTip = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ReassignAddresses_ToolTip;
        // The system question icon is scaled to 16x16 pixels so it fits the label.
        m_labelControlAdressTooltip.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
      }
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Fills the slot type and slot format combo boxes with one item per enum value, each pairing a
    /// localized text with the enum value. Items are appended, so a second call would add
    /// duplicates.
    /// </summary>
    protected void BindParameters()
    {
      // During construction no adapter is set yet, so Add keeps its designer state.
      if (_adapter is not null)
      {
        this.m_simpleButtonAdd.Enabled = true;
      }

      // The resource manager is set before the items are created, so their DisplayText is read
      // from the shared resources.
      EnumerationItem<XmsiProfibusSlotType>.ResourceManager = _resourceManager;
      foreach (XmsiProfibusSlotType item in Enum.GetValues(typeof(XmsiProfibusSlotType)))
      {
        this.m_repositoryItemImageComboBoxSlotType.Items.Add(new ImageComboBoxItem(new EnumerationItem<XmsiProfibusSlotType>(item).DisplayText, item));
      }

      EnumerationItem<XmsiProfibusSlotFormat>.ResourceManager = _resourceManager;
      foreach (XmsiProfibusSlotFormat item in Enum.GetValues(typeof(XmsiProfibusSlotFormat)))
      {
        this.m_repositoryItemImageComboBoxSlotFormat.Items.Add(new ImageComboBoxItem(new EnumerationItem<XmsiProfibusSlotFormat>(item).DisplayText, item));
      }
    }

    /// <summary>
    /// Recomputes all command button states. Non-admins get New Slot and every other button
    /// disabled. Admins with at least one slot get Add and Export, and Remove, Clear and Reassign
    /// are set through the helpers. Admins with no slots get everything except New Slot disabled.
    /// </summary>
    public void ApplyAccessRights()
    {
      this.m_simpleButtonNewSlot.Enabled = IsAdmin();
      if (!IsAdmin())
      {
        this.DisableAllButtons();
        return;
      }

      if (_adapter.Slots.Count > 0)
      {
        this.m_simpleButtonAdd.Enabled = true;

        if (_lastFocusedGridViewMemoryMap is not null)
        {
          if (_lastFocusedGridViewMemoryMap.GetFocusedRow() is not null
             || _adapter.Slots.Any())
          {
            this.SetRemoveClearButtonState(true);
          }
          else
          {
            this.SetRemoveClearButtonState(false);
          }
        }
        else
        {
          // With no memory-map view remembered, Reassign is switched off explicitly instead of
          // going through SetRemoveClearButtonState.
          this.SetReassignAddressesButtonState(false);
          this.m_simpleButtonRemove.Enabled = true;
          this.m_simpleButtonClear.Enabled = true;
        }

        this.m_simpleButtonExportToCsv.Enabled = true;
      }
      else
      {
        this.DisableAllButtons();
      }
    }

    /// <summary>
    /// Stores the adapter and root node, rebinds the grid to the adapter's Slots and copies the
    /// global address base setting into the adapter. The setter refreshes once, and the final
    /// RefreshData refreshes again with the new state.
    /// </summary>
    public void SetAdapter(IProfibusServerAdapter adapter, ConfigurationTreeRootNode rootNode)
    {
      this._adapter = adapter;
      this._rootNode = rootNode;

      // Refreshes the current binding before the DataSource is swapped.
      m_gridControl.RefreshDataSource();

      if (_adapter is not null)
      {
        m_gridControl.DataSource = _adapter.Slots;
        this.FieldbusAddressBaseType = LantariaSingletonSettingsBase<EnvironmentGeneralSettings>.Instance.FieldbusAddressBaseType;
      }

      RefreshData();
    }

    /// <summary>
    /// Button states are updated first. Each view created under the grid, the slot view as well as
    /// the detail views, is then told to reload its rows.
    /// </summary>
    public void RefreshData()
    {
      this.ApplyAccessRights();

      foreach (GridView gridView in this.m_gridControl.Views)
      {
        gridView.RefreshData();
      }
    }

    /// <summary>
    /// Enables or disables Remove and Clear together, then recomputes Reassign with its default
    /// request to enable, which its own conditions can still override.
    /// </summary>
    private void SetRemoveClearButtonState(bool isEnabled)
    {
      this.m_simpleButtonRemove.Enabled = m_simpleButtonClear.Enabled = isEnabled;
      this.SetReassignAddressesButtonState();
    }

    private void DisableAllButtons()
    {
      this.m_simpleButtonAdd.Enabled = this.m_simpleButtonRemove.Enabled = m_simpleButtonClear.Enabled = m_simpleButtonExportToCsv.Enabled = false;
      this.SetReassignAddressesButtonState(false);
    }

    /// <summary>
    /// Reassign is enabled only when asked for and when the adapter has slots, the non-default
    /// filter is off, the search box is empty and the user is an admin. For example, an admin with
    /// slots and search text "x" gets a disabled button.
    /// </summary>
    private void SetReassignAddressesButtonState(bool tryEnable = true)
    {
      if (!this._adapter.Slots.Any()
         || m_checkEditFilterNonDefaults.Checked
         || !string.IsNullOrEmpty(m_searchControl.Text)
         || !IsAdmin())
      {
        tryEnable = false;
      }

      // The tooltip label is visible exactly when the button is disabled, so the reason is shown
      // in its place; the change is made on the UI thread.
      ExecuteInMainThread(() =>
      {
        this.m_simpleButtonReassignAddresses.Enabled = tryEnable;
        this.m_labelControlAdressTooltip.Visible = !tryEnable;
      });
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Runs the action on the UI thread. From another thread BeginInvoke queues it and returns at
    /// once, so errors raised later inside the action are not caught here. On the UI thread it runs
    /// synchronously, and any exception is logged and shown to the user.
    /// </summary>
    private void ExecuteInMainThread(Action action)
    {
      try
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke(action);
        }
        else
        {
          action();
        }
      }
      catch (Exception ex)
      {
        _logger.Error(ex);
        LantariaMessageBox.ShowUnhandledError(ex);
      }
    }

    /// <summary>
    /// Adds mappings only to the slot focused in the slot view; if no slot row is focused, nothing
    /// happens.
    /// </summary>
    private void OnSimpleButtonAddClick(object sender, EventArgs e)
    {
      var slot = this.m_gridViewSlot.GetFocusedRow() as IProfibusSlotAdapter;
      if (slot != null)
      {
        this.HandleAddMappings(slot);
      }
    }

    /// <summary>
    /// Rewrites cell texts of the memory-map view by column name. Byte order shows not-applicable
    /// for one-byte items; for example, ByteSize 1 gives not-applicable and 2 gives the localized
    /// order for the data type. Unit and qualifier show not-applicable without a mappable item or
    /// rectifier. The engineering, fieldbus and decode columns keep their text only for integer
    /// types, and bit number only for Bit. Data type and measurement always show localized or node
    /// names.
    /// </summary>
    private void OnGridViewMemoryMapCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      var view = sender as GridView;

      // Rows that are not mappings, such as group rows, keep the default drawing.
      if (view?.GetRow(e.RowHandle) is not IProfibusMappingAdapter profibusMappingAdapter)
      {
        return;
      }

      if (view.GetViewInfo() is GridViewInfo viewInfo)
      {
        // Clears the row's stored line list before its cells are drawn.
        viewInfo.GetGridRowInfo(e.RowHandle).Lines.Clear();
      }


      var columnName = e.Column.Name;
      if (columnName == m_gridColumnByteOrder.Name)
      {
        e.DisplayText = profibusMappingAdapter.ByteSize == 1 ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable : profibusMappingAdapter.ByteOrder.ToLocalizedString(profibusMappingAdapter.DataType);
      }
      else if (columnName == m_gridColumnUnit.Name)
      {
        e.DisplayText = profibusMappingAdapter.CommunicationInterfaceMappableItem != null ? profibusMappingAdapter.UnitName : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
      }
      else if (columnName == m_gridColumnQualifier.Name)
      {
        e.DisplayText = profibusMappingAdapter.Rectifier != null ? profibusMappingAdapter.RectifierName : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
      }
      else if (columnName == m_gridColumnMinEngValue.Name)
      {
        if (!profibusMappingAdapter.DataType.IsIntegerType())
        {
          e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
        }
      }
      else if (columnName == m_gridColumnMaxEngValue.Name)
      {
        if (!profibusMappingAdapter.DataType.IsIntegerType())
        {
          e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
        }
      }
      else if (columnName == m_gridColumnMaxFieldbusValue.Name)
      {
        if (!profibusMappingAdapter.DataType.IsIntegerType())
        {
          e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
        }
      }
      else if (columnName == m_gridColumnMinFieldbusValue.Name)
      {
        if (!profibusMappingAdapter.DataType.IsIntegerType())
        {
          e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
        }
      }
      else if (columnName == m_gridColumnDecodeFactor.Name)
      {
        if (!profibusMappingAdapter.DataType.IsIntegerType())
        {
          e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
        }
      }
      else if (columnName == m_gridColumnDecodeOffset.Name)
      {
        if (!profibusMappingAdapter.DataType.IsIntegerType())
        {
          e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
        }
      }
      else if (columnName == m_gridColumnBitNumber.Name)
      {
        if (profibusMappingAdapter.DataType != DigitalDataType.Bit)
        {
          e.DisplayText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
        }
      }
      else if (columnName == m_gridColumnDataType.Name)
      {
        e.DisplayText = profibusMappingAdapter.DataType.ToLocalizedString();
      }
      else if (columnName == m_gridColumnMeasurement.Name)
      {
        e.DisplayText = profibusMappingAdapter.ConfigurationNodeName;
      }
    }

    /// <summary>
    /// Records a possible drag origin, then allows editing with a single click on a row that is
    /// already selected. Clicks with modifier keys, or on rows outside the selection, get the
    /// grid's normal selection handling.
    /// </summary>
    private void OnGridViewMemoryMapMouseDown(object sender, MouseEventArgs e)
    {
      var view = (GridView)sender;
      if (view is null)
      {
        return;
      }

      this._downHitInfo = null;
      var info = view.CalcHitInfo(e.Location);
      // The new-item row and non-left buttons never start a drag.
      if (e.Button == MouseButtons.Left && info.InRow && info.RowHandle != GridControl.NewItemRowHandle)
      {
        _downHitInfo = info;
      }

      if (ModifierKeys != Keys.None
        || !view.GetSelectedRows().Contains(info.RowHandle))
      {
        return;
      }

      // also update allows to start inline editing with single click (if already selected)
      view.FocusedRowHandle = info.RowHandle;
      view.FocusedColumn = info.Column;

      // CanActivateEditor decides from all selected mappings whether an editor may open. If it
      // refuses, the row and column stay focused but no editor opens.
      if (!CanActivateEditor(GetSelectedDataMappings(view), view))
      {
        return;
      }

      view.ShowEditorByMouse();
      // Marking the event handled keeps the grid from running its own click handling, which could
      // otherwise change the multi-row selection.
      DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
    }

    /// <summary>
    /// Starts the drag only after the pointer leaves a system drag-size rectangle centred on the
    /// press point. With a 4x4 size and a press at (100,50), the rectangle spans x 98 to 101, so
    /// moving to (103,50) starts the drag.
    /// </summary>
    private void OnGridViewMemoryMapMouseMove(object sender, MouseEventArgs e)
    {
      var view = sender as GridView;
      if (view is null)
      {
        return;
      }

      if (e.Button == MouseButtons.Left && _downHitInfo is not null)
      {
        Size dragSize = SystemInformation.DragSize;
        Rectangle rect = new Rectangle(new Point(_downHitInfo.HitPoint.X - dragSize.Width / 2, _downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

        if (!rect.Contains(new Point(e.X, e.Y)))
        {
          view.GridControl.DoDragDrop(_downHitInfo, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll);
          // DoDragDrop blocks until the drop ends, after which the origin is cleared so the next
          // move does not start a second drag.
          _downHitInfo = null;
        }
      }
    }

    /// <summary>
    /// Only GridHitInfo payloads are handled. A Move is offered over any real row other than the
    /// source row and the new-item row, and None is set elsewhere. Other payloads leave the effect
    /// unchanged.
    /// </summary>
    private void OnGridControlDragOver(object sender, DragEventArgs e)
    {
      if (e.Data is not null && e.Data.GetDataPresent(typeof(GridHitInfo)))
      {
        if (e.Data.GetData(typeof(GridHitInfo)) is not GridHitInfo sourceHitInfo)
        {
          return;
        }

        GridControl grid = (GridControl)sender;
        var gridView = (GridView)grid.FocusedView;
        // The drop position comes in screen coordinates and is converted to grid client
        // coordinates before hit testing the focused view.
        GridHitInfo hitInfo = gridView.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
        if (hitInfo.InRow && hitInfo.RowHandle != sourceHitInfo.RowHandle && hitInfo.RowHandle != GridControl.NewItemRowHandle)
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
    /// Blocks all slot editing for non-admins. Address and the ProfiSafe text are locked on
    /// ProfiSafe slots, and Length is always read-only. Clicking the
    /// IsAddressBiggerThanMemoryMapSize cell toggles IsProfiSafe, and clicking IsEnabledString
    /// toggles IsEnabled, each followed by a refresh. ProfisafeAddress can be edited only on
    /// ProfiSafe slots.
    /// </summary>
    private void OnGridViewSlotShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
    {
      var view = sender as GridView;
      if (view is null || !IsAdmin())
      {
        e.Cancel = true;
        return;
      }

      // Rows that are not slots get no field-specific rules.
      if (view.GetFocusedRow() is not IProfibusSlotAdapter slot)
      {
        return;
      }

      var fieldName = view.FocusedColumn.FieldName;
      switch (fieldName)
      {
        case "IsProfisafeString":
        case "Address":
          {
            var isProfiSafe = slot.IsProfiSafe;
            if (isProfiSafe)
            {
              e.Cancel = true;
            }
            break;
          }
        case "Length":
          e.Cancel = true;
          break;
        case "IsAddressBiggerThanMemoryMapSize":
          {
            slot.IsProfiSafe = !slot.IsProfiSafe;
            this.m_gridViewSlot.RefreshData();
            break;
          }
        case "IsEnabledString":
          slot.IsEnabled = !slot.IsEnabled;
          this.m_gridViewSlot.RefreshData();
          break;
        case "ProfisafeAddress":
        {
          if (!slot.IsProfiSafe)
          {
            e.Cancel = true;
          }

          break;
        }
      }
    }

    /// <summary>
    /// Greys the ProfiSafe address text of slots that are not ProfiSafe, matching the editor lock
    /// in OnGridViewSlotShowingEditor. Other columns and slot rows keep the default drawing.
    /// </summary>
    private void OnGridViewSlotCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      if (sender is not GridView gridView)
      {
        return;
      }

      if (e.Column.Name == m_gridColumnSlotProfisafeAddress.Name)
      {
        var rowHandle = e.RowHandle;
        if (gridView.GetRow(rowHandle) is not IProfibusSlotAdapter slot)
        {
          return;
        }

        var isProfiSafe = slot.IsProfiSafe;

        if (!isProfiSafe)
        {
          Skin skin = GridSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel);
          // The colour is translated through the active grid skin, and used unchanged if no skin
          // is found.
          e.Appearance.ForeColor = skin?.TranslateColor(_colorProfisafeAddressCellDisabled) ?? _colorProfisafeAddressCellDisabled;
        }
      }
    }

    #endregion
  }
}
