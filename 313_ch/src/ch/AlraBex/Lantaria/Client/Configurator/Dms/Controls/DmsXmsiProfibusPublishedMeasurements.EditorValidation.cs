/*
 * Validates and applies grid edits for a Profibus published-measurements control, and decides
 * which cells may be edited. When a memory-map cell is edited, the text is parsed once and checked
 * against every selected row. Each row that passes is written directly, and the grid is then
 * re-filtered and refreshed. Key handlers for delete, enter and the slot-format combo act on the
 * whole selection too. Editing and deleting are allowed only for users in the admin role. Dispose
 * detaches this control from the global settings event it listens to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
  public partial class DmsXmsiProfibusPublishedMeasurements : UserControl
  {
    /// <summary>
    /// Handles the min/max fieldbus value, min/max engineering value and address columns; any other
    /// column passes unchecked. The loop keeps going after a row fails, so rows already updated
    /// stay changed, and the last failing row's message is the one shown.
    /// </summary>
    private void OnGridViewMemoryMapValidatingEditor(
      object sender,
      BaseContainerValidateEditorEventArgs e)
    {
      if (!(sender is GridView gridView))
        return;
      // A null value is rejected before any column-specific parsing happens.
      if (e.Value == null)
      {
        e.ErrorText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.InvalidInput;
        e.Valid = false;
      }
      else if (gridView.FocusedColumn.Name == m_gridColumnMinFieldbusValue.Name || gridView.FocusedColumn.Name == m_gridColumnMaxFieldbusValue.Name)
      {
        // The value is parsed as a 64-bit integer so that it can be compared against the limits of
        // any row's data type before being stored as a decimal.
        long fieldbusValue = long.Parse(e.Value.ToString());
        foreach (IFieldbusMappingAdapter selectedRow in gridView.GetSelectedRows().Select<int, object>(rH => gridView.GetRow(rH)).OfType<IFieldbusMappingAdapter>())
        {
          // The range depends on each row's own data type, so one value can be accepted for some
          // selected rows and rejected for others.
          if (fieldbusValue < DigitalDataTypeExtension.GetMinValue(selectedRow.DataType) || fieldbusValue > DigitalDataTypeExtension.GetMaxValue(selectedRow.DataType))
          {
            e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerOutOfDataTypeRange, selectedRow.DataType.GetMinValue(), selectedRow.DataType.GetMaxValue());
            e.Valid = false;
          }
          else if (gridView.FocusedColumn.Name == m_gridColumnMinFieldbusValue.Name)
          {
            decimal value = fieldbusValue;
            decimal? maxFieldbusValue = selectedRow.MaxFieldbusValue;
            decimal valueOrDefault = maxFieldbusValue.GetValueOrDefault();
            // The non-short-circuit & still checks HasValue, so a row with no max never accepts a
            // min. With a max of 100, entering 100 is rejected and 99 is accepted, because the
            // bound is strict.
            if (value < valueOrDefault & maxFieldbusValue.HasValue)
            {
              selectedRow.MinFieldbusValue = new decimal?(fieldbusValue);
              Helper.HasChanges = true;
              // The row was changed directly rather than through the editor, so the filter is
              // reapplied and the data refreshed to show the new value.
              gridView.ApplyColumnsFilter();
              gridView.RefreshData();
            }
            else
            {
              e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerMinGreaterThanMax);
              e.Valid = false;
            }
          }
          else
          {
            decimal value = fieldbusValue;
            decimal? minFieldbusValue = selectedRow.MinFieldbusValue;
            decimal valueOrDefault = minFieldbusValue.GetValueOrDefault();
            // This mirrors the min branch: a max is stored only if a min exists and the new max is
            // strictly above it. With a min of 10, entering 10 fails and 11 passes.
            if (value > valueOrDefault & minFieldbusValue.HasValue)
            {
              selectedRow.MaxFieldbusValue = new decimal?(fieldbusValue);
              Helper.HasChanges = true;
              gridView.ApplyColumnsFilter();
              gridView.RefreshData();
            }
            else
            {
              e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerMaxLessThanMin);
              e.Valid = false;
            }
          }
        }
      }
      else if (gridView.FocusedColumn.Name == m_gridColumnMinEngValue.Name || gridView.FocusedColumn.Name == m_gridColumnMaxEngValue.Name)
      {
        // Engineering values are parsed as float. They have no data-type range check, only the
        // strict min-below-max ordering, and they reuse the integer error messages.
        float engValue = float.Parse(e.Value.ToString());
        foreach (IFieldbusMappingAdapter selectedRow in gridView.GetSelectedRows().Select<int, object>(rH => gridView.GetRow(rH)).OfType<IFieldbusMappingAdapter>())
        {
          if (gridView.FocusedColumn.Name == m_gridColumnMinEngValue.Name)
          {
            float value = engValue;
            float? maxEngValue = selectedRow.MaxEngValue;
            float valueOrDefault = maxEngValue.GetValueOrDefault();
            if (value < valueOrDefault & maxEngValue.HasValue)
            {
              selectedRow.MinEngValue = new float?(engValue);
              Helper.HasChanges = true;
              gridView.ApplyColumnsFilter();
              gridView.RefreshData();
            }
            else
            {
              e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerMinGreaterThanMax);
              e.Valid = false;
            }
          }
          else
          {
            float value = engValue;
            float? minEngValue = selectedRow.MinEngValue;
            float valueOrDefault = minEngValue.GetValueOrDefault();
            if (value > valueOrDefault & minEngValue.HasValue)
            {
              selectedRow.MaxEngValue = new float?(engValue);
              Helper.HasChanges = true;
              gridView.ApplyColumnsFilter();
              gridView.RefreshData();
            }
            else
            {
              e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerMaxLessThanMin);
              e.Valid = false;
            }
          }
        }
      }
      else
      {
        // Any column other than the address column leaves the event untouched, so its value is
        // accepted as entered.
        if (!(gridView.FocusedColumn.Name == m_gridColumnAddress.Name))
          return;
        // The value is parsed as an unsigned int, so a negative entry never reaches the range
        // check.
        uint uiAddress = uint.Parse(e.Value.ToString());
        foreach (IFieldbusMappingAdapter selectedRow in gridView.GetSelectedRows().Select<int, object>(rH => gridView.GetRow(rH)).OfType<IFieldbusMappingAdapter>())
        {
          // The allowed range is the modifier for the current address base type up to 65535 plus
          // that modifier. For example, a modifier of 1 accepts 1 through 65536.
          uint addressModifier = AddressBaseTypeExtension.ToAddressModifier(_adapter.FieldbusAddressBaseType);
          uint maxAddress = (uint)(ushort.MaxValue + AddressBaseTypeExtension.ToAddressModifier(_adapter.FieldbusAddressBaseType));
          if (uiAddress >= addressModifier && uiAddress <= maxAddress)
          {
            selectedRow.Address = uiAddress;
            Helper.HasChanges = true;
            gridView.ApplyColumnsFilter();
            gridView.RefreshData();
          }
          else
          {
            e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AddressOutOfRange, addressModifier, maxAddress);
            e.Valid = false;
          }
        }
      }
    }

    /// <summary>
    /// Ignored entirely for non-admins. Delete removes the selected rows. Enter opens the cell
    /// editor and, if that editor is a combo box, drops its list down at once.
    /// </summary>
    private void OnGridViewMemoryMapKeyDown(object sender, KeyEventArgs e)
    {
      if (!(sender is GridView gridView) || !IsAdmin())
        return;
      if (e.KeyCode == Keys.Delete)
      {
        RemoveSelectedRows();
        e.Handled = true;
      }
      else
      {
        // Any other key falls through to the grid's default handling.
        if (e.KeyCode != Keys.Return)
          return;
        gridView.ShowEditor();
        if (!(gridView.ActiveEditor is ComboBoxEdit activeEditor))
          return;
        activeEditor.ShowPopup();
        e.Handled = true;
      }
    }

    /// <summary>
    /// Always writes to the slot grid view, whatever raised the event. The chosen combo item's
    /// value is copied as a slot format into every selected slot row.
    /// </summary>
    private void OnRepositoryItemImageComboBoxSlotFormatSelectedValueChanged(
      object sender,
      EventArgs e)
    {
      GridView gridView = m_gridViewSlot;
      if (!(sender is ImageComboBoxEdit imageComboBoxEdit))
        return;
      foreach (int selectedRow in gridView.GetSelectedRows())
      {
        if (gridView.GetRow(selectedRow) is IProfibusSlotAdapter row)
        {
          row.SlotFormat = (XmsiProfibusSlotFormat) ((ImageComboBoxItem) imageComboBoxEdit.SelectedItem).Value;
          Helper.HasChanges = true;
        }
      }
    }

    /// <summary>
    /// Keeps this control's base type in step with the global setting, which the address range
    /// check in the validating handler depends on.
    /// </summary>
    private void OnFieldbusAddressBaseTypePropertyChanged(object sender, EventArgs eventArgs) => FieldbusAddressBaseType = LantariaSingletonSettingsBase<EnvironmentGeneralSettings>.Instance.FieldbusAddressBaseType;

    /// <summary>
    /// The same admin-only delete shortcut as the grid, for when focus is inside the measurement
    /// button editor.
    /// </summary>
    private void OnRepositoryItemButtonMeasurementKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Delete || !IsAdmin())
        return;
      RemoveSelectedRows();
      e.Handled = true;
    }

    /// <summary>
    /// The role name is built from the configuration source prefix plus the Admin role name.
    /// Checking it this way ties admin rights to the current configuration source.
    /// </summary>
    private static bool IsAdmin() => LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaAccessRightsDefinitions.LantariaRole.Admin.ToString()));

    /// <summary>
    /// Returns true only for an admin with a focused mapping row when the focused column's rule
    /// holds for every selected row. Columns with no listed rule are editable.
    /// </summary>
    private bool CanActivateEditor(
      List<IProfibusMappingAdapter> selectedRows,
      GridView view)
    {
      if (!IsAdmin())
        return false;
      // Outside the Measurements column, every selected row needs a mapped item; otherwise no
      // editor opens.
      if (view.FocusedColumn.FieldName != "Measurements")
      {
        foreach (IProfibusMappingAdapter selectedRow in selectedRows)
        {
          if (selectedRow.CommunicationInterfaceMappableItem == null)
            return false;
        }
      }
      if (view.GetFocusedRow() is IProfibusMappingAdapter focusedRow)
      {
        switch (view.FocusedColumn.FieldName)
        {
          // All selected rows must share the focused row's physical quantity and allow unit
          // editing.
          case "RectifierEditable":
            foreach (IProfibusMappingAdapter selectedRow in selectedRows)
            {
              if (focusedRow.PhysicalQuantity != selectedRow.PhysicalQuantity || !selectedRow.UnitEditable)
                return false;
            }
            break;
          case "Rectifier":
            // Starts from the focused row's compatible rectifiers and removes any that a selected
            // row lacks. The editor opens only if at least one rectifier is common to all rows,
            // and a focused row with no rectifier leaves the list empty.
            List<Rectifier> rectifierList = new List<Rectifier>();
            if (focusedRow.Rectifier != null)
              rectifierList.AddRange(focusedRow.Rectifier.CompatibleRectifiers);
            foreach (IProfibusMappingAdapter selectedRow in selectedRows)
            {
              if (!selectedRow.RectifierEditable)
                return false;
              // ToArray takes a snapshot so that items can be removed from the list while it is
              // being enumerated.
              foreach (Rectifier rectifier in rectifierList.ToArray().Where<Rectifier>(rectifier => !selectedRow.Rectifier.CompatibleRectifiers.Contains<Rectifier>(rectifier)))
                rectifierList.Remove(rectifier);
            }
            if (rectifierList.Count == 0)
              return false;
            break;
          case "ByteOrder":
            if (!focusedRow.ByteOrderEditable)
              return false;
            // Keeps only the byte orders valid for every selected row's data type. An empty
            // intersection means there is nothing to offer, so the editor stays closed.
            List<ByteOrder> byteOrderList = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(focusedRow.DataType);
            foreach (IProfibusMappingAdapter selectedRow in selectedRows)
            {
              if (!selectedRow.ByteOrderEditable)
                return false;
              List<ByteOrder> validsModbusTypeByteOrdering = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(selectedRow.DataType);
              foreach (ByteOrder byteOrder in byteOrderList.ToArray())
              {
                if (!validsModbusTypeByteOrdering.Contains(byteOrder))
                  byteOrderList.Remove(byteOrder);
              }
            }
            if (byteOrderList.Count == 0)
              return false;
            break;
          case "RectifierConversionFilter":
          case "MinFieldbus":
          case "MaxFieldbus":
            foreach (IProfibusMappingAdapter selectedRow in selectedRows)
            {
              // Null entries are skipped; any non-null row with a fixed range blocks editing for
              // the whole selection.
              if (selectedRow != null && !selectedRow.MinimumMaximumRangeEditable)
                return false;
            }
            break;
          case "Name":
            // Names are never editable from this grid.
            return false;
          case "Address":
            foreach (IProfibusMappingAdapter selectedRow in selectedRows)
            {
              // Addresses are locked when any selected row has a read-only data type.
              if (selectedRow != null && selectedRow.IsDataTypeReadOnly)
                return false;
            }
            break;
          case "AddressBaseType":
            foreach (IProfibusMappingAdapter selectedRow in selectedRows)
            {
              // The base type may change only when every selected row is UInt16.
              if (selectedRow != null && selectedRow.DataType != DigitalDataType.UInt16)
                return false;
            }
            break;
          case "Measurements":
            // Measurements can be picked for only one row at a time.
            if (selectedRows.Count > 1)
              return false;
            break;
        }
        return true;
      }
      return false;
    }

    protected override void Dispose(bool disposing)
    {
      // Unsubscribes from the singleton settings event first, so that the singleton no longer
      // holds a reference to this control after it is disposed.
      LantariaSingletonSettingsBase<EnvironmentGeneralSettings>.Instance.FieldbusAddressBaseTypePropertyChanged -= new EventHandler(OnFieldbusAddressBaseTypePropertyChanged);
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
  }
}
