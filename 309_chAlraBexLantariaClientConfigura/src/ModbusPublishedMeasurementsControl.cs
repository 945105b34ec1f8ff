/*
 * Shows and edits, in a DevExpress grid, the data mappings held by an IModbusServerAdapter: each
 * row ties a configuration point to a Modbus memory space, address, optional bit number, data
 * type, byte order and scaling ranges. SetAdapter must be called first: it binds the grid to the
 * adapter's DataMappings, fills the memory space combo and applies the global address base
 * setting, and RefreshData then redraws, fits the columns and re-decides which commands are
 * enabled. Adding points, dragging rows, reassigning addresses and editing cells all write
 * straight into the mapping objects and set Helper.HasChanges. Before an in-cell editor opens,
 * CanActivateEditor checks the admin role and the rows; OnGridViewShowingEditor then refills the
 * shared combo lists with the choices that every selected row allows. The SelectedValueChanged and
 * validation handlers apply one value to all selected rows. A singleton settings event is
 * subscribed in the constructor and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
  /// <summary>
  /// Holds no mapping data of its own; everything shown or edited lives in the adapter's
  /// DataMappings list that the grid is bound to.
  /// </summary>
  public class ModbusPublishedMeasurementsControl : UserControl
  {
    /// <summary>
    /// Shared by all instances; receives exceptions caught in ExecuteInMainThread, the CSV export,
    /// bit number parsing and the Helper.Execute calls.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ModbusPublishedMeasurementsControl).FullName);

     /// <summary>
     /// Null until SetAdapter runs; most handlers use it without a check, so they assume an adapter
     /// has been supplied before the grid holds rows.
     /// </summary>
     private IModbusServerAdapter _adapter;

     /// <summary>
     /// Passed to AddDataDialog as the tree to pick points from; ApplyAccessRights uses its null
     /// state to decide whether Add and address reassignment can be enabled.
     /// </summary>
     private ConfigurationTreeRootNode _rootNode;
     /// <summary>
     /// Set when the left button goes down inside a data row; OnGridViewMouseMove starts a drag
     /// from it once the pointer has moved far enough, then clears it.
     /// </summary>
     private GridHitInfo _downHitInfo;

    /// <summary>
    /// BindParameters runs here while _adapter is still null, so it leaves the Add button
    /// unchanged; buttons get their real state from ApplyAccessRights after SetAdapter.
    /// </summary>
    public ModbusPublishedMeasurementsControl()
    {
      InitializeComponent();
      InitializeComponentEvents();
      BindParameters();

      // The question-mark label sits next to the reassign button; SetReassignAddressesButtonState
      // shows it exactly when that button is disabled, so its tooltip can explain why.
      if (m_labelControlAdressTooltip != null)
      {
        m_labelControlAdressTooltip.ToolTip = Properties.Resources.ModbusReassignAddresses_ToolTip; ;
        m_labelControlAdressTooltip.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
      }

      // Keeps the column captions and the adapter in step with changes to the global base setting;
      // Dispose removes the handler so the singleton stops holding a reference to this control.
      LantariaSingletonSettingsBase<Common.EnvironmentGeneralSettings>.Instance.FieldbusAddressBaseTypePropertyChanged += OnFieldbusAddressBaseTypePropertyChanged;

      // Address starts as an ascending sort column; because its SortMode is Custom, the order it
      // produces is decided in OnGridViewCustomColumnSort.
      m_gridColumnAddress.SortOrder = ColumnSortOrder.Ascending;
    }

    /// <summary>
    /// Stamped on every new or re-pointed mapping and passed to AddDataDialog; the
    /// machinery/hardware radio pair switches it.
    /// </summary>
    private ConfigurationView _activeView = ConfigurationView.Machinery;

    /// <summary>
    /// Write-only switch for the bit number column.
    /// </summary>
    public bool IsBitColumnVisible
    {
      set
      {
        m_gridColumnBitNumber.Visible = value;
      }
    }

    /// <summary>
    /// When non-empty, OnGridViewCustomDrawEmptyForeground paints it centred in the empty grid area
    /// in place of the default empty drawing.
    /// </summary>
    public string GridErrorMessage { get; set; }

    #region protected methods

    /// <summary>
    ///   Routine to enable/disable buttons
    /// </summary>
    public void ApplyAccessRights()
    {
      // Non-admins get every command disabled whatever the data holds.
      if (!IsAdmin())
      {
        SetReassignAddressesButtonState(false);
        m_simpleButtonAdd.Enabled = false;
        m_simpleButtonRemove.Enabled = false;
        m_simpleButtonClear.Enabled = false;
        m_simpleButtonExportToCsv.Enabled = false;
        return;
      }
      // With a root node, Add is allowed, while Remove, Clear and Export need at least one
      // mapping; this branch reads _adapter.DataMappings, so a root node is expected only together
      // with an adapter.
      if (_rootNode != null)
      {
        m_simpleButtonAdd.Enabled = true;

        if (_adapter.DataMappings.Count > 0)
        {
          m_simpleButtonRemove.Enabled = true;
          m_simpleButtonClear.Enabled = true;
          m_simpleButtonExportToCsv.Enabled = true;
        }
        else
        {
          m_simpleButtonRemove.Enabled = false;
          m_simpleButtonClear.Enabled = false;
          m_simpleButtonExportToCsv.Enabled = false;
        }
        // Passing true is only a request: SetReassignAddressesButtonState still disables the
        // button while a filter or search is active or the list is empty.
        SetReassignAddressesButtonState(true);
      }
      else
      {
                // No root node means nothing to add from, so every command is switched off.
                m_simpleButtonAdd.Enabled = false;
                SetReassignAddressesButtonState(false);
                m_simpleButtonRemove.Enabled = false;
                m_simpleButtonClear.Enabled = false;
                m_simpleButtonExportToCsv.Enabled = false;
      }
    }

    /// <summary>
    /// Binds the control to an adapter and its configuration tree. The grid binds directly to
    /// DataMappings, so cell edits change the adapter's own mapping objects. A null adapter leaves
    /// the previous data source and combo items in place but still refreshes and recomputes the
    /// buttons.
    /// </summary>
    public void SetAdapter(IModbusServerAdapter adapter, ConfigurationTreeRootNode rootNode)
    {
      _adapter = adapter;
      _rootNode = rootNode;

      if (_adapter != null)
      {
        m_gridControl.DataSource = _adapter.DataMappings;
        // Cleared first so repeated SetAdapter calls do not duplicate entries; each item carries
        // the enum value so the memory space handler can cast it back.
        m_repositoryItemImageComboBoxMemorySpace.Items.Clear();

        foreach (var memSpace in _adapter.AvailableMemorySpaces)
        {
          m_repositoryItemImageComboBoxMemorySpace.Items.Add(new ImageComboBoxItem(memSpace.ToLocalizedString(), memSpace));
        }

        // Goes through the private setter, which sets captions, hands the base type to the adapter
        // and refreshes the grid.
        FieldbusAddressBaseType = LantariaSingletonSettingsBase<Common.EnvironmentGeneralSettings>.Instance.FieldbusAddressBaseType;
      }

      RefreshData();
    }

    /// <summary>
    /// Write-only: picks one-based or zero-based captions for the Address and Bit columns, then
    /// hands the value to the adapter. Any other enum value throws NotSupportedException before the
    /// adapter is touched. The adapter's base type drives ToAddressModifier, which gives the first
    /// address and first bit number used when adding, reassigning and validating.
    /// </summary>
    private AddressBaseType FieldbusAddressBaseType
    {
        set
        {
            if (value == AddressBaseType.OneBased)
            {
                m_gridColumnAddress.Caption = Properties.Resources.Fieldbus_Address1Based;
                m_gridColumnBitNumber.Caption = Properties.Resources.Fieldbus_Bit1Based;
            }
            else if (value == AddressBaseType.ZeroBased)
            {
                m_gridColumnAddress.Caption = Properties.Resources.Fieldbus_Address0Based;
                m_gridColumnBitNumber.Caption = Properties.Resources.Fieldbus_Bit0Based;
            }
            else
            {
                throw new NotSupportedException($"MODBUS base number type {value} not supported");
            }

            // Without an adapter only the captions change; SetAdapter reads the setting again when
            // an adapter arrives.
            if (_adapter != null)
            {
                _adapter.FieldbusAddressBaseType = value;
                RefreshData();
            }

        }
    }
    #endregion protected

    #region protected methods
    /// <summary>
    /// Order matters: rows refresh before best-fit so widths match the current text, and access
    /// rights come last because they depend on the mapping count.
    /// </summary>
    public void RefreshData()
    {
      m_gridView.RefreshData();
      GridViewBestFitColumns();
      ApplyAccessRights();
    }

    /// <summary>
    /// Only ever enables Add when an adapter is present; it never disables it.
    /// </summary>
    protected void BindParameters()
    {
      if (_adapter != null)
      {
        m_simpleButtonAdd.Enabled = true;
      }
    }

    protected void RegisterControls()
    {
    }
    #endregion

    #region private methods

    /// <summary>
    /// Runs the action on the UI thread: directly when already there, otherwise queued with
    /// BeginInvoke without waiting. The catch only covers direct invocation and the queueing
    /// itself; an exception inside a queued action is raised later on the UI thread, outside this
    /// block.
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
          action.Invoke();
        }
      }
      catch (Exception ex)
      {
        _logger.Error(ex);
        LantariaMessageBox.ShowUnhandledError(ex);
      }
    }

    private void InitializeComponentEvents()
    {
    }

    /// <summary>
    /// Opens the point selection dialog and adds one mapping per chosen point, packing the new
    /// entries after the last used address of each memory space. It works in two passes: first the
    /// next free address per memory space, then sequential assignment inside each memory space
    /// group, with non-bit types placed before bits.
    /// </summary>
    private void OnSimpleButtonAddClick(object sender, EventArgs e)
    {
      var selectMeasurementForm = new AddDataDialog(true) { ConfigurationTreeRoot = _rootNode, ConfigurationView = _activeView };

      if (selectMeasurementForm.ShowDialog() == DialogResult.OK)
      {
        // Next free address per memory space: the highest used address plus the number of
        // addresses its data type occupies.
        var addressDictionary = new Dictionary<ModbusMemorySpace, uint>();

        foreach (ModbusMemorySpace memSpace in Enum.GetValues(typeof(ModbusMemorySpace)))
        {
          if (_adapter.DataMappings.Count(x => x.MemorySpace == memSpace) > 0)
          {
            uint newAddress = _adapter.DataMappings.Where(x => x.MemorySpace == memSpace).Select(x => x.Address).Max();
            var point = (IModbusMappingAdapter)_adapter.DataMappings.First(x => x.MemorySpace == memSpace && x.Address == newAddress);

            // When several mappings share the highest address, as bits do, the first one found
            // decides the width. Example: highest holding address 10 with a type that occupies 2
            // addresses means new points in that space start at 12.
            newAddress += (ushort)ModbusHelper.NumberOfUsedAddresses(point.DataType, point.MemorySpace); ;
            addressDictionary.Add(memSpace, newAddress);
          }
          else
          {
            // An empty memory space starts at the address modifier, the same value
            // OnGridViewValidatingEditor treats as the lowest valid address.
            addressDictionary.Add(memSpace, _adapter.FieldbusAddressBaseType.ToAddressModifier());
          }
        }

        // Mappings are created for all selected points and then grouped by the memory space each
        // one was given, so every space advances its own running address.
        foreach (IGrouping<ModbusMemorySpace, IModbusMappingAdapter> memoryMaps in selectMeasurementForm.GetSelectedPoints().Select(p => (IModbusMappingAdapter)_adapter.CreateDataMapping(p)).ToArray().GroupBy(a => a.MemorySpace))
        {
          //Filter non-digital point and set address.
          foreach (IModbusMappingAdapter nonDigitalMaps in memoryMaps.Where(a => a.DataType != DigitalDataType.Bit))
          {
            // Each non-bit mapping takes the running address and moves it on by its own address
            // count.
            nonDigitalMaps.Address = addressDictionary[nonDigitalMaps.MemorySpace];
            nonDigitalMaps.View = _activeView;
            addressDictionary[nonDigitalMaps.MemorySpace] += (ushort)ModbusHelper.NumberOfUsedAddresses(nonDigitalMaps.DataType, nonDigitalMaps.MemorySpace);
          }

          //Filter digital point and set bit number
          byte destinationBitNumber = _adapter.FieldbusAddressBaseType.ToAddressModifier();

          // Bits are packed into the address after the last non-bit mapping, with bit numbers
          // counting up from the modifier; the counter restarts for each memory space group.
          foreach (IModbusMappingAdapter digitalMaps in memoryMaps.Where(a => a.DataType == DigitalDataType.Bit))
          {
            digitalMaps.Address = addressDictionary[digitalMaps.MemorySpace];
            digitalMaps.View = _activeView;
            digitalMaps.DestinationBitNumber = destinationBitNumber++;

            // The counter wraps when it equals BitsPerAddressLocation and the address moves on by
            // one. Example with 16 bits per location and a modifier of 0: bits 0 to 15 share one
            // address, then the next bit goes to bit 0 of the following address; with a modifier
            // of 1, bits 1 to 15 fill a location before it advances.
            if (destinationBitNumber == digitalMaps.BitsPerAddressLocation)
            {
              destinationBitNumber = _adapter.FieldbusAddressBaseType.ToAddressModifier();
              addressDictionary[digitalMaps.MemorySpace]++;
            }
          }
        }

        // Changes are flagged only when the dialog was confirmed; the refresh below runs either
        // way.
        Helper.HasChanges = true;
      }

      RefreshData();
    }

    /// <summary>
    /// Changes display text only and leaves the bound values untouched. Columns that do not apply
    /// to a row's data type show the NotApplicable text: the scaling columns for non-integer types
    /// and the bit column for anything but Bit.
    /// </summary>
    private void OnGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
      var gridView = sender as GridView;

      if (gridView != null)
      {
        var gridInfo = gridView.GetViewInfo() as GridViewInfo;

        if (gridInfo != null)
        {
          gridInfo.GetGridRowInfo(e.RowHandle).Lines.Clear();
        }

        if (m_gridView.GetRow(e.RowHandle) is IModbusMappingAdapter data)
        {
          if (e.Column == m_gridColumnByteOrder)
          {
            e.DisplayText = data.ByteOrder.ToLocalizedString(data.DataType);
          }
          else if (e.Column == m_gridColumnUnit)
          {
            // A row not yet linked to a point has no unit to show.
            e.DisplayText = data.CommunicationInterfaceMappableItem != null ? data.UnitName : Properties.Resources.NotApplicable;
          }
          else if (e.Column == m_gridColumnQualifier)
          {
            e.DisplayText = data.Rectifier == null ? Properties.Resources.NotApplicable : data.RectifierName;
          }
          else if (e.Column == m_gridColumnMinEngValue)
          {
            if (!data.DataType.IsIntegerType())
            {
              e.DisplayText = Properties.Resources.NotApplicable;
            }
          }
          else if (e.Column == m_gridColumnMaxEngValue)
          {
            if (!data.DataType.IsIntegerType())
            {
              e.DisplayText = Properties.Resources.NotApplicable;
            }
          }
          else if (e.Column == m_gridColumnMaxFieldbusValue)
          {
            if (!data.DataType.IsIntegerType())
            {
              e.DisplayText = Properties.Resources.NotApplicable;
            }
          }
          else if (e.Column == m_gridColumnMinFieldbusValue)
          {
            if (!data.DataType.IsIntegerType())
            {
              e.DisplayText = Properties.Resources.NotApplicable;
            }
          }
          else if (e.Column == m_gridColumnDecodeFactor)
          {
            if (!data.DataType.IsIntegerType())
            {
              e.DisplayText = Properties.Resources.NotApplicable;
            }
          }
          else if (e.Column == m_gridColumnDecodeOffset)
          {
            if (!data.DataType.IsIntegerType())
            {
              e.DisplayText = Properties.Resources.NotApplicable;
            }
          }
          else if (e.Column == m_gridColumnBitNumber)
          {
            if (data.DataType != DigitalDataType.Bit)
            {
              e.DisplayText = Properties.Resources.NotApplicable;
            }
          }
          else if (e.Column == m_gridColumnDataType)
          {
            e.DisplayText = data.DataType.ToLocalizedString();
          }
          else if (e.Column == m_gridColumnAddress)
          {
            // The address is drawn as its plain number, so any display format from the address
            // editor's mask is not used for the cell.
            e.DisplayText = data.Address.ToString();
          }
          else if (e.Column == m_gridColumnMeasurement)
          {
            e.DisplayText = data.ConfigurationNodeName;
          }
        }
      }
    }

    /// <summary>
    /// Acts only when GridErrorMessage is set; otherwise Handled stays false and the grid draws its
    /// normal empty content. The message uses the grid font at 1.5 times its size, centred: for
    /// bounds of 400 by 200 and text measuring 100 by 20, it is drawn at X + 150, Y + 90.
    /// </summary>
    private void OnGridViewCustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
    {
      string strError = GridErrorMessage;

      if (string.IsNullOrEmpty(strError))
      {
        e.Handled = false;
        return;
      }

      var f = new Font(m_gridControl.Font.FontFamily, m_gridControl.Font.Size * 1.5F, m_gridControl.Font.Style);
      // Covers the whole empty area with the Empty appearance's BackColor2 before the text goes on
      // top.
      e.Graphics.FillRectangle(new SolidBrush(m_gridView.Appearance.Empty.BackColor2), e.Bounds);
      SizeF size = e.Graphics.MeasureString(strError, f);
      float y = e.Bounds.Y + (e.Bounds.Height - size.Height) / 2;
      e.Graphics.DrawString(strError, f, new SolidBrush(System.Drawing.SystemColors.GrayText), e.Bounds.X + (e.Bounds.Width - size.Width) / 2, y);
      e.Handled = true;
    }


    /// <summary>
    /// Records a possible drag start and, for a plain click on a row that is already selected,
    /// opens the editor in the clicked cell at once. Marking the mouse event handled stops the
    /// grid's own click processing, so a multi-row selection stays in place for the edit.
    /// </summary>
    private void OnGridViewMouseDown(object sender, MouseEventArgs e)
    {
      var vw = (GridView)sender;
      _downHitInfo = null;
      GridHitInfo hitInfo = vw.CalcHitInfo(e.Location);

      // The auto-filter row is excluded so a drag can only start from a data row.
      if (e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.RowHandle != GridControl.AutoFilterRowHandle)
      {
        _downHitInfo = hitInfo;
      }

      // Only without modifier keys, so Ctrl and Shift clicks still change the selection the normal
      // way.
      if (ModifierKeys == Keys.None && m_gridView.GetSelectedRows().Contains(hitInfo.RowHandle))
      {
        m_gridView.FocusedRowHandle = hitInfo.RowHandle;
        m_gridView.FocusedColumn = hitInfo.Column;
        if (CanActivateEditor(GetSelectedDataMappings()))
        {
          vw.ShowEditorByMouse(null);
          DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }
      }
    }

    /// <summary>
    /// A drag begins only once the pointer leaves a SystemInformation.DragSize rectangle centred on
    /// the press point, so small movement during a click does not start one. The drag data is the
    /// GridHitInfo itself, the type OnGridControlDragOver looks for.
    /// </summary>
    private void OnGridViewMouseMove(object sender, MouseEventArgs e)
    {
      var vw = (GridView)sender;

      if (e.Button == MouseButtons.Left && _downHitInfo != null)
      {
        Size dragSize = SystemInformation.DragSize;
        var dragRect = new Rectangle(new Point(_downHitInfo.HitPoint.X - dragSize.Width / 2, _downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

        if (!dragRect.Contains(new Point(e.X, e.Y)))
        {
          vw.GridControl.DoDragDrop(_downHitInfo, DragDropEffects.All);
          // Cleared after DoDragDrop returns so further moves cannot start another drag without a
          // new press.
          _downHitInfo = null;
        }
      }
    }

    /// <summary>
    /// Allows Move only over a different data row, never over the source row or the auto-filter
    /// row; data of other formats leaves Effect unchanged.
    /// </summary>
    private void OnGridControlDragOver(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(typeof(GridHitInfo)))
      {
        if (!(e.Data.GetData(typeof(GridHitInfo)) is GridHitInfo hitInfoFrom))
        {
          return;
        }

        var control = (GridControl)sender;
        GridHitInfo hitInfo = ((GridView)control.MainView).CalcHitInfo(control.PointToClient(new Point(e.X, e.Y)));

        if (hitInfo.InRow && hitInfo.RowHandle != hitInfoFrom.RowHandle && hitInfo.RowHandle != GridControl.AutoFilterRowHandle)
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
    /// Runs before an in-cell editor opens: cancels it when CanActivateEditor refuses, otherwise
    /// rebuilds the combo for the focused column. The repository items are shared by every row, so
    /// their lists are refilled on each edit from the focused row and all selected rows.
    /// </summary>
    private void OnGridViewShowingEditor(object sender, CancelEventArgs e)
    {
      if (m_gridView.GetFocusedRow() is IModbusMappingAdapter data)
      {
        List<IFieldbusMappingAdapter> selectedRows = GetSelectedDataMappings();

        if (!CanActivateEditor(selectedRows))
        {
          e.Cancel = true;
          return;
        }

        // Switches on the column FieldName; these strings must match the FieldNames set in
        // InitializeComponent and restored by GridViewBestFitColumns.
        string activeEditorName = m_gridView.FocusedColumn.FieldName;

        switch (activeEditorName)
        {
          case "Unit":
            {
              m_repositoryItemImageComboBoxUnit.Items.Clear();

              // Lists the preferred units of the focused row's physical quantity, marking the
              // row's own default and the adapter-wide default for that quantity; First needs
              // DefaultUnits to hold an entry for this quantity.
              foreach (Unit preferredUnit in data.PhysicalQuantity.PreferredUnits)
              {
                if (preferredUnit == data.DefaultUnit)
                {
                  m_repositoryItemImageComboBoxUnit.Items.Add(new ImageComboBoxItem($@"{preferredUnit.Symbol} ({Properties.Resources.DefaultString})", preferredUnit));
                }
                else if (preferredUnit == _adapter.DefaultUnits.First(u => u.PhysicalQuantity.SystemName == data.PhysicalQuantity.SystemName).Unit)
                {
                  m_repositoryItemImageComboBoxUnit.Items.Add(new ImageComboBoxItem($@"{preferredUnit.Symbol} ({Properties.Resources.PhysicalQuantityString} {Properties.Resources.DefaultString})", preferredUnit));
                }
                else
                {
                  m_repositoryItemImageComboBoxUnit.Items.Add(new ImageComboBoxItem(preferredUnit.Symbol, preferredUnit));
                }
              }

              break;
            }
          case "Rectifier":
            {
              // Starts from the focused row's compatible rectifiers and drops any that some
              // selected row does not list, leaving the intersection. Example: the focused row
              // allows A, B and C and another selected row allows B, C and D, so B and C remain.
              List<Rectifier> compatibleRectifiers = new List<Rectifier>();

              if (data.Rectifier != null)
              {
                compatibleRectifiers.AddRange(data.Rectifier.CompatibleRectifiers);
              }

              foreach (IFieldbusMappingAdapter selectedRow in selectedRows)
              {
                // Iterates a ToArray copy so items can be removed from the list being filtered.
                foreach (Rectifier rectifier in compatibleRectifiers.ToArray().Where(rectifier => !selectedRow.Rectifier.CompatibleRectifiers.Contains(rectifier)))
                {
                  compatibleRectifiers.Remove(rectifier);
                }
              }

              m_repositoryItemImageComboBoxQualifier.Items.Clear();

              if (data.Rectifier != null)
              {
                // The combo items are built from the intersection worked out above, so every
                // offered rectifier suits all selected rows.
                foreach (Rectifier rectifer in compatibleRectifiers)
                {
                  if (rectifer == data.PreferredRectifier)
                  {
                    m_repositoryItemImageComboBoxQualifier.Items.Add(new ImageComboBoxItem($"{rectifer.Name} ({Properties.Resources.DefaultString})", rectifer));
                  }
                  else
                  {
                    m_repositoryItemImageComboBoxQualifier.Items.Add(new ImageComboBoxItem(rectifer.Name, rectifer));
                  }
                }
              }

              // NullText shows the focused row's current rectifier name when the edit value is not
              // one of the items.
              m_repositoryItemImageComboBoxQualifier.NullText = data.RectifierName;
              break;
            }
          case "ByteOrder":
            {
              // Same intersection as for rectifiers: the byte orders valid for the focused row's
              // type, narrowed to those valid for every selected row's type.
              var validsByteOrder = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(data.DataType);

              foreach (var selectedRow in selectedRows)
              {
                var adapterByteOrder = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(selectedRow.DataType);

                // Iterates a ToArray copy so entries can be removed from the list during the loop.
                foreach (var byteorder in validsByteOrder.ToArray())
                {
                  if (!adapterByteOrder.Contains(byteorder))
                  {
                    validsByteOrder.Remove(byteorder);
                  }
                }
              }

              m_repositoryItemImageComboBoxByteOrder.Items.Clear();

              foreach (ByteOrder byteOrder in validsByteOrder)
              {
                m_repositoryItemImageComboBoxByteOrder.Items.Add(new ImageComboBoxItem(byteOrder.ToLocalizedString(data.DataType), byteOrder));
              }
              break;
            }
          case "MinEngValue":
          case "MaxEngValue":
          case "MinFieldbusValue":
          case "MaxFieldbusValue":
          case "DecodeFactor":
          case "DecodeOffset":
          case "CommunicationInterfaceMappableItem":
            {
              // These columns use no combo list; only the measurement button editor's NullText is
              // set to the focused row's node name.
              m_repositoryItemButtonMeasurement.NullText = data.ConfigurationNodeName;

              break;
            }
          case "DataType":
            {
              m_repositoryItemImageComboBoxDataType.Items.Clear();

              //If type of all selected row is different, then we cannot show the type list
              IFieldbusMappingAdapter firstRow = selectedRows.First();

              // Returning here leaves the combo empty without cancelling, so the editor opens with
              // no choices.
              if (!selectedRows.All(r => r.GetType() == firstRow.GetType()))
              {
                return;
              }

              // All selected rows share one runtime type, so the first row's supported types stand
              // for all of them.
              foreach (DigitalDataType type in selectedRows.First().SupportedDataTypes())
              {
                m_repositoryItemImageComboBoxDataType.Items.Add(new ImageComboBoxItem(type.ToLocalizedString(), type));
              }

              break;
            }
          case "DestinationBitNumber":
            {
              m_repositoryItemComboBoxBitNumber.Items.Clear();

              IFieldbusMappingAdapter firstAdapter = selectedRows.FirstOrDefault();

              // Bit numbers are offered only when every selected row has the same bits per
              // location. Enumerable.Range starts at the modifier: with 16 bits per location, a
              // modifier of 0 gives 0 to 15 and a modifier of 1 gives 1 to 16.
              if (firstAdapter != null && selectedRows.All(r => r.BitsPerAddressLocation == firstAdapter.BitsPerAddressLocation))
              {
                m_repositoryItemComboBoxBitNumber.Items.AddRange(Enumerable.Range(_adapter.FieldbusAddressBaseType.ToAddressModifier(), firstAdapter.BitsPerAddressLocation).ToArray());
              }

              break;
            }
        }
      }
    }

    /// <summary>
    /// Reorders rows through SortId. First every visible row is given a consecutive SortId in its
    /// current visible order (0, 1, 2 and so on), which makes what the user sees the baseline.
    /// MoveRow then gives the dragged rows fractional ids between the target and the next row, and
    /// the view is re-sorted by SortId alone.
    /// </summary>
    private void OnGridControlDragDrop(object sender, DragEventArgs e)
    {
      var control = (GridControl)sender;
      var view = (GridView)control.MainView;

      var dataRows = new SortedList<int, IModbusMappingAdapter>();

      // Runs over visible indexes up to the mapping count; indexes past the visible rows yield an
      // invalid handle and are skipped, so rows hidden by the filter keep their old SortId.
      for (int i = 0; i < _adapter.DataMappings.Count; i++)
      {
        int rowHandle = m_gridView.GetRowHandle(i);
        if (rowHandle == GridControl.InvalidRowHandle)
        {
          continue;
        }
        var data = (IModbusMappingAdapter)m_gridView.GetRow(rowHandle);
        // Keyed by row handle, so the values come out in ascending handle order.
        dataRows.Add(rowHandle, data);
      }

      int sortId = 0;

      foreach (IModbusMappingAdapter dataRow in dataRows.Values)
      {
        dataRow.SortId = sortId++;
      }

      var hitInfo = view.CalcHitInfo(control.PointToClient(new Point(e.X, e.Y)));
      int[] rows = view.GetSelectedRows();
      int targetRow = hitInfo.RowHandle;

      MoveRow(rows, targetRow);

      // Sorting is reset to SortId only, so the Address custom sort set in the constructor no
      // longer applies after a drop.
      GridColumn column = m_gridView.Columns["SortId"];
      column.SortOrder = ColumnSortOrder.Ascending;
      column.View.SortInfo.Clear();
      column.View.SortInfo.Add(new GridColumnSortInfo(m_gridView.Columns["SortId"], ColumnSortOrder.Ascending));
      view.RefreshData();
    }

    /// <summary>
    /// Gives the dragged rows SortIds that place them, in selection order, between the target row
    /// and the one below it. Example: target 3, next 4, two rows moved: they get 3 + 1/3 and 3 +
    /// 2/3. When the target is the last row, every moved row gets target + 1 and their order among
    /// themselves is left to the sort. Dropping onto the first selected row or the row just above
    /// it changes nothing.
    /// </summary>
    private void MoveRow(int[] sourceRows, int targetRow)
    {
      if (sourceRows.Length == 0 || sourceRows[0] == targetRow || sourceRows[0] == (targetRow + 1))
      {
        return;
      }

      GridView view = m_gridView;

      var target = view.GetRow(targetRow) as IModbusMappingAdapter;
      var next = view.GetRow(targetRow + 1) as IModbusMappingAdapter;

      // A drop outside any row gives no target row, so the base SortId falls back to 0.
      double sortIdTarget = target?.SortId ?? 0;
      double? sortIdNext = next?.SortId;

      for (int i = 0; i < sourceRows.Length; i++)
      {
        if (!(view.GetRow(sourceRows[i]) is IModbusMappingAdapter tmp))
        {
          continue;
        }

        if (sortIdNext == null)
        {
          tmp.SortId = sortIdTarget + 1;
        }
        else
        {
          tmp.SortId = sortIdTarget + (sortIdNext.Value - sortIdTarget) / (sourceRows.Length + 1) * (i + 1);
        }
      }
    }

    /// <summary>
    /// Switches the active view and writes it to every mapping, including rows hidden by the
    /// filter; the hardware radio shares radio group 1, so this handler also runs when that radio
    /// is chosen.
    /// </summary>
    private void OnCheckEditMachineryViewCheckedChange(object sender, EventArgs e)
    {
      _activeView = m_checkEditMachineryView.Checked ? ConfigurationView.Machinery : ConfigurationView.Hardware;

      foreach (var dataMapping in _adapter.DataMappings)
      {
        dataMapping.View = _activeView;
      }

      Helper.HasChanges = true;
      m_gridView.RefreshData();
    }

    /// <summary>
    /// Reassignment is blocked while rows are hidden, so the button state is recomputed; the
    /// refresh makes OnGridViewCustomRowFilter run again.
    /// </summary>
    private void OnCheckEditFilterNonDefaultsCheckedChanged(object sender, EventArgs e)
    {
      SetReassignAddressesButtonState();
      m_gridView.RefreshData();
      Helper.HasChanges = true;
    }

    /// <summary>
    /// The refresh goes through ExecuteInMainThread so it runs on the UI thread whichever thread
    /// raises the event.
    /// </summary>
    private void OnSearchControlSearchEditValueChanged(string obj)
    {
      SetReassignAddressesButtonState();
      ExecuteInMainThread(() => m_gridView.RefreshData());
    }


    /// <summary>
    /// Reassignment walks the rows in visible order, so it is offered only when no row can be
    /// hidden: no search text, non-default filter off, at least one mapping and admin rights. The
    /// tooltip label is shown exactly when the button is disabled, and both are set through
    /// ExecuteInMainThread.
    /// </summary>
    private void SetReassignAddressesButtonState(bool tryEnable = true)
    {
      if (_adapter == null || _adapter.DataMappings.Count <= 0 || m_checkEditFilterNonDefaults.Checked || !string.IsNullOrEmpty(m_searchControl.Text) || !IsAdmin())
      {
        tryEnable = false;
      }

      ExecuteInMainThread(() =>
      {
        m_simpleButtonReassignAddresses.Enabled = tryEnable;
        m_labelControlAdressTooltip.Visible = !tryEnable;
      });
    }

    /// <summary>
    /// Replaces the grid's filtering when the data source is a BindingList of mappings: a row is
    /// visible if it matches the search text or there is none, and, with the non-defaults box
    /// ticked, only if it does not use default values. Handled stops the grid from applying its own
    /// filter to the row.
    /// </summary>
    private void OnGridViewCustomRowFilter(object sender, RowFilterEventArgs e)
    {
      if (m_gridControl.DataSource is BindingList<IFieldbusMappingAdapter> records)
      {
        string filterText = m_searchControl.Text;
        bool isFilterNonDefaults = m_checkEditFilterNonDefaults.Checked;
        IFieldbusMappingAdapter record = records[e.ListSourceRow];

        e.Visible = false;
        if (string.IsNullOrEmpty(filterText) || !string.IsNullOrEmpty(filterText) && IsMatching(record, filterText))
        {
          if (!isFilterNonDefaults || (isFilterNonDefaults && !record.UseDefaultValue))
          {
            e.Visible = true;
          }
        }

        e.Handled = true;
      }
    }

    /// <summary>
    /// Case-insensitive substring match against the row's texts and numbers. An empty min, max or
    /// decode value matches on the NotApplicable text, so searching that word finds rows without a
    /// value. The memory space is tried both localized and as its enum name. Example: searching 12
    /// matches address 120 as well as a max value of 1200.
    /// </summary>
    private bool IsMatching(IFieldbusMappingAdapter record, string filterText)
    {
      if (record.MemorySpace.ToLocalizedString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (record.ConfigurationNodeName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (record.ByteOrder.ToLocalizedString(record.DataType).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      // Unlike UnitName, ConfigurationNodeName and RectifierName are used without a null check, so
      // they must be non-null for every row that reaches this method.
      if (record.UnitName != null && record.UnitName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (record.RectifierName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (record.DataType.ToLocalizedString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }

      if (((record.MinEngValue.HasValue ? record.MinEngValue.ToString() : Properties.Resources.NotApplicable)).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (((record.MaxEngValue.HasValue ? record.MaxEngValue.ToString() : Properties.Resources.NotApplicable)).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (((record.MinFieldbusValue.HasValue ? record.MinFieldbusValue.ToString() : Properties.Resources.NotApplicable)).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (((record.MaxFieldbusValue.HasValue ? record.MaxFieldbusValue.ToString() : Properties.Resources.NotApplicable)).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (((record.DecodeFactor.HasValue ? record.DecodeFactor.ToString() : Properties.Resources.NotApplicable)).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (((record.DecodeOffset.HasValue ? record.DecodeOffset.ToString() : Properties.Resources.NotApplicable)).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (record.MemorySpace.ToString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      if (record.Address.ToString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }
      return false;
    }

    private void OnSimpleButtonRemoveClick(object sender, EventArgs e)
    {
      RemoveSelectedRows();
    }

    /// <summary>
    /// Collects every selected row into an array before removing any, since removals shift row
    /// handles and later handles would then point at other rows. The refresh and change flag follow
    /// only when something was selected.
    /// </summary>
    private void RemoveSelectedRows()
    {
      if (m_gridView.RowCount > 0)
      {
        int[] rows = m_gridView.GetSelectedRows();
        IFieldbusMappingAdapter[] dataMappings = new IFieldbusMappingAdapter[rows.Length];

        for (int i = 0; i < rows.Length; i++)
        {
          dataMappings[i] = (IFieldbusMappingAdapter)m_gridView.GetRow(rows[i]);
        }

        foreach (var item in dataMappings)
        {
          _adapter.RemoveDataMapping(item);
        }

        if (dataMappings.Any())
        {
          RefreshData();
          Helper.HasChanges = true;
        }
      }
    }

    /// <summary>
    /// Nothing changes unless the user answers Yes to the warning.
    /// </summary>
    private void OnSimpleButtonClearClick(object sender, EventArgs e)
    {
      Helper.Execute(this, () =>
      {
        var warningDialogResult = XtraMessageBox.Show(this, Properties.Resources.ClearModbusObjects_WarningMessage,
          m_simpleButtonClear.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

        if (warningDialogResult == DialogResult.Yes)
        {
          _adapter.ClearDataMappings();
          RefreshData();
          Helper.HasChanges = true;
        }
      }, _logger);
    }

    /// <summary>
    /// Renumbers each memory space from the modifier in current visible order, leaving no gaps.
    /// Non-bit rows take consecutive ranges sized by their data type. Bits that shared an old
    /// address keep sharing one new address, because the first bit met for an old address records
    /// its new address in bitAdapterAddressMapping.
    /// </summary>
    private void OnSimpleButtonReassignAddressesClick(object sender, EventArgs e)
    {
      Helper.Execute(this, () =>
      {
        var warningDialogResult = XtraMessageBox.Show(this, Properties.Resources.InitializeModbusAddresses_WarningMessage,
          m_simpleButtonReassignAddresses.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        if (warningDialogResult == DialogResult.Yes)
        {
          foreach (ModbusMemorySpace memorySpace in Enum.GetValues(typeof(ModbusMemorySpace)))
          {
            uint moduleAddress = _adapter.FieldbusAddressBaseType.ToAddressModifier();
            var dataRows = new SortedList<int, IModbusMappingAdapter>();

            // Loops over every mapping by visible index, which needs all rows visible;
            // SetReassignAddressesButtonState enables the button only in that state.
            for (int i = 0; i < _adapter.DataMappings.Count; i++)
            {
              var adapter = (IModbusMappingAdapter)m_gridView.GetRow(m_gridView.GetRowHandle(i));
              if (adapter.MemorySpace == memorySpace)
              {
                dataRows.Add(m_gridView.GetRowHandle(i), adapter);
              }
            }

            var bitAdapterAddressMapping = new Dictionary<uint, uint>();

            foreach (IModbusMappingAdapter val in dataRows.Values.Where(v => v.MemorySpace == memorySpace))
            {
              if (val.DataType != DigitalDataType.Bit)
              {
                val.Address = moduleAddress;
                moduleAddress = moduleAddress + (uint)ModbusHelper.NumberOfUsedAddresses(val.DataType, val.MemorySpace);
              }
              else
              {
                // The map is keyed by the old address, read before it is overwritten, and restarts
                // for each memory space. Example with a modifier of 0 and a one-address word
                // first: the word gets 0, the first bit formerly at 7 gets 1 and records 7 as 1, a
                // second bit from 7 also gets 1, and the next row starts at 1 plus the Bit type's
                // address count.
                if (bitAdapterAddressMapping.TryGetValue(val.Address, out uint parentAddress))
                {
                  val.Address = parentAddress;
                }
                else
                {
                  bitAdapterAddressMapping.Add(val.Address, moduleAddress);
                  val.Address = moduleAddress;
                  moduleAddress = moduleAddress + (uint)ModbusHelper.NumberOfUsedAddresses(val.DataType, val.MemorySpace);
                }
              }
            }
          }

          Helper.HasChanges = true;
          m_gridView.RefreshData();
        }
      }, _logger);
    }

    /// <summary>
    /// Trims the column header menu: the column customization entry is always removed, and the
    /// auto-filter row entry is removed for the address column or when the focused column is a
    /// measurement, engineering or fieldbus range column.
    /// </summary>
    private void OnGridViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      if (sender is GridView view)
      {
        if (e.MenuType == GridMenuType.Column)
        {
          // Walks backwards so removing an item does not shift the ones still to be visited.
          for (int i = e.Menu.Items.Count - 1; i >= 0; i--)
          {
            DXMenuItem menuItem = e.Menu.Items[i];
            GridColumn column = e.HitInfo.Column;

            if (menuItem.Tag.Equals(GridStringId.MenuColumnColumnCustomization))
            {
              e.Menu.Items.Remove(menuItem);
            }
            else if (menuItem.Tag.Equals(GridStringId.MenuColumnAutoFilterRow))
            {
              if (column == m_gridColumnAddress || view.FocusedColumn == m_gridColumnMaxEngValue || view.FocusedColumn == m_gridColumnMeasurement || view.FocusedColumn == m_gridColumnMinEngValue
                ||
                view.FocusedColumn == m_gridColumnMinFieldbusValue || view.FocusedColumn == m_gridColumnMaxFieldbusValue
                  )
              {
                e.Menu.Items.Remove(menuItem);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// The button and a double-click open the same dialog.
    /// </summary>
    private void OnRepositoryItemButtonMeasurementButtonClick(object sender, ButtonPressedEventArgs e)
    {
      OnRepositoryItemButtonMeasurementDoubleClick(sender, e);
    }

    /// <summary>
    /// Re-points the focused mapping to another point. The dialog is filtered by the row's current
    /// item and preselects it; only a non-null selection replaces the item, and the grid refreshes
    /// even when the dialog is cancelled.
    /// </summary>
    private void OnRepositoryItemButtonMeasurementDoubleClick(object sender, EventArgs e)
    {
      var data = (IModbusMappingAdapter)m_gridView.GetFocusedRow();
      var addDataForm = new AddDataDialog(false) { ConfigurationTreeRoot = _rootNode, ConfigurationView = _activeView, TypeFilter = data.CommunicationInterfaceMappableItem };
      addDataForm.SetSelectedPoint(m_gridView.GetFocusedRow() as IFieldbusMappingAdapter);

      if (addDataForm.ShowDialog() == DialogResult.OK)
      {
        ICommunicationInterfaceMappableItem point = addDataForm.GetSelectedPoint();

        if (point != null)
        {
          data.CommunicationInterfaceMappableItem = point;
          Helper.HasChanges = true;
        }
      }

      RefreshData();
    }

    /// <summary>
    /// Custom comparisons that look up both rows by list source index in DataMappings. Text columns
    /// compare localized strings ignoring case. The numeric scaling columns put rows of a
    /// non-integer type, or without a value, last in ascending order by substituting the type's
    /// MaxValue.
    /// </summary>
    private void OnGridViewCustomColumnSort(object sender, CustomColumnSortEventArgs e)
    {
      IFieldbusMappingAdapter first = _adapter.DataMappings[e.ListSourceRowIndex1];
      IFieldbusMappingAdapter second = _adapter.DataMappings[e.ListSourceRowIndex2];

      if (e.Column == m_gridColumnUnit)
      {
        e.Result = string.Compare(first.UnitName, second.UnitName, StringComparison.CurrentCultureIgnoreCase);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnQualifier)
      {
        e.Result = string.Compare(first.RectifierName, second.RectifierName, StringComparison.CurrentCultureIgnoreCase);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnAddress)
      {
        // Address sorts by memory space enum value first, then by address, then by bit number, so
        // bits at one address come out in bit order.
        if (first.MemorySpace != second.MemorySpace)
        {
          e.Result = (int)first.MemorySpace - (int)second.MemorySpace;
        }
        else if (first.Address != second.Address)
        {
          // The uint difference cast to int gives the right sign: 5 minus 7 wraps to 4294967294,
          // which becomes -2 as an int.
          e.Result = (int)(first.Address - second.Address);
        }
        else
        {
          e.Result = first.DestinationBitNumber - second.DestinationBitNumber;
        }

        e.Handled = true;
      }
      else if (e.Column == m_gridColumnBitNumber)
      {
        // Non-bit rows use 16 so they sort after bit numbers below 16 in ascending order.
        int firstBitNumber = first.DataType == DigitalDataType.Bit ? first.DestinationBitNumber : 16;
        int secondBitNumber = second.DataType == DigitalDataType.Bit ? second.DestinationBitNumber : 16;
        e.Result = firstBitNumber - secondBitNumber;
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnMaxEngValue)
      {
        float firstValue = first.DataType.IsIntegerType() && first.MaxEngValue.HasValue ? (float)first.MaxEngValue.Value : float.MaxValue;
        float secondValue = second.DataType.IsIntegerType() && second.MaxEngValue.HasValue ? (float)second.MaxEngValue.Value : float.MaxValue;
        e.Result = firstValue.CompareTo(secondValue);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnMinEngValue)
      {
        float firstValue = first.DataType.IsIntegerType() && first.MinEngValue.HasValue ? (float)first.MinEngValue.Value : float.MaxValue;
        float secondValue = second.DataType.IsIntegerType() && second.MinEngValue.HasValue ? (float)second.MinEngValue.Value : float.MaxValue;
        e.Result = firstValue.CompareTo(secondValue);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnMaxFieldbusValue)
      {
        decimal firstValue = first.DataType.IsIntegerType() && first.MaxFieldbusValue.HasValue ? first.MaxFieldbusValue.Value : decimal.MaxValue;
        decimal secondValue = second.DataType.IsIntegerType() && second.MaxFieldbusValue.HasValue ? second.MaxFieldbusValue.Value : decimal.MaxValue;
        e.Result = firstValue.CompareTo(secondValue);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnMinFieldbusValue)
      {
        decimal firstValue = first.DataType.IsIntegerType() && first.MinFieldbusValue.HasValue ? first.MinFieldbusValue.Value : decimal.MaxValue;
        decimal secondValue = second.DataType.IsIntegerType() && second.MinFieldbusValue.HasValue ? second.MinFieldbusValue.Value : decimal.MaxValue;
        e.Result = firstValue.CompareTo(secondValue);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnDecodeFactor)
      {
        float firstValue = first.DataType.IsIntegerType() && first.DecodeFactor.HasValue ? (float)first.DecodeFactor.Value : float.MaxValue;
        float secondValue = second.DataType.IsIntegerType() && second.DecodeFactor.HasValue ? (float)second.DecodeFactor.Value : float.MaxValue;
        e.Result = firstValue.CompareTo(secondValue);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnDecodeOffset)
      {
        float firstValue = first.DataType.IsIntegerType() && first.DecodeOffset.HasValue ? (float)first.DecodeOffset.Value : float.MaxValue;
        float secondValue = second.DataType.IsIntegerType() && second.DecodeOffset.HasValue ? (float)second.DecodeOffset.Value : float.MaxValue;
        e.Result = firstValue.CompareTo(secondValue);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnDataType)
      {
        e.Result = string.Compare(first.DataType.ToLocalizedString(), second.DataType.ToLocalizedString(), true, CultureInfo.InvariantCulture);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnByteOrder)
      {
        e.Result = string.Compare(first.ByteOrder.ToLocalizedString(first.DataType), second.ByteOrder.ToLocalizedString(second.DataType), true, CultureInfo.InvariantCulture);
        e.Handled = true;
      }
      else if (e.Column == m_gridColumnMemorySpace)
      {
        e.Result = string.Compare(first.MemorySpace.ToLocalizedString(), second.MemorySpace.ToLocalizedString(), true, CultureInfo.InvariantCulture);
        e.Handled = true;
      }
    }

    /// <summary>
    /// Unit and Rectifier normally edit objects through fixed-width combo columns. For best-fit
    /// they are briefly unfixed and bound to the name strings, so widths fit the displayed names,
    /// then fixed and bound back. Each lookup indexes by the column's current FieldName, which is
    /// why the rename in the first block is matched by the lookups in the second.
    /// </summary>
    private void GridViewBestFitColumns()
    {
      m_gridView.Columns[m_gridColumnUnit.FieldName].OptionsColumn.FixedWidth = false;
      m_gridView.Columns[m_gridColumnUnit.FieldName].ColumnEdit = null;
      m_gridView.Columns[m_gridColumnUnit.FieldName].FieldName = nameof(IFieldbusMappingAdapter.UnitName);
      m_gridView.Columns[m_gridColumnQualifier.FieldName].OptionsColumn.FixedWidth = false;
      m_gridView.Columns[m_gridColumnQualifier.FieldName].ColumnEdit = null;
      m_gridView.Columns[m_gridColumnQualifier.FieldName].FieldName = nameof(IFieldbusMappingAdapter.RectifierName);
      m_gridView.RefreshData();

      m_gridView.BestFitColumns();

      m_gridView.Columns[m_gridColumnUnit.FieldName].OptionsColumn.FixedWidth = true;
      m_gridView.Columns[m_gridColumnUnit.FieldName].ColumnEdit = m_repositoryItemImageComboBoxUnit;
      m_gridView.Columns[m_gridColumnUnit.FieldName].FieldName = nameof(IFieldbusMappingAdapter.Unit);
      m_gridView.Columns[m_gridColumnQualifier.FieldName].OptionsColumn.FixedWidth = true;
      m_gridView.Columns[m_gridColumnQualifier.FieldName].ColumnEdit = m_repositoryItemImageComboBoxQualifier;
      m_gridView.Columns[m_gridColumnQualifier.FieldName].FieldName = nameof(IFieldbusMappingAdapter.Rectifier);
      m_gridView.RefreshData();
    }

    /// <summary>
    /// Shows the long byte order description as a tooltip: over a byte order cell in the grid, or
    /// over the open byte order combo for the item selected in it.
    /// </summary>
    private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      if (e.SelectedControl == m_gridControl)
      {
        var hitView = m_gridControl.GetViewAt(e.ControlMousePosition) as GridView;
        if (hitView == null)
        {
          return;
        }
        GridHitInfo hitInfo = hitView.CalcHitInfo(e.ControlMousePosition);

        if (hitInfo.Column == m_gridColumnByteOrder && hitInfo.HitTest == GridHitTest.RowCell)
        {
          if (hitView.GetRow(hitInfo.RowHandle) is IFieldbusMappingAdapter bi)
          {
            string rowByteOrderInfo = bi.ByteOrder.ToLocalizedLongString(bi.DataType);
            e.Info = new ToolTipControlInfo(bi, rowByteOrderInfo);
          }
        }
      }
      else if (m_gridView.FocusedColumn == m_gridColumnByteOrder && e.SelectedControl is ImageComboBoxEdit boxEdit)
      {
        var f = m_gridView.GetRow(m_gridView.FocusedRowHandle) as IFieldbusMappingAdapter;
        if (f != null && boxEdit.SelectedItem != null)
        {
          string comboBoxByteOrderInfo = ((ByteOrder)((ImageComboBoxItem)boxEdit.SelectedItem).Value).ToLocalizedLongString(f.DataType);
          e.Info = new ToolTipControlInfo(f, comboBoxByteOrderInfo);
        }
      }
    }

    /// <summary>
    /// Applies the chosen unit to every selected row, not only the edited cell; HasChanges is set
    /// only when a value actually differs.
    /// </summary>
    private void OnRepositoryItemImageComboBoxUnitSelectedValueChanged(object sender, EventArgs e)
    {
      var editor = sender as ImageComboBoxEdit;

      if (editor != null)
      {
        var newValue = ((ImageComboBoxItem)editor.SelectedItem).Value as Unit;

        foreach (int row in m_gridView.GetSelectedRows())
        {
          var cell = m_gridView.GetRow(row) as IFieldbusMappingAdapter;

          if (cell != null && cell.Unit != newValue)
          {
            cell.Unit = newValue;
            Helper.HasChanges = true;
          }
        }

        // Filtering runs again so a row whose new value no longer matches the search text
        // disappears.
        m_gridView.ApplyColumnsFilter();
        m_gridView.RefreshData();
      }
    }

    /// <summary>
    /// Same pattern as the unit handler, applied to the rectifier of every selected row.
    /// </summary>
    private void OnRepositoryItemImageComboBoxQualifierSelectedValueChanged(object sender, EventArgs e)
    {
      var editor = sender as ImageComboBoxEdit;

      if (editor != null)
      {
        var newValue = ((ImageComboBoxItem)editor.SelectedItem).Value as Rectifier;
        foreach (int row in m_gridView.GetSelectedRows())
        {
          var cell = m_gridView.GetRow(row) as IFieldbusMappingAdapter;

          if (cell != null && cell.Rectifier != newValue)
          {
            cell.Rectifier = newValue;
            Helper.HasChanges = true;
          }
        }

        m_gridView.ApplyColumnsFilter();
        m_gridView.RefreshData();
      }
    }

    /// <summary>
    /// Same pattern as the unit handler, applied to the memory space of every selected row;
    /// addresses are left as they were.
    /// </summary>
    private void OnRepositoryItemImageComboBoxMemorySpaceSelectedValueChanged(object sender, EventArgs e)
    {
      var editor = sender as ImageComboBoxEdit;

      if (editor != null)
      {
        var newValue = (ModbusMemorySpace)((ImageComboBoxItem)editor.SelectedItem).Value;

        foreach (int row in m_gridView.GetSelectedRows())
        {
          var cell = m_gridView.GetRow(row) as IFieldbusMappingAdapter;

          if (cell != null && cell.MemorySpace != newValue)
          {
            cell.MemorySpace = newValue;
            Helper.HasChanges = true;
          }
        }

        m_gridView.ApplyColumnsFilter();
        m_gridView.RefreshData();
      }
    }

    /// <summary>
    /// After a change to an integer type, the fieldbus range is clamped to the new type's limits: a
    /// missing or too large max becomes the type's max, and a missing or too small min becomes its
    /// min. Example: with a new type max of 255, a max of 1000 becomes 255 and a max of 100 stays.
    /// </summary>
    private void OnRepositoryItemImageComboBoxDataTypeSelectedValueChanged(object sender, EventArgs e)
    {
      var editor = sender as ImageComboBoxEdit;

      if (editor != null)
      {
        var newValue = (DigitalDataType)((ImageComboBoxItem)editor.SelectedItem).Value;

        foreach (int row in m_gridView.GetSelectedRows())
        {
          var cell = m_gridView.GetRow(row) as IFieldbusMappingAdapter;

          if (cell != null && cell.DataType != newValue)
          {
            cell.DataType = newValue;

            if (newValue.IsIntegerType())
            {
              if (!cell.MaxFieldbusValue.HasValue || (cell.MaxFieldbusValue > (decimal)newValue.GetMaxValue()))
              {
                cell.MaxFieldbusValue = (decimal)newValue.GetMaxValue();
              }

              if (!cell.MinFieldbusValue.HasValue || (cell.MinFieldbusValue < (decimal)newValue.GetMinValue()))
              {
                cell.MinFieldbusValue = (decimal)newValue.GetMinValue();
              }
            }

            Helper.HasChanges = true;
          }
        }

        m_gridView.ApplyColumnsFilter();
        m_gridView.RefreshData();
      }
    }

    /// <summary>
    /// Same pattern as the unit handler, applied to the byte order of every selected row.
    /// </summary>
    private void OnRepositoryItemImageComboBoxByteOrderSelectedValueChanged(object sender, EventArgs e)
    {
      var editor = sender as ImageComboBoxEdit;

      if (editor != null)
      {
        var newValue = (ByteOrder)((ImageComboBoxItem)editor.SelectedItem).Value;

        foreach (int row in m_gridView.GetSelectedRows())
        {
          var cell = m_gridView.GetRow(row) as IFieldbusMappingAdapter;

          if (cell != null && cell.ByteOrder != newValue)
          {
            cell.ByteOrder = newValue;
            Helper.HasChanges = true;
          }
        }

        m_gridView.ApplyColumnsFilter();
        m_gridView.RefreshData();
      }
    }

    /// <summary>
    /// Parses the combo text as a byte and writes it to every selected row; a FormatException is
    /// logged and the edit ignored. Empty text still refreshes the grid.
    /// </summary>
    private void OnRepositoryItemComboBoxBitNumberEditValueChanged(object sender, EventArgs e)
    {
      var editor = sender as TextEdit;

      try
      {
        if (editor != null && !string.IsNullOrEmpty(editor.Text))
        {
          var newValue = Convert.ToByte(editor.Text);

          foreach (int row in m_gridView.GetSelectedRows())
          {
            var cell = m_gridView.GetRow(row) as IFieldbusMappingAdapter;

            if (cell != null && cell.DestinationBitNumber != newValue)
            {
              cell.DestinationBitNumber = newValue;
              Helper.HasChanges = true;
            }
          }
        }

        m_gridView.ApplyColumnsFilter();
        m_gridView.RefreshData();
      }
      catch (FormatException ex)
      {
        _logger.Error(ex);
      }
    }

    /// <summary>
    /// Offers a save dialog in My Documents named after the adapter and writes all mappings through
    /// ModbusFieldbusCsvExporter using the system default encoding. Security, IO and access errors
    /// are shown as plain error messages; anything else is logged and shown as an unhandled error.
    /// </summary>
    private void OnSimpleButtonExportToCsvClick(object sender, EventArgs e)
    {
      try
      {
        string defaultDataPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        var fileName = _adapter.Name;
        // FileInfo(...).Name keeps only the last path segment of the adapter name as the proposed
        // file name.
        using (var saveFileDialog = new SaveFileDialog
        {
          Filter = Properties.Resources.CsvFilterFile,
          FileName = new System.IO.FileInfo(fileName).Name,
          DefaultExt = Properties.Resources.CsvFileExtension,
          InitialDirectory = defaultDataPath
        })
        {
          if (saveFileDialog.ShowDialog() == DialogResult.OK)
          {
            try
            {
              using (var csvFileExporter = new ModbusFieldbusCsvExporter(saveFileDialog.FileName, System.Text.Encoding.Default))
              {
                csvFileExporter.Run(_adapter);
              }
            }
            catch (SecurityException exception)
            {
              LantariaMessageBox.ShowError(this, m_simpleButtonExportToCsv.Text, exception.Message);
            }
            catch (System.IO.IOException exception)
            {
              LantariaMessageBox.ShowError(this, m_simpleButtonExportToCsv.Text, exception.Message);
            }
            catch (UnauthorizedAccessException exception)
            {
              LantariaMessageBox.ShowError(this, m_simpleButtonExportToCsv.Text, exception.Message);
            }
          }
        }

      }
      catch (Exception ex)
      {
        _logger.Error(ex);
        LantariaMessageBox.ShowUnhandledError(this, ex);
      }
    }

    /// <summary>
    /// Returns the rows an edit applies to: the focused row when nothing is selected, otherwise
    /// every selected row, which need not include the focused one. The list is empty when the
    /// focused row is not a Modbus mapping.
    /// </summary>
    private List<IFieldbusMappingAdapter> GetSelectedDataMappings()
    {
      var selectedRows = new List<IFieldbusMappingAdapter>();

      if (m_gridView.GetFocusedRow() is IModbusMappingAdapter focusedRow)
      {
        if (m_gridView.GetSelectedRows().Count() == 0)
        {
          selectedRows.Add(focusedRow);
        }
        else
        {
          foreach (int selectedRow in m_gridView.GetSelectedRows())
          {
            if (m_gridView.GetRow(selectedRow) is IFieldbusMappingAdapter r)
            {
              selectedRows.Add(r);
            }
          }
        }
      }

      return selectedRows;
    }

    /// <summary>
    /// Validates and also commits the typed value into every selected row, so one cell edit spreads
    /// across the selection. A null value is rejected. Rows that fail are skipped while the others
    /// are updated, and any failure marks the whole edit invalid with the last error text.
    /// </summary>
    private void OnGridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
      var gridView = sender as GridView;
      if (gridView != null)
      {
        if (e.Value == null)
        {
          e.ErrorText = Properties.Resources.Fieldbus_InvalidInput;
          e.Valid = false;
          return;
        }

        if (gridView.FocusedColumn == m_gridColumnMinFieldbusValue || gridView.FocusedColumn == m_gridColumnMaxFieldbusValue)
        {
          // Parsing assumes the editor mask delivers digits only; the value is checked against
          // each row's own type range before it is compared with the opposite bound.
          var newMinIntegerValue = long.Parse(e.Value.ToString());

          foreach (var selectedRow in gridView.GetSelectedRows().Select(rH => m_gridView.GetRow(rH)).OfType<IFieldbusMappingAdapter>())
          {
            if (newMinIntegerValue < selectedRow.DataType.GetMinValue() || newMinIntegerValue > selectedRow.DataType.GetMaxValue())
            {
              e.ErrorText = string.Format(Properties.Resources.Fieldbus_IntegerOutOfDataTypeRange, selectedRow.DataType.GetMinValue(), selectedRow.DataType.GetMaxValue());
              e.Valid = false;
              continue;
            }

            if (gridView.FocusedColumn == m_gridColumnMinFieldbusValue)
            {
              // Min must stay strictly below max, so equal values are refused; when
              // MaxFieldbusValue is null the lifted comparison is false and the edit is refused
              // too.
              if (newMinIntegerValue < selectedRow.MaxFieldbusValue)
              {
                selectedRow.MinFieldbusValue = newMinIntegerValue;
                Helper.HasChanges = true;
                m_gridView.ApplyColumnsFilter();
                m_gridView.RefreshData();
              }
              else
              {
                e.ErrorText = string.Format(Properties.Resources.Fieldbus_IntegerMinGreaterThanMax);
                e.Valid = false;
              }
            }
            else
            {
              if (newMinIntegerValue > selectedRow.MinFieldbusValue)
              {
                selectedRow.MaxFieldbusValue = newMinIntegerValue;
                Helper.HasChanges = true;
                m_gridView.ApplyColumnsFilter();
                m_gridView.RefreshData();
              }
              else
              {
                e.ErrorText = string.Format(Properties.Resources.Fieldbus_IntegerMaxLessThanMin);
                e.Valid = false;
              }
            }
          }
        }
        else if (gridView.FocusedColumn == m_gridColumnMinEngValue || gridView.FocusedColumn == m_gridColumnMaxEngValue)
        {
          // Parsed with the current culture; engineering values are not checked against any type
          // range, only against the opposite bound.
          var newMinFloatValue = float.Parse(e.Value.ToString());

          foreach (var selectedRow in gridView.GetSelectedRows().Select(rH => m_gridView.GetRow(rH)).OfType<IFieldbusMappingAdapter>())
          {
            if (gridView.FocusedColumn == m_gridColumnMinEngValue)
            {
              if (newMinFloatValue < selectedRow.MaxEngValue)
              {
                selectedRow.MinEngValue = newMinFloatValue;
                Helper.HasChanges = true;
                m_gridView.ApplyColumnsFilter();
                m_gridView.RefreshData();
              }
              else
              {
                e.ErrorText = string.Format(Properties.Resources.Fieldbus_IntegerMinGreaterThanMax);
                e.Valid = false;
              }
            }
            else
            {
              if (newMinFloatValue > selectedRow.MinEngValue)
              {
                selectedRow.MaxEngValue = newMinFloatValue;
                Helper.HasChanges = true;
                m_gridView.ApplyColumnsFilter();
                m_gridView.RefreshData();
              }
              else
              {
                e.ErrorText = string.Format(Properties.Resources.Fieldbus_IntegerMaxLessThanMin);
                e.Valid = false;
              }
            }
          }
        }
        else if (gridView.FocusedColumn == m_gridColumnAddress)
        {
          // The allowed range runs from the modifier to 65535 plus the modifier; with a modifier
          // of 1 that is 1 to 65536.
          var newAddress = uint.Parse(e.Value.ToString());
          foreach (var selectedRow in gridView.GetSelectedRows().Select(rH => m_gridView.GetRow(rH)).OfType<IFieldbusMappingAdapter>())
          {
            uint minAddress = _adapter.FieldbusAddressBaseType.ToAddressModifier();
            uint maxAddress = ushort.MaxValue + (uint)_adapter.FieldbusAddressBaseType.ToAddressModifier();
            if (newAddress >= minAddress && newAddress <= maxAddress)
            {
              selectedRow.Address = newAddress;
              Helper.HasChanges = true;
              m_gridView.ApplyColumnsFilter();
              m_gridView.RefreshData();
            }
            else
            {
              e.ErrorText = string.Format(Properties.Resources.Fieldbus_AddressOutOfRange, minAddress, maxAddress);
              e.Valid = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// Admin only: Delete removes the selected rows, and Enter opens the editor and, when it is a
    /// ComboBoxEdit, drops its list at once.
    /// </summary>
    private void OnGridViewKeyDown(object sender, KeyEventArgs e)
    {
      var tableView = sender as GridView;

      if (tableView != null)
      {
        if (IsAdmin())
        {
          if (e.KeyCode == Keys.Delete)
          {
            RemoveSelectedRows();
            e.Handled = true;
          }
          else if (e.KeyCode == Keys.Enter)
          {
            tableView.ShowEditor();

            var comboBoxEdit = tableView.ActiveEditor as ComboBoxEdit;

            if (comboBoxEdit != null)
            {
              comboBoxEdit.ShowPopup();
              e.Handled = true;
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads the setting again instead of using the sender, then goes through the setter so
    /// captions and adapter update together.
    /// </summary>
    private void OnFieldbusAddressBaseTypePropertyChanged(object sender, EventArgs eventArgs)
    {
      FieldbusAddressBaseType = LantariaSingletonSettingsBase<Common.EnvironmentGeneralSettings>.Instance.FieldbusAddressBaseType;
    }

    /// <summary>
    /// Delete pressed inside the open measurement editor also removes the selected rows, since that
    /// editor receives the key press.
    /// </summary>
    private void OnRepositoryItemButtonMeasurementKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete && IsAdmin())
      {
        RemoveSelectedRows();
        e.Handled = true;
      }
    }
    #endregion

    /// <summary>
    /// Evaluated on every call; nothing caches the result.
    /// </summary>
    private static bool IsAdmin() => LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName($"{ConfigurationSourceHelper.SourcePrefix}", LantariaAccessRightsDefinitions.LantariaRole.Admin.ToString()));

    /// <summary>
    ///   Determine if editor for current column should be activated.
    /// </summary>
    /// <param name="selectedRows"></param>
    /// <returns></returns>
    private bool CanActivateEditor(List<IFieldbusMappingAdapter> selectedRows)
    {
      if (!IsAdmin())
      {
        return false;
      }
      // A row not linked to any point may only edit its measurement column.
      if (m_gridView.FocusedColumn.FieldName != "CommunicationInterfaceMappableItem")
      {
        foreach (IFieldbusMappingAdapter selectedRow in selectedRows)
        {
          if (selectedRow.CommunicationInterfaceMappableItem == null)
          {
            return false;
          }
        }
      }

      if (m_gridView.GetFocusedRow() is IModbusMappingAdapter data)
      {
        switch (m_gridView.FocusedColumn.FieldName)
        {
          case "Unit":
            {
              foreach (IFieldbusMappingAdapter selectedRow in selectedRows)
              {
                // Unit is editable only if every selected row shares the focused row's physical
                // quantity and allows unit edits.
                if (data.PhysicalQuantity != selectedRow.PhysicalQuantity || !selectedRow.UnitEditable)
                {
                  return false;
                }
              }

              break;
            }
          case "Rectifier":
            {
              var compatibleRectifiers = new List<Rectifier>();

              if (data.Rectifier != null)
              {
                compatibleRectifiers.AddRange(data.Rectifier.CompatibleRectifiers);
              }

              foreach (IFieldbusMappingAdapter selectedRow in selectedRows)
              {
                if (!selectedRow.RectifierEditable)
                {
                  return false;
                }
                foreach (Rectifier rectifier in compatibleRectifiers.ToArray().Where(rectifier => !selectedRow.Rectifier.CompatibleRectifiers.Contains(rectifier)))
                {
                  compatibleRectifiers.Remove(rectifier);
                }
              }

              // An empty intersection means no rectifier suits all rows, so the editor stays
              // closed.
              if (compatibleRectifiers.Count == 0)
              {
                return false;
              }

              break;
            }
          case "ByteOrder":
            {
              if (!data.ByteOrderEditable)
              {
                return false;
              }

              var validsByteOrder = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(data.DataType);

              foreach (var selectedRow in selectedRows)
              {
                if (!selectedRow.ByteOrderEditable)
                {
                  return false;
                }

                var adapterByteOrder = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(selectedRow.DataType);

                foreach (var byteorder in validsByteOrder.ToArray())
                {
                  if (!adapterByteOrder.Contains(byteorder))
                  {
                    validsByteOrder.Remove(byteorder);
                  }
                }
              }

              // No byte order valid for every selected row's type means no common choice, so the
              // editor stays closed.
              if (validsByteOrder.Count == 0)
              {
                return false;
              }

              break;
            }
          case "MinEngValue":
          case "MaxEngValue":
          case "MinFieldbusValue":
          case "MaxFieldbusValue":
            {
              foreach (IFieldbusMappingAdapter selectedRow in selectedRows)
              {
                if (selectedRow != null && !selectedRow.MinimumMaximumRangeEditable)
                {
                  return false;
                }
              }

              break;
            }
          case "DecodeFactor":
          case "DecodeOffset":
            {
              // Decode factor and offset are never editable in the grid.
              return false;
            }
          case "DataType":
            {
              foreach (IFieldbusMappingAdapter selectedRow in selectedRows)
              {
                if (selectedRow != null && selectedRow.IsDataTypeReadOnly)
                {
                  return false;
                }
              }

              break;
            }
          case "DestinationBitNumber":
            {
              foreach (IFieldbusMappingAdapter selectedRow in selectedRows)
              {
                if (selectedRow != null && selectedRow.DataType != DigitalDataType.Bit)
                {
                  return false;
                }
              }
              break;
            }
          case "CommunicationInterfaceMappableItem":
            {
              // Re-pointing a measurement works on one row at a time.
              if (selectedRows.Count > 1)
              {
                return false;
              }

              break;
            }
        }

        // Columns not listed, such as Address and MemorySpace, pass once the earlier checks hold.
        return true;
      }

      // Refuses when the focused row is not a Modbus mapping.
      return false;
    }

    #region Component Designer generated code

    private IContainer components;
    private DevExpress.XtraBars.BarDockControl m_barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem m_barButtonItemExpand;
    private DevExpress.XtraBars.BarDockControl m_barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl m_barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl m_barDockControlTop;
    private DevExpress.XtraBars.BarButtonItem m_barButtonItemCollapse;
    private DevExpress.XtraBars.BarButtonItem m_barButtonItemShowSystemData;
    private DevExpress.XtraBars.PopupMenu m_popupMenuMeasurements;
    private DevExpress.XtraBars.BarManager m_barManager;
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
    private GridView m_gridView;
    private GridColumn m_gridColumnMemorySpace;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxMemorySpace;
    private GridColumn m_gridColumnAddress;
    private GridColumn m_gridColumnMeasurement;
    private RepositoryItemButtonEdit m_repositoryItemButtonMeasurement;
    private GridColumn m_gridColumnUnit;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxUnit;
    private GridColumn m_gridColumnQualifier;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxQualifier;
    private GridColumn m_gridColumnDataType;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxDataType;
    private GridColumn m_gridColumnByteOrder;
    private RepositoryItemImageComboBox m_repositoryItemImageComboBoxByteOrder;
    private GridColumn m_gridColumnMinEngValue;
    private GridColumn m_gridColumnMaxEngValue;
    private GridColumn m_gridColumnSortId;
    private RepositoryItemTextEdit m_repositoryItemTextEditAddress;
    private ToolTipController m_toolTipController;
    private ImageList m_images;
    private RepositoryItemTextEdit m_repositoryItemTextEditMinFieldbusValue;
    private RepositoryItemTextEdit m_repositoryItemTextEditMaxFieldbusValue;
    private TableLayoutPanel tableLayoutPanel1;
    private LabelControl m_labelControlAdressTooltip;
    private GridColumn m_gridColumnBitNumber;
    private RepositoryItemComboBox m_repositoryItemComboBoxBitNumber;
    private GridColumn m_gridColumnMinFieldbusValue;
    private GridColumn m_gridColumnMaxFieldbusValue;
    private RepositoryItemTextEdit m_repositoryItemTextEditMinEngValue;
    private RepositoryItemTextEdit m_repositoryItemTextEditMaxEngValue;
    private GridColumn m_gridColumnDecodeFactor;
    private GridColumn m_gridColumnDecodeOffset;
    private LabelControl m_labelControlWarningFilterNonDefaults;

    /// <summary>
    /// Removes the singleton handler on every call, whether or not disposing is true, before
    /// releasing the components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      LantariaSingletonSettingsBase<Common.EnvironmentGeneralSettings>.Instance.FieldbusAddressBaseTypePropertyChanged -= OnFieldbusAddressBaseTypePropertyChanged;

      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires every handler used above. The string FieldNames set here must
    /// match the case labels in OnGridViewShowingEditor and CanActivateEditor, and the grid starts
    /// sorted by SortId, with most columns using Custom sort so that OnGridViewCustomColumnSort
    /// decides their order.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new ComponentResourceManager(typeof(ModbusPublishedMeasurementsControl));
      m_barManager = new DevExpress.XtraBars.BarManager(components);
      m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      m_images = new ImageList(components);
      m_barButtonItemExpand = new DevExpress.XtraBars.BarButtonItem();
      m_barButtonItemCollapse = new DevExpress.XtraBars.BarButtonItem();
      m_barButtonItemShowSystemData = new DevExpress.XtraBars.BarButtonItem();
      m_popupMenuMeasurements = new DevExpress.XtraBars.PopupMenu(components);
      m_groupControlPublished = new GroupControl();
      m_tableLayoutPanelPublished = new TableLayoutPanel();
      m_tableLayoutPanelPublishedControls = new TableLayoutPanel();
      m_checkEditMachineryView = new CheckEdit();
      m_checkEditHardwareView = new CheckEdit();
      m_labelControlWarningFilterNonDefaults = new LabelControl();
      m_checkEditFilterNonDefaults = new CheckEdit();
      m_searchControl = new ch.AlraBex.Lantaria.Controls.SearchControl();
      m_tableLayoutPanelPublishedCommand = new TableLayoutPanel();
      m_simpleButtonExportToCsv = new SimpleButton();
      m_simpleButtonClear = new SimpleButton();
      m_simpleButtonRemove = new SimpleButton();
      m_simpleButtonAdd = new SimpleButton();
      tableLayoutPanel1 = new TableLayoutPanel();
      m_labelControlAdressTooltip = new LabelControl();
      m_simpleButtonReassignAddresses = new SimpleButton();
      m_gridControl = new GridControl();
      m_gridView = new GridView();
      m_gridColumnAddress = new GridColumn();
      m_repositoryItemTextEditAddress = new RepositoryItemTextEdit();
      m_gridColumnMemorySpace = new GridColumn();
      m_repositoryItemImageComboBoxMemorySpace = new RepositoryItemImageComboBox();
      m_gridColumnBitNumber = new GridColumn();
      m_repositoryItemComboBoxBitNumber = new RepositoryItemComboBox();
      m_gridColumnMeasurement = new GridColumn();
      m_repositoryItemButtonMeasurement = new RepositoryItemButtonEdit();
      m_gridColumnUnit = new GridColumn();
      m_repositoryItemImageComboBoxUnit = new RepositoryItemImageComboBox();
      m_gridColumnQualifier = new GridColumn();
      m_repositoryItemImageComboBoxQualifier = new RepositoryItemImageComboBox();
      m_gridColumnDataType = new GridColumn();
      m_repositoryItemImageComboBoxDataType = new RepositoryItemImageComboBox();
      m_gridColumnByteOrder = new GridColumn();
      m_repositoryItemImageComboBoxByteOrder = new RepositoryItemImageComboBox();
      m_gridColumnMinEngValue = new GridColumn();
      m_repositoryItemTextEditMinEngValue = new RepositoryItemTextEdit();
      m_gridColumnMaxEngValue = new GridColumn();
      m_repositoryItemTextEditMaxEngValue = new RepositoryItemTextEdit();
      m_gridColumnMinFieldbusValue = new GridColumn();
      m_repositoryItemTextEditMinFieldbusValue = new RepositoryItemTextEdit();
      m_gridColumnMaxFieldbusValue = new GridColumn();
      m_repositoryItemTextEditMaxFieldbusValue = new RepositoryItemTextEdit();
      m_gridColumnDecodeFactor = new GridColumn();
      m_gridColumnDecodeOffset = new GridColumn();
      m_gridColumnSortId = new GridColumn();
      m_toolTipController = new ToolTipController(components);
      ((ISupportInitialize)m_barManager).BeginInit();
      ((ISupportInitialize)m_popupMenuMeasurements).BeginInit();
      ((ISupportInitialize)m_groupControlPublished).BeginInit();
      m_groupControlPublished.SuspendLayout();
      m_tableLayoutPanelPublished.SuspendLayout();
      m_tableLayoutPanelPublishedControls.SuspendLayout();
      ((ISupportInitialize)m_checkEditMachineryView.Properties).BeginInit();
      ((ISupportInitialize)m_checkEditHardwareView.Properties).BeginInit();
      ((ISupportInitialize)m_checkEditFilterNonDefaults.Properties).BeginInit();
      m_tableLayoutPanelPublishedCommand.SuspendLayout();
      tableLayoutPanel1.SuspendLayout();
      ((ISupportInitialize)m_gridControl).BeginInit();
      ((ISupportInitialize)m_gridView).BeginInit();
      ((ISupportInitialize)m_repositoryItemTextEditAddress).BeginInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxMemorySpace).BeginInit();
      ((ISupportInitialize)m_repositoryItemComboBoxBitNumber).BeginInit();
      ((ISupportInitialize)m_repositoryItemButtonMeasurement).BeginInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxUnit).BeginInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxQualifier).BeginInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxDataType).BeginInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxByteOrder).BeginInit();
      ((ISupportInitialize)m_repositoryItemTextEditMinEngValue).BeginInit();
      ((ISupportInitialize)m_repositoryItemTextEditMaxEngValue).BeginInit();
      ((ISupportInitialize)m_repositoryItemTextEditMinFieldbusValue).BeginInit();
      ((ISupportInitialize)m_repositoryItemTextEditMaxFieldbusValue).BeginInit();
      SuspendLayout();
      // 
      // m_barManager
      // 
      m_barManager.DockControls.Add(m_barDockControlTop);
      m_barManager.DockControls.Add(m_barDockControlBottom);
      m_barManager.DockControls.Add(m_barDockControlLeft);
      m_barManager.DockControls.Add(m_barDockControlRight);
      m_barManager.Form = this;
      m_barManager.Images = m_images;
      m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { m_barButtonItemExpand, m_barButtonItemCollapse, m_barButtonItemShowSystemData });
      m_barManager.MaxItemId = 7;
      // 
      // m_barDockControlTop
      // 
      m_barDockControlTop.CausesValidation = false;
      resources.ApplyResources(m_barDockControlTop, nameof(m_barDockControlTop));
      // 
      // m_barDockControlBottom
      // 
      m_barDockControlBottom.CausesValidation = false;
      resources.ApplyResources(m_barDockControlBottom, nameof(m_barDockControlBottom));
      // 
      // m_barDockControlLeft
      // 
      m_barDockControlLeft.CausesValidation = false;
      resources.ApplyResources(m_barDockControlLeft, nameof(m_barDockControlLeft));
      // 
      // m_barDockControlRight
      // 
      m_barDockControlRight.CausesValidation = false;
      resources.ApplyResources(m_barDockControlRight, nameof(m_barDockControlRight));
      // 
      // m_images
      // 
      m_images.ImageStream = (ImageListStreamer)resources.GetObject($"{nameof(m_images)}.ImageStream");
      m_images.TransparentColor = Color.Transparent;
      m_images.Images.SetKeyName(0, "collapse");
      m_images.Images.SetKeyName(1, "expand");
      m_images.Images.SetKeyName(2, "warning");
      // 
      // m_barButtonItemExpand
      // 
      resources.ApplyResources(m_barButtonItemExpand, nameof(m_barButtonItemExpand));
      m_barButtonItemExpand.Id = 0;
      m_barButtonItemExpand.ImageIndex = 1;
      m_barButtonItemExpand.Name = nameof(m_barButtonItemExpand);
      // 
      // m_barButtonItemCollapse
      // 
      resources.ApplyResources(m_barButtonItemCollapse, nameof(m_barButtonItemCollapse));
      m_barButtonItemCollapse.Id = 2;
      m_barButtonItemCollapse.ImageIndex = 0;
      m_barButtonItemCollapse.Name = nameof(m_barButtonItemCollapse);
      // 
      // m_barButtonItemShowSystemData
      // 
      resources.ApplyResources(m_barButtonItemShowSystemData, nameof(m_barButtonItemShowSystemData));
      m_barButtonItemShowSystemData.Id = 3;
      m_barButtonItemShowSystemData.Name = nameof(m_barButtonItemShowSystemData);
      // 
      // m_popupMenuMeasurements
      // 
      m_popupMenuMeasurements.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
      {
        new DevExpress.XtraBars.LinkPersistInfo(m_barButtonItemExpand),
        new DevExpress.XtraBars.LinkPersistInfo(m_barButtonItemCollapse),
        new DevExpress.XtraBars.LinkPersistInfo(m_barButtonItemShowSystemData)
      });
      m_popupMenuMeasurements.Manager = m_barManager;
      m_popupMenuMeasurements.Name = nameof(m_popupMenuMeasurements);
      // 
      // m_groupControlPublished
      // 
      resources.ApplyResources(m_groupControlPublished, nameof(m_groupControlPublished));
      m_groupControlPublished.Controls.Add(m_tableLayoutPanelPublished);
      m_groupControlPublished.Name = nameof(m_groupControlPublished);
      // 
      // m_tableLayoutPanelPublished
      // 
      resources.ApplyResources(m_tableLayoutPanelPublished, nameof(m_tableLayoutPanelPublished));
      m_tableLayoutPanelPublished.Controls.Add(m_tableLayoutPanelPublishedControls, 0, 0);
      m_tableLayoutPanelPublished.Controls.Add(m_tableLayoutPanelPublishedCommand, 0, 2);
      m_tableLayoutPanelPublished.Controls.Add(m_gridControl, 0, 1);
      m_tableLayoutPanelPublished.Name = nameof(m_tableLayoutPanelPublished);
      // 
      // m_tableLayoutPanelPublishedControls
      // 
      resources.ApplyResources(m_tableLayoutPanelPublishedControls, nameof(m_tableLayoutPanelPublishedControls));
      m_tableLayoutPanelPublishedControls.Controls.Add(m_checkEditMachineryView, 0, 0);
      m_tableLayoutPanelPublishedControls.Controls.Add(m_checkEditHardwareView, 1, 0);
      m_tableLayoutPanelPublishedControls.Controls.Add(m_labelControlWarningFilterNonDefaults, 3, 0);
      m_tableLayoutPanelPublishedControls.Controls.Add(m_checkEditFilterNonDefaults, 4, 0);
      m_tableLayoutPanelPublishedControls.Controls.Add(m_searchControl, 5, 0);
      m_tableLayoutPanelPublishedControls.Name = nameof(m_tableLayoutPanelPublishedControls);
      // 
      // m_checkEditMachineryView
      // 
      resources.ApplyResources(m_checkEditMachineryView, nameof(m_checkEditMachineryView));
      m_checkEditMachineryView.Name = nameof(m_checkEditMachineryView);
      m_checkEditMachineryView.Properties.Caption = resources.GetString($"{nameof(m_checkEditMachineryView)}.Properties.Caption");
      m_checkEditMachineryView.Properties.CheckStyle = CheckStyles.Radio;
      m_checkEditMachineryView.Properties.RadioGroupIndex = 1;
      m_checkEditMachineryView.CheckedChanged += OnCheckEditMachineryViewCheckedChange;
      // 
      // m_checkEditHardwareView
      // 
      resources.ApplyResources(m_checkEditHardwareView, nameof(m_checkEditHardwareView));
      m_checkEditHardwareView.Name = nameof(m_checkEditHardwareView);
      m_checkEditHardwareView.Properties.Caption = resources.GetString($"{nameof(m_checkEditHardwareView)}.Properties.Caption");
      m_checkEditHardwareView.Properties.CheckStyle = CheckStyles.Radio;
      m_checkEditHardwareView.Properties.RadioGroupIndex = 1;
      m_checkEditHardwareView.TabStop = false;
      // 
      // m_labelControlWarningFilterNonDefaults
      // 
      resources.ApplyResources(m_labelControlWarningFilterNonDefaults, nameof(m_labelControlWarningFilterNonDefaults));
      m_labelControlWarningFilterNonDefaults.Appearance.ImageIndex = 2;
      m_labelControlWarningFilterNonDefaults.Appearance.ImageList = m_images;
      m_labelControlWarningFilterNonDefaults.ImageAlignToText = ImageAlignToText.RightCenter;
      m_labelControlWarningFilterNonDefaults.Name = nameof(m_labelControlWarningFilterNonDefaults);
      // 
      // m_checkEditFilterNonDefaults
      // 
      resources.ApplyResources(m_checkEditFilterNonDefaults, nameof(m_checkEditFilterNonDefaults));
      m_checkEditFilterNonDefaults.Name = nameof(m_checkEditFilterNonDefaults);
      m_checkEditFilterNonDefaults.Properties.Caption = resources.GetString($"{nameof(m_checkEditFilterNonDefaults)}.Properties.Caption");
      m_checkEditFilterNonDefaults.CheckedChanged += OnCheckEditFilterNonDefaultsCheckedChanged;
      // 
      // m_searchControl
      // 
      resources.ApplyResources(m_searchControl, nameof(m_searchControl));
      m_searchControl.Name = nameof(m_searchControl);
      m_searchControl.SearchEditValueChanged += OnSearchControlSearchEditValueChanged;
      // 
      // m_tableLayoutPanelPublishedCommand
      // 
      resources.ApplyResources(m_tableLayoutPanelPublishedCommand, nameof(m_tableLayoutPanelPublishedCommand));
      m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonExportToCsv, 5, 0);
      m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonClear, 4, 0);
      m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonRemove, 3, 0);
      m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonAdd, 2, 0);
      m_tableLayoutPanelPublishedCommand.Controls.Add(tableLayoutPanel1, 1, 0);
      m_tableLayoutPanelPublishedCommand.Name = nameof(m_tableLayoutPanelPublishedCommand);
      // 
      // m_simpleButtonExportToCsv
      // 
      m_simpleButtonExportToCsv.AutoWidthInLayoutControl = true;
      resources.ApplyResources(m_simpleButtonExportToCsv, nameof(m_simpleButtonExportToCsv));
      m_simpleButtonExportToCsv.Name = nameof(m_simpleButtonExportToCsv);
      m_simpleButtonExportToCsv.Click += OnSimpleButtonExportToCsvClick;
      // 
      // m_simpleButtonClear
      // 
      resources.ApplyResources(m_simpleButtonClear, nameof(m_simpleButtonClear));
      m_simpleButtonClear.Name = nameof(m_simpleButtonClear);
      m_simpleButtonClear.Click += OnSimpleButtonClearClick;
      // 
      // m_simpleButtonRemove
      // 
      resources.ApplyResources(m_simpleButtonRemove, nameof(m_simpleButtonRemove));
      m_simpleButtonRemove.Name = nameof(m_simpleButtonRemove);
      m_simpleButtonRemove.Click += OnSimpleButtonRemoveClick;
      // 
      // m_simpleButtonAdd
      // 
      resources.ApplyResources(m_simpleButtonAdd, nameof(m_simpleButtonAdd));
      m_simpleButtonAdd.Name = nameof(m_simpleButtonAdd);
      m_simpleButtonAdd.Click += OnSimpleButtonAddClick;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(tableLayoutPanel1, nameof(tableLayoutPanel1));
      tableLayoutPanel1.Controls.Add(m_labelControlAdressTooltip, 1, 0);
      tableLayoutPanel1.Controls.Add(m_simpleButtonReassignAddresses, 0, 0);
      tableLayoutPanel1.Name = nameof(tableLayoutPanel1);
      // 
      // m_labelControlAdressTooltip
      // 
      resources.ApplyResources(m_labelControlAdressTooltip, nameof(m_labelControlAdressTooltip));
      m_labelControlAdressTooltip.Appearance.ImageAlign = ContentAlignment.TopCenter;
      m_labelControlAdressTooltip.Name = nameof(m_labelControlAdressTooltip);
      // 
      // m_simpleButtonReassignAddresses
      // 
      resources.ApplyResources(m_simpleButtonReassignAddresses, nameof(m_simpleButtonReassignAddresses));
      m_simpleButtonReassignAddresses.Name = nameof(m_simpleButtonReassignAddresses);
      m_simpleButtonReassignAddresses.Click += OnSimpleButtonReassignAddressesClick;
      // 
      // m_gridControl
      // 
      m_gridControl.AllowDrop = true;
      resources.ApplyResources(m_gridControl, nameof(m_gridControl));
      m_gridControl.MainView = m_gridView;
      m_gridControl.MenuManager = m_barManager;
      m_gridControl.Name = nameof(m_gridControl);
      m_gridControl.RepositoryItems.AddRange(new RepositoryItem[]
      {
        m_repositoryItemImageComboBoxMemorySpace,
        m_repositoryItemImageComboBoxDataType,
        m_repositoryItemImageComboBoxByteOrder,
        m_repositoryItemImageComboBoxUnit,
        m_repositoryItemImageComboBoxQualifier,
        m_repositoryItemButtonMeasurement,
        m_repositoryItemTextEditAddress,
        m_repositoryItemTextEditMinFieldbusValue,
        m_repositoryItemTextEditMaxFieldbusValue,
        m_repositoryItemComboBoxBitNumber,
        m_repositoryItemTextEditMaxEngValue,
        m_repositoryItemTextEditMinEngValue
      });
      m_gridControl.ToolTipController = m_toolTipController;
      m_gridControl.ViewCollection.AddRange(new BaseView[] { m_gridView });
      m_gridControl.DragDrop += OnGridControlDragDrop;
      m_gridControl.DragOver += OnGridControlDragOver;
      // 
      // m_gridView
      // 
      m_gridView.Columns.AddRange(new GridColumn[]
      {
        m_gridColumnAddress,
        m_gridColumnMemorySpace,
        m_gridColumnBitNumber,
        m_gridColumnMeasurement,
        m_gridColumnUnit,
        m_gridColumnQualifier,
        m_gridColumnDataType,
        m_gridColumnByteOrder,
        m_gridColumnMinEngValue,
        m_gridColumnMaxEngValue,
        m_gridColumnMinFieldbusValue,
        m_gridColumnMaxFieldbusValue,
        m_gridColumnDecodeFactor,
        m_gridColumnDecodeOffset,
        m_gridColumnSortId
      });
      m_gridView.FocusRectStyle = DrawFocusRectStyle.None;
      m_gridView.GridControl = m_gridControl;
      m_gridView.Name = nameof(m_gridView);
      m_gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
      m_gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
      m_gridView.OptionsCustomization.AllowFilter = false;
      m_gridView.OptionsFilter.AllowFilterEditor = false;
      m_gridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
      m_gridView.OptionsMenu.EnableGroupPanelMenu = false;
      m_gridView.OptionsMenu.ShowAutoFilterRowItem = false;
      m_gridView.OptionsSelection.MultiSelect = true;
      m_gridView.OptionsView.ColumnAutoWidth = false;
      m_gridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
      m_gridView.OptionsView.ShowGroupPanel = false;
      m_gridView.OptionsView.ShowIndicator = false;
      m_gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(m_gridColumnSortId, ColumnSortOrder.Ascending) });
      m_gridView.CustomDrawCell += OnGridViewCustomDrawCell;
      m_gridView.PopupMenuShowing += OnGridViewPopupMenuShowing;
      m_gridView.CustomDrawEmptyForeground += OnGridViewCustomDrawEmptyForeground;
      m_gridView.ShowingEditor += OnGridViewShowingEditor;
      m_gridView.CustomColumnSort += OnGridViewCustomColumnSort;
      m_gridView.CustomRowFilter += OnGridViewCustomRowFilter;
      m_gridView.KeyDown += OnGridViewKeyDown;
      m_gridView.MouseDown += OnGridViewMouseDown;
      m_gridView.MouseMove += OnGridViewMouseMove;
      m_gridView.ValidatingEditor += OnGridViewValidatingEditor;
      // 
      // m_gridColumnAddress
      // 
      resources.ApplyResources(m_gridColumnAddress, nameof(m_gridColumnAddress));
      m_gridColumnAddress.ColumnEdit = m_repositoryItemTextEditAddress;
      m_gridColumnAddress.FieldName = nameof(IFieldbusMappingAdapter.Address);
      m_gridColumnAddress.Name = nameof(m_gridColumnAddress);
      m_gridColumnAddress.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnAddress.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemTextEditAddress
      // 
      resources.ApplyResources(m_repositoryItemTextEditAddress, nameof(m_repositoryItemTextEditAddress));
      m_repositoryItemTextEditAddress.Mask.EditMask = resources.GetString($"{nameof(m_repositoryItemTextEditAddress)}.Mask.EditMask");
      m_repositoryItemTextEditAddress.Mask.MaskType = (MaskType)resources.GetObject($"{nameof(m_repositoryItemTextEditAddress)}.Mask.MaskType");
      m_repositoryItemTextEditAddress.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject($"{nameof(m_repositoryItemTextEditAddress)}.Mask.UseMaskAsDisplayFormat");
      m_repositoryItemTextEditAddress.Name = nameof(m_repositoryItemTextEditAddress);
      // 
      // m_gridColumnMemorySpace
      // 
      resources.ApplyResources(m_gridColumnMemorySpace, nameof(m_gridColumnMemorySpace));
      m_gridColumnMemorySpace.ColumnEdit = m_repositoryItemImageComboBoxMemorySpace;
      m_gridColumnMemorySpace.FieldName = nameof(IFieldbusMappingAdapter.MemorySpace);
      m_gridColumnMemorySpace.Name = nameof(m_gridColumnMemorySpace);
      m_gridColumnMemorySpace.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnMemorySpace.OptionsFilter.AllowFilter = false;
      m_gridColumnMemorySpace.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemImageComboBoxMemorySpace
      // 
      resources.ApplyResources(m_repositoryItemImageComboBoxMemorySpace, nameof(m_repositoryItemImageComboBoxMemorySpace));
      m_repositoryItemImageComboBoxMemorySpace.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject($"{nameof(m_repositoryItemImageComboBoxMemorySpace)}.Buttons")) });
      m_repositoryItemImageComboBoxMemorySpace.Name = nameof(m_repositoryItemImageComboBoxMemorySpace);
      m_repositoryItemImageComboBoxMemorySpace.SelectedValueChanged += OnRepositoryItemImageComboBoxMemorySpaceSelectedValueChanged;
      // 
      // m_gridColumnBitNumber
      // 
      resources.ApplyResources(m_gridColumnBitNumber, nameof(m_gridColumnBitNumber));
      m_gridColumnBitNumber.ColumnEdit = m_repositoryItemComboBoxBitNumber;
      m_gridColumnBitNumber.DisplayFormat.FormatType = FormatType.Numeric;
      m_gridColumnBitNumber.FieldName = "DestinationBitNumber";
      m_gridColumnBitNumber.Name = nameof(m_gridColumnBitNumber);
      m_gridColumnBitNumber.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnBitNumber.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemComboBoxBitNumber
      // 
      resources.ApplyResources(m_repositoryItemComboBoxBitNumber, nameof(m_repositoryItemComboBoxBitNumber));
      m_repositoryItemComboBoxBitNumber.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject($"{nameof(m_repositoryItemComboBoxBitNumber)}.Buttons")) });
      m_repositoryItemComboBoxBitNumber.DropDownRows = 8;
      m_repositoryItemComboBoxBitNumber.Name = nameof(m_repositoryItemComboBoxBitNumber);
      m_repositoryItemComboBoxBitNumber.TextEditStyle = TextEditStyles.HideTextEditor;
      m_repositoryItemComboBoxBitNumber.EditValueChanged += OnRepositoryItemComboBoxBitNumberEditValueChanged;
      // 
      // m_gridColumnMeasurement
      // 
      resources.ApplyResources(m_gridColumnMeasurement, nameof(m_gridColumnMeasurement));
      m_gridColumnMeasurement.ColumnEdit = m_repositoryItemButtonMeasurement;
      m_gridColumnMeasurement.FieldName = "CommunicationInterfaceMappableItem";
      m_gridColumnMeasurement.Name = nameof(m_gridColumnMeasurement);
      m_gridColumnMeasurement.OptionsFilter.AllowAutoFilter = false;
      // 
      // m_repositoryItemButtonMeasurement
      // 
      resources.ApplyResources(m_repositoryItemButtonMeasurement, nameof(m_repositoryItemButtonMeasurement));
      m_repositoryItemButtonMeasurement.Buttons.AddRange(new EditorButton[] { new EditorButton() });
      m_repositoryItemButtonMeasurement.Name = nameof(m_repositoryItemButtonMeasurement);
      m_repositoryItemButtonMeasurement.TextEditStyle = TextEditStyles.HideTextEditor;
      m_repositoryItemButtonMeasurement.ButtonClick += OnRepositoryItemButtonMeasurementButtonClick;
      m_repositoryItemButtonMeasurement.DoubleClick += OnRepositoryItemButtonMeasurementDoubleClick;
      m_repositoryItemButtonMeasurement.KeyDown += OnRepositoryItemButtonMeasurementKeyDown;
      // 
      // m_gridColumnUnit
      // 
      resources.ApplyResources(m_gridColumnUnit, nameof(m_gridColumnUnit));
      m_gridColumnUnit.ColumnEdit = m_repositoryItemImageComboBoxUnit;
      m_gridColumnUnit.FieldName = "Unit";
      m_gridColumnUnit.Name = nameof(m_gridColumnUnit);
      m_gridColumnUnit.OptionsColumn.AllowSort = DefaultBoolean.True;
      m_gridColumnUnit.OptionsColumn.FixedWidth = true;
      m_gridColumnUnit.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnUnit.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemImageComboBoxUnit
      // 
      resources.ApplyResources(m_repositoryItemImageComboBoxUnit, nameof(m_repositoryItemImageComboBoxUnit));
      m_repositoryItemImageComboBoxUnit.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject($"{nameof(m_repositoryItemImageComboBoxUnit)}.Buttons")) });
      m_repositoryItemImageComboBoxUnit.Name = nameof(m_repositoryItemImageComboBoxUnit);
      m_repositoryItemImageComboBoxUnit.SelectedValueChanged += OnRepositoryItemImageComboBoxUnitSelectedValueChanged;
      // 
      // m_gridColumnQualifier
      // 
      resources.ApplyResources(m_gridColumnQualifier, nameof(m_gridColumnQualifier));
      m_gridColumnQualifier.ColumnEdit = m_repositoryItemImageComboBoxQualifier;
      m_gridColumnQualifier.FieldName = "Rectifier";
      m_gridColumnQualifier.Name = nameof(m_gridColumnQualifier);
      m_gridColumnQualifier.OptionsColumn.AllowSort = DefaultBoolean.True;
      m_gridColumnQualifier.OptionsColumn.FixedWidth = true;
      m_gridColumnQualifier.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnQualifier.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemImageComboBoxQualifier
      // 
      resources.ApplyResources(m_repositoryItemImageComboBoxQualifier, nameof(m_repositoryItemImageComboBoxQualifier));
      m_repositoryItemImageComboBoxQualifier.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject($"{nameof(m_repositoryItemImageComboBoxQualifier)}.Buttons")) });
      m_repositoryItemImageComboBoxQualifier.Name = nameof(m_repositoryItemImageComboBoxQualifier);
      m_repositoryItemImageComboBoxQualifier.SelectedValueChanged += OnRepositoryItemImageComboBoxQualifierSelectedValueChanged;
      // 
      // m_gridColumnDataType
      // 
      resources.ApplyResources(m_gridColumnDataType, nameof(m_gridColumnDataType));
      m_gridColumnDataType.ColumnEdit = m_repositoryItemImageComboBoxDataType;
      m_gridColumnDataType.FieldName = "DataType";
      m_gridColumnDataType.Name = nameof(m_gridColumnDataType);
      m_gridColumnDataType.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnDataType.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemImageComboBoxDataType
      // 
      resources.ApplyResources(m_repositoryItemImageComboBoxDataType, nameof(m_repositoryItemImageComboBoxDataType));
      m_repositoryItemImageComboBoxDataType.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject($"{nameof(m_repositoryItemImageComboBoxDataType)}.Buttons")) });
      m_repositoryItemImageComboBoxDataType.Name = nameof(m_repositoryItemImageComboBoxDataType);
      m_repositoryItemImageComboBoxDataType.SelectedValueChanged += OnRepositoryItemImageComboBoxDataTypeSelectedValueChanged;
      // 
      // m_gridColumnByteOrder
      // 
      resources.ApplyResources(m_gridColumnByteOrder, nameof(m_gridColumnByteOrder));
      m_gridColumnByteOrder.ColumnEdit = m_repositoryItemImageComboBoxByteOrder;
      m_gridColumnByteOrder.FieldName = "ByteOrder";
      m_gridColumnByteOrder.Name = nameof(m_gridColumnByteOrder);
      m_gridColumnByteOrder.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnByteOrder.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemImageComboBoxByteOrder
      // 
      resources.ApplyResources(m_repositoryItemImageComboBoxByteOrder, nameof(m_repositoryItemImageComboBoxByteOrder));
      m_repositoryItemImageComboBoxByteOrder.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject($"{nameof(m_repositoryItemImageComboBoxByteOrder)}.Buttons")) });
      m_repositoryItemImageComboBoxByteOrder.Name = nameof(m_repositoryItemImageComboBoxByteOrder);
      m_repositoryItemImageComboBoxByteOrder.ShowToolTipForTrimmedText = DefaultBoolean.True;
      m_repositoryItemImageComboBoxByteOrder.SelectedValueChanged += OnRepositoryItemImageComboBoxByteOrderSelectedValueChanged;
      // 
      // m_gridColumnMinEngValue
      // 
      resources.ApplyResources(m_gridColumnMinEngValue, nameof(m_gridColumnMinEngValue));
      m_gridColumnMinEngValue.ColumnEdit = m_repositoryItemTextEditMinEngValue;
      m_gridColumnMinEngValue.FieldName = "MinEngValue";
      m_gridColumnMinEngValue.Name = nameof(m_gridColumnMinEngValue);
      m_gridColumnMinEngValue.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnMinEngValue.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemTextEditMinEngValue
      // 
      resources.ApplyResources(m_repositoryItemTextEditMinEngValue, nameof(m_repositoryItemTextEditMinEngValue));
      m_repositoryItemTextEditMinEngValue.Mask.EditMask = resources.GetString($"{nameof(m_repositoryItemTextEditMinEngValue)}.Mask.EditMask");
      m_repositoryItemTextEditMinEngValue.Mask.MaskType = (MaskType)resources.GetObject($"{nameof(m_repositoryItemTextEditMinEngValue)}.Mask.MaskType");
      m_repositoryItemTextEditMinEngValue.Name = nameof(m_repositoryItemTextEditMinEngValue);
      // 
      // m_gridColumnMaxEngValue
      // 
      resources.ApplyResources(m_gridColumnMaxEngValue, nameof(m_gridColumnMaxEngValue));
      m_gridColumnMaxEngValue.ColumnEdit = m_repositoryItemTextEditMaxEngValue;
      m_gridColumnMaxEngValue.FieldName = "MaxEngValue";
      m_gridColumnMaxEngValue.Name = nameof(m_gridColumnMaxEngValue);
      m_gridColumnMaxEngValue.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnMaxEngValue.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemTextEditMaxEngValue
      // 
      resources.ApplyResources(m_repositoryItemTextEditMaxEngValue, nameof(m_repositoryItemTextEditMaxEngValue));
      m_repositoryItemTextEditMaxEngValue.Mask.EditMask = resources.GetString($"{nameof(m_repositoryItemTextEditMaxEngValue)}.Mask.EditMask");
      m_repositoryItemTextEditMaxEngValue.Mask.MaskType = (MaskType)resources.GetObject($"{nameof(m_repositoryItemTextEditMaxEngValue)}.Mask.MaskType");
      m_repositoryItemTextEditMaxEngValue.Name = nameof(m_repositoryItemTextEditMaxEngValue);
      // 
      // m_gridColumnMinFieldbusValue
      // 
      resources.ApplyResources(m_gridColumnMinFieldbusValue, nameof(m_gridColumnMinFieldbusValue));
      m_gridColumnMinFieldbusValue.ColumnEdit = m_repositoryItemTextEditMinFieldbusValue;
      m_gridColumnMinFieldbusValue.FieldName = "MinFieldbusValue";
      m_gridColumnMinFieldbusValue.Name = nameof(m_gridColumnMinFieldbusValue);
      m_gridColumnMinFieldbusValue.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnMinFieldbusValue.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemTextEditMinFieldbusValue
      // 
      resources.ApplyResources(m_repositoryItemTextEditMinFieldbusValue, nameof(m_repositoryItemTextEditMinFieldbusValue));
      m_repositoryItemTextEditMinFieldbusValue.Mask.EditMask = resources.GetString($"{nameof(m_repositoryItemTextEditMinFieldbusValue)}.Mask.EditMask");
      m_repositoryItemTextEditMinFieldbusValue.Mask.MaskType = (MaskType)resources.GetObject($"{nameof(m_repositoryItemTextEditMinFieldbusValue)}.Mask.MaskType");
      m_repositoryItemTextEditMinFieldbusValue.Name = nameof(m_repositoryItemTextEditMinFieldbusValue);
      // 
      // m_gridColumnMaxFieldbusValue
      // 
      resources.ApplyResources(m_gridColumnMaxFieldbusValue, nameof(m_gridColumnMaxFieldbusValue));
      m_gridColumnMaxFieldbusValue.ColumnEdit = m_repositoryItemTextEditMaxFieldbusValue;
      m_gridColumnMaxFieldbusValue.FieldName = "MaxFieldbusValue";
      m_gridColumnMaxFieldbusValue.Name = nameof(m_gridColumnMaxFieldbusValue);
      m_gridColumnMaxFieldbusValue.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnMaxFieldbusValue.SortMode = ColumnSortMode.Custom;
      // 
      // m_repositoryItemTextEditMaxFieldbusValue
      // 
      resources.ApplyResources(m_repositoryItemTextEditMaxFieldbusValue, nameof(m_repositoryItemTextEditMaxFieldbusValue));
      m_repositoryItemTextEditMaxFieldbusValue.Mask.EditMask = resources.GetString($"{nameof(m_repositoryItemTextEditMaxFieldbusValue)}.Mask.EditMask");
      m_repositoryItemTextEditMaxFieldbusValue.Mask.MaskType = (MaskType)resources.GetObject($"{nameof(m_repositoryItemTextEditMaxFieldbusValue)}.Mask.MaskType");
      m_repositoryItemTextEditMaxFieldbusValue.Name = nameof(m_repositoryItemTextEditMaxFieldbusValue);
      // 
      // m_gridColumnDecodeFactor
      // 
      resources.ApplyResources(m_gridColumnDecodeFactor, nameof(m_gridColumnDecodeFactor));
      m_gridColumnDecodeFactor.FieldName = "DecodeFactor";
      m_gridColumnDecodeFactor.Name = nameof(m_gridColumnDecodeFactor);
      m_gridColumnDecodeFactor.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnDecodeFactor.SortMode = ColumnSortMode.Custom;
      // 
      // m_gridColumnDecodeOffset
      // 
      resources.ApplyResources(m_gridColumnDecodeOffset, nameof(m_gridColumnDecodeOffset));
      m_gridColumnDecodeOffset.FieldName = "DecodeOffset";
      m_gridColumnDecodeOffset.Name = nameof(m_gridColumnDecodeOffset);
      m_gridColumnDecodeOffset.OptionsFilter.AllowAutoFilter = false;
      m_gridColumnDecodeOffset.SortMode = ColumnSortMode.Custom;
      // 
      // m_gridColumnSortId
      // 
      resources.ApplyResources(m_gridColumnSortId, nameof(m_gridColumnSortId));
      m_gridColumnSortId.FieldName = "SortId";
      m_gridColumnSortId.Name = nameof(m_gridColumnSortId);
      m_gridColumnSortId.OptionsFilter.AllowAutoFilter = false;
      // 
      // m_toolTipController
      // 
      m_toolTipController.ToolTipType = ToolTipType.SuperTip;
      m_toolTipController.GetActiveObjectInfo += OnToolTipControllerGetActiveObjectInfo;
      // 
      // ModbusPublishedMeasurementsControl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(m_groupControlPublished);
      Controls.Add(m_barDockControlLeft);
      Controls.Add(m_barDockControlRight);
      Controls.Add(m_barDockControlBottom);
      Controls.Add(m_barDockControlTop);
      Name = nameof(ModbusPublishedMeasurementsControl);
      ((ISupportInitialize)m_barManager).EndInit();
      ((ISupportInitialize)m_popupMenuMeasurements).EndInit();
      ((ISupportInitialize)m_groupControlPublished).EndInit();
      m_groupControlPublished.ResumeLayout(false);
      m_groupControlPublished.PerformLayout();
      m_tableLayoutPanelPublished.ResumeLayout(false);
      m_tableLayoutPanelPublished.PerformLayout();
      m_tableLayoutPanelPublishedControls.ResumeLayout(false);
      m_tableLayoutPanelPublishedControls.PerformLayout();
      ((ISupportInitialize)m_checkEditMachineryView.Properties).EndInit();
      ((ISupportInitialize)m_checkEditHardwareView.Properties).EndInit();
      ((ISupportInitialize)m_checkEditFilterNonDefaults.Properties).EndInit();
      m_tableLayoutPanelPublishedCommand.ResumeLayout(false);
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      ((ISupportInitialize)m_gridControl).EndInit();
      ((ISupportInitialize)m_gridView).EndInit();
      ((ISupportInitialize)m_repositoryItemTextEditAddress).EndInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxMemorySpace).EndInit();
      ((ISupportInitialize)m_repositoryItemComboBoxBitNumber).EndInit();
      ((ISupportInitialize)m_repositoryItemButtonMeasurement).EndInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxUnit).EndInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxQualifier).EndInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxDataType).EndInit();
      ((ISupportInitialize)m_repositoryItemImageComboBoxByteOrder).EndInit();
      ((ISupportInitialize)m_repositoryItemTextEditMinEngValue).EndInit();
      ((ISupportInitialize)m_repositoryItemTextEditMaxEngValue).EndInit();
      ((ISupportInitialize)m_repositoryItemTextEditMinFieldbusValue).EndInit();
      ((ISupportInitialize)m_repositoryItemTextEditMaxFieldbusValue).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion
  }
}
