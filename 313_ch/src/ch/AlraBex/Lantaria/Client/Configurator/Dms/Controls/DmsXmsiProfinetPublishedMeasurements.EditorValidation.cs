/*
 * Checks and applies in-grid edits to a memory map of fieldbus mappings. An accepted value is
 * written to every selected row, not just the focused one, and then Helper.HasChanges is set and
 * the grid is re-filtered and refreshed. Key handlers let admin users open editors with Enter and
 * remove rows with Delete, and a slot-format combo box pushes its choice to all selected slots.
 * CanActivateEditor decides per focused column whether a multi-row edit may start, keeping only
 * the options all selected rows share. IsAdmin is the common role check behind the keyboard
 * actions and editor activation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Settings;
using Cursor = System.Windows.Forms.Cursor;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
  public partial class DmsXmsiProfinetPublishedMeasurements : UserControl
  {
    /// <summary>
    /// Handles the grid's editor validation. The focused column picks the branch, and the typed
    /// value is checked against each selected mapping in turn. Once any row rejects the value,
    /// e.Valid stays false, because nothing sets it back to true. Rows processed before or after
    /// the failing one may still have taken the new value.
    /// </summary>
    private void OnGridViewMemoryMapValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
      GridView grid = sender as GridView;
      if (grid != null)
      {
        // An empty cell is rejected before any parsing, so the Parse calls below never see null.
        if (e.Value == null)
        {
          e.ErrorText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.InvalidInput;
          e.Valid = false;
          return;
        }
        #region m_gridColumnMinFieldbusValue and m_gridColumnMaxFieldbusValue

        if (grid.FocusedColumn.Name == m_gridColumnMinFieldbusValue.Name ||
            grid.FocusedColumn.Name == m_gridColumnMaxFieldbusValue.Name)
        {
          var value = long.Parse(e.Value.ToString());
          foreach (var fieldbusMapping in grid.GetSelectedRows().Select(rH => grid.GetRow(rH)).OfType<IFieldbusMappingAdapter>())
          {
            // The range comes from each row's own data type, so one value can suit some selected
            // rows and not others; continue skips only the failing row.
            if (value < fieldbusMapping.DataType.GetMinValue() ||
                value > fieldbusMapping.DataType.GetMaxValue())
            {
              e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerOutOfDataTypeRange, fieldbusMapping.DataType.GetMinValue(), fieldbusMapping.DataType.GetMaxValue());
              e.Valid = false;
              continue;
            }
            if (grid.FocusedColumn.Name == m_gridColumnMinFieldbusValue.Name)
            {
              // The comparison is strict, so the minimum can never equal the maximum. With a
              // current maximum of 100, entering 100 is rejected and 99 is accepted.
              if (value < fieldbusMapping.MaxFieldbusValue)
              {
                fieldbusMapping.MinFieldbusValue = value;
                Helper.HasChanges = true;
                // Re-filtering and refreshing make the grid show the written value and re-check
                // any active column filters against it.
                grid.ApplyColumnsFilter();
                grid.RefreshData();
              }
              else
              {
                e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerMinGreaterThanMax);
                e.Valid = false;
              }
            }
            else
            {
              // This is the mirror rule for the maximum: with a current minimum of 10, entering 10
              // is rejected and 11 is accepted.
              if (value > fieldbusMapping.MinFieldbusValue)
              {
                fieldbusMapping.MaxFieldbusValue = value;
                Helper.HasChanges = true;
                grid.ApplyColumnsFilter();
                grid.RefreshData();
              }
              else
              {
                e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerMaxLessThanMin);
                e.Valid = false;
              }
            }
          }
          return;
        }

        #endregion m_gridColumnMinFieldbusValue and m_gridColumnMaxFieldbusValue

        #region m_gridColumnMinEngValue and m_gridColumnMaxEngValue

        if (grid.FocusedColumn.Name == m_gridColumnMinEngValue.Name ||
            grid.FocusedColumn.Name == m_gridColumnMaxEngValue.Name)
        {
          // Engineering values are floats and get no data-type range check here; only the
          // min-below-max order is enforced, again strictly.
          var value = float.Parse(e.Value.ToString());
          foreach (var fieldbusMapping in grid.GetSelectedRows().Select(rH => grid.GetRow(rH)).OfType<IFieldbusMappingAdapter>())
          {
            if (grid.FocusedColumn.Name == m_gridColumnMinEngValue.Name)
            {
              if (value < fieldbusMapping.MaxEngValue)
              {
                fieldbusMapping.MinEngValue = value;
                Helper.HasChanges = true;
                grid.ApplyColumnsFilter();
                grid.RefreshData();
              }
              else
              {
                e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerMinGreaterThanMax);
                e.Valid = false;
              }
            }
            else
            {
              if (value > fieldbusMapping.MinEngValue)
              {
                fieldbusMapping.MaxEngValue = value;
                Helper.HasChanges = true;
                grid.ApplyColumnsFilter();
                grid.RefreshData();
              }
              else
              {
                e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.IntegerMaxLessThanMin);
                e.Valid = false;
              }
            }
          }
          return;
        }

        #endregion m_gridColumnMinEngValue and m_gridColumnMaxEngValue

        #region m_gridColumnAddress

        // Address edits fall through to the end of the method, so any other column passes
        // validation without checks.
        if (grid.FocusedColumn.Name == m_gridColumnAddress.Name)
        {
          var address = uint.Parse(e.Value.ToString());
          foreach (var fieldbusMapping in grid.GetSelectedRows().Select(rH => grid.GetRow(rH)).OfType<IFieldbusMappingAdapter>())
          {
            // The allowed window is 65536 addresses wide, starting at the modifier of the
            // control's current address base type. For example, a modifier of 1 allows 1 to 65536.
            // The bounds do not depend on the row, so every selected row gets the same verdict.
            var minAddress = _adapter.FieldbusAddressBaseType.ToAddressModifier();
            var maxAddress = 65535u + _adapter.FieldbusAddressBaseType.ToAddressModifier();
            if (address >= minAddress && address <= maxAddress)
            {
              fieldbusMapping.Address = address;
              Helper.HasChanges = true;
              grid.ApplyColumnsFilter();
              grid.RefreshData();
            }
            else
            {
              e.ErrorText = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AddressOutOfRange, minAddress, maxAddress);
              e.Valid = false;
            }
          }
        }

        #endregion m_gridColumnAddress
      }
    }

    /// <summary>
    /// Keyboard shortcuts for the memory map work for admin users only; other users get the grid's
    /// default key handling.
    /// </summary>
    private void OnGridViewMemoryMapKeyDown(object sender, KeyEventArgs e)
    {
      GridView gridView = sender as GridView;
      if (gridView != null && IsAdmin())
      {
        switch (e.KeyCode)
        {
          case Keys.Enter:
            {
              // Enter opens the cell editor. The key is marked handled only when that editor is a
              // combo box, whose list is dropped open at once, so for other editors Enter keeps
              // its default grid behaviour.
              gridView.ShowEditor();
              if (gridView.ActiveEditor is ComboBoxEdit comboBox)
              {
                comboBox.ShowPopup();
                e.Handled = true;
              }

              break;
            }
          // Delete removes every selected row and is consumed so the grid does not also act on it.
          case Keys.Delete:
            {
              RemoveSelectedRows();
              e.Handled = true;
              break;
            }
        }
      }
    }

    /// <summary>
    /// Reads the selected rows from m_gridViewSlot rather than from the sender, so the chosen
    /// format reaches every selected slot. Rows that are not IProfinetSlotAdapter are skipped.
    /// </summary>
    private void OnRepositoryItemImageComboBoxSlotFormatSelectedValueChanged(object sender, EventArgs e)
    {
      var gridView = m_gridViewSlot;
      if (sender is ImageComboBoxEdit comboBox)
      {
        foreach (var slot in gridView.GetSelectedRows().Select(rH => gridView.GetRow(rH) as IProfinetSlotAdapter))
        {
          if (slot is not null)
          {
            // The chosen item's Value is cast straight to XmsiProfinetSlotFormat, so the combo box
            // items must carry values of that enum.
            slot.SlotFormat = (XmsiProfinetSlotFormat)((ImageComboBoxItem)comboBox.SelectedItem).Value;
            Helper.HasChanges = true;
          }
        }
      }
    }

    private void OnFieldbusAddressBaseTypePropertyChanged(object sender, EventArgs eventArgs)
    {
      // Copies the environment-wide address base type setting into this control whenever that
      // setting changes.
      FieldbusAddressBaseType = LantariaSingletonSettingsBase<EnvironmentGeneralSettings>.Instance.FieldbusAddressBaseType;
    }

    /// <summary>
    /// Delete pressed inside the measurement button editor removes the selected rows, with the same
    /// admin check as the grid's own Delete handler.
    /// </summary>
    private void OnRepositoryItemButtonMeasurementKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete && IsAdmin())
      {
        RemoveSelectedRows();
        e.Handled = true;
      }
    }

    private static bool IsAdmin()
    {
      // The admin role name is built from the configuration source prefix plus the Admin role's
      // enum name, so the check depends on the current configuration source.
      return LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix,
        LantariaAccessRightsDefinitions.LantariaRole.Admin.ToString()));
    }

    /// <summary>
    /// Decides whether the focused cell may open an editor for a multi-row edit. The result is
    /// false for non-admins, when the focused row is not an IProfinetMappingAdapter, or when a
    /// column rule fails. Columns with no rule below are editable by default.
    /// </summary>
    private static bool CanActivateEditor(List<IProfinetMappingAdapter> selectedRows, GridView view)
    {
      if (!IsAdmin())
      {
        return false;
      }

      // Outside the close-bitmask description column, any selected row without a mappable item
      // blocks editing.
      if (view.FocusedColumn.FieldName != global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CloseBitmaskDescriptionColumnTitle &&
          selectedRows.Any(selectedRow => selectedRow.CommunicationInterfaceMappableItem == null))
        return false;
      var mappingAdapter = view.GetFocusedRow();
      if (mappingAdapter is IProfinetMappingAdapter focusedRow)
      {
        var fieldName = view.FocusedColumn.FieldName;
        switch (fieldName)
        {
          case { } when fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AddressColumnTitle:
            // The address column needs every selected row to share the focused row's physical
            // quantity and have UnitEditable set.
            return !(selectedRows.Any(selectedRow => focusedRow.PhysicalQuantity != selectedRow.PhysicalQuantity ||
                                                     !selectedRow.UnitEditable));

          case { } when fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.RectifierColumnTitle:
            {
              // Intersects compatible rectifiers. If the focused row offers {A,B,C} and the
              // selected rows offer {A,B} and {B,C}, only B remains and editing is allowed. If the
              // focused row has no rectifier, the set starts empty and the result is false.
              var rectifiers = new List<Rectifier>();

              if (focusedRow.Rectifier != null)
                rectifiers.AddRange(focusedRow.Rectifier.CompatibleRectifiers);

              foreach (var selectedRow in selectedRows)
              {
                if (!selectedRow.RectifierEditable)
                  return false;

                // ToArray takes a snapshot so that removing from the list while iterating over it
                // does not throw.
                foreach (var rectifier in rectifiers.ToArray().Where(rectifier => !selectedRow.Rectifier.CompatibleRectifiers.Contains(rectifier)))
                  rectifiers.Remove(rectifier);
              }

              if (rectifiers.Count == 0)
                return false;

              break;
            }

          case { } when fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ModbusByteOrderColumnTitle:
            {
              // Byte orderings are intersected the same way, using the orderings valid for each
              // row's data type. Every row involved must also allow byte-order editing.
              if (!focusedRow.ByteOrderEditable) return false;
              var byteOrderings = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(focusedRow.DataType);
              foreach (var selectedRow in selectedRows)
              {
                if (!selectedRow.ByteOrderEditable) return false;
                var byteOrderingsToCompare = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(selectedRow.DataType);
                foreach (var byteOrdering in byteOrderings.ToArray())
                {
                  if (!byteOrderingsToCompare.Contains(byteOrdering))
                  {
                    byteOrderings.Remove(byteOrdering);
                  }
                }
              }

              if (byteOrderings.Count == 0)
                return false;
              break;
            }
          case { } when fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.MinimumMaximumRangeColumnTitle ||
                        fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.MaxFieldbusValueColumnTitle ||
                        fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.MinEngValueColumnTitle ||
                        fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.MaxEngValueColumnTitle:
            if (selectedRows.Any(selectedRow => selectedRow is { MinimumMaximumRangeEditable: false }))
              return false;

            break;

          // These columns are never editable.
          case { } when fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NonEditableColumnTitle ||
                        fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NonEditableOptionColumnTitle:
            return false;

          case { } when fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DataTypeColumnTitle:
            // The data type can be changed only when no selected row has a read-only data type.
            if (selectedRows.Any(selectedRow => selectedRow is { IsDataTypeReadOnly: true }))
              return false;

            break;

          case { } when fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.StatusBitValueColumnTitle:
            // Status bit values can be edited only when every selected row has the Bit data type.
            if (selectedRows.Any(selectedRow => selectedRow is { DataType: not DigitalDataType.Bit }))
              return false;

            break;
          case { } when fieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CloseBitmaskDescriptionColumnTitle:
            // The close bitmask description is edited one row at a time.
            if (selectedRows.Count > 1)
              return false;
            break;
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// Releases the designer-created components when disposing.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
