/*
 * Handles the editors and events of a Profibus slot grid (m_gridViewSlot) and its memory-map grid
 * (the view last focused is held in _lastFocusedGridViewMemoryMap), and exports all mappings to
 * CSV. Most edit handlers follow one path: read the new value from the sending editor, apply it to
 * every selected row of the relevant view, set Helper.HasChanges only when a value really differs,
 * then refresh that view. The byte-order tooltip reads either the stored value or, while the
 * in-place combo is open, the uncommitted choice. The CSV export asks for a file, fills a
 * DataTable through PopulateDataTable, then writes it with CsvDataTableExporter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NLog;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;

public partial class DmsXmsiProfibusPublishedMeasurements : UserControl {
    #region Non-public members


    /// <summary>
    /// Supplies the byte-order tooltip in two cases: the mouse is over a byte-order cell of a grid
    /// view, or an in-place ImageComboBoxEdit is the selected control while the memory-map view's
    /// focused column is byte order. In every other case e.Info is left untouched, so no tooltip is
    /// shown.
    /// </summary>
    private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
        // Stays null unless a byte-order cell or focused memory-map row yields a mapping adapter.
        IFieldbusMappingAdapter fieldbusMappingAdapter = null;

        if (e.SelectedControl == m_gridControl) {
            // GetViewAt returns the view under the mouse, which may be a nested detail view rather
            // than the top-level grid; anything that is not a GridView ends the handler.
            var view = m_gridControl.GetViewAt(e.ControlMousePosition) as GridView;

            if (view == null) {
                return;
            }

            var info = view.CalcHitInfo(e.ControlMousePosition);
            // Matching on FieldName rather than the column object lets the byte-order column of
            // whichever view was hit count. Headers, row indicators and other areas are excluded
            // by requiring a RowCell hit.
            if (info.Column != null && info.Column.FieldName == m_gridColumnByteOrder.FieldName &&
                info.HitTest == GridHitTest.RowCell) {
                fieldbusMappingAdapter = view.GetRow(info.RowHandle) as IFieldbusMappingAdapter;
            }

            if (fieldbusMappingAdapter != null) {
                // Rows whose ByteSize is 1 get no tooltip.
                if (fieldbusMappingAdapter.ByteSize == 1) {
                    return;
                }

                // The text depends on the data type as well as the byte order, so the same
                // ByteOrder can read differently for different types.
                var sToolTipText = fieldbusMappingAdapter.ByteOrder.ToLocalizedLongString(fieldbusMappingAdapter.DataType);
                e.Info = new ToolTipControlInfo(fieldbusMappingAdapter, sToolTipText);
                return;
            }
        } else if (_lastFocusedGridViewMemoryMap?.FocusedColumn != null && 
            _lastFocusedGridViewMemoryMap.FocusedColumn.FieldName == m_gridColumnByteOrder.FieldName) {
            // While the combo is open for editing, the selected control is the editor, not the
            // grid. The tooltip then describes the item currently picked in the combo, which may
            // not yet be stored in the row.
            if (e.SelectedControl is ImageComboBoxEdit combo) {
                fieldbusMappingAdapter =
                    _lastFocusedGridViewMemoryMap.GetRow(_lastFocusedGridViewMemoryMap.FocusedRowHandle) as
                        IFieldbusMappingAdapter;
                if (fieldbusMappingAdapter != null && combo.SelectedItem != null) {
                    // The item's Value is unboxed as ByteOrder, so the combo's items must carry
                    // ByteOrder values.
                    string sToolTipText = ((ByteOrder)((ImageComboBoxItem)combo.SelectedItem).Value).ToLocalizedLongString(fieldbusMappingAdapter.DataType);
                    e.Info = new ToolTipControlInfo(fieldbusMappingAdapter, sToolTipText);
                }
            }
        }
    }
    /// <summary>
    /// Applies the chosen unit to every selected row of the last focused memory-map view. Nothing
    /// happens unless the slot grid has a focused slot row.
    /// </summary>
    private void OnRepositoryItemImageComboBoxUnitSelectedValueChanged(object sender, EventArgs e) {
        var comboBoxUnit = sender as ImageComboBoxEdit;
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfibusSlotAdapter;
        if (comboBoxUnit != null && focusedRow != null) {
            var unit = ((ImageComboBoxItem)comboBoxUnit.SelectedItem).Value as Unit;
            int[] selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
            foreach (int selectedRowHandle in selectedRows) {
                IFieldbusMappingAdapter adapter =
                    _lastFocusedGridViewMemoryMap.GetRow(selectedRowHandle) as IFieldbusMappingAdapter;
                // Only rows whose unit differs are assigned, so re-picking the current unit leaves
                // Helper.HasChanges unchanged.
                if (adapter != null && adapter.Unit != unit) {
                    adapter.Unit = unit;
                    Helper.HasChanges = true;
                }
            }

            // Redraws the memory-map view so the updated adapters appear.
            _lastFocusedGridViewMemoryMap.RefreshData();
        }
    }
    /// <summary>
    /// Same pattern as the unit handler, applied to each selected mapping's Rectifier, the value
    /// behind the qualifier column.
    /// </summary>
    private void OnRepositoryItemImageComboBoxQualifierSelectedValueChanged(object sender, EventArgs e) {
        var comboBoxQualifier = sender as ImageComboBoxEdit;
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfibusSlotAdapter;
        if (comboBoxQualifier != null && focusedRow != null) {
            var rectifier = ((ImageComboBoxItem)comboBoxQualifier.SelectedItem).Value as Rectifier;
            int[] selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
            foreach (int selectedRowHandle in selectedRows) {
                IFieldbusMappingAdapter adapter =
                    _lastFocusedGridViewMemoryMap.GetRow(selectedRowHandle) as IFieldbusMappingAdapter;
                if (adapter != null && adapter.Rectifier != rectifier) {
                    adapter.Rectifier = rectifier;
                    Helper.HasChanges = true;
                }
            }

            _lastFocusedGridViewMemoryMap.RefreshData();
        }
    }
    /// <summary>
    /// Sets the chosen data type on every selected mapping and, for integer types, pulls the
    /// fieldbus range inside the new type's limits.
    /// </summary>
    private void OnRepositoryItemImageComboBoxDataTypeSelectedValueChanged(object sender, EventArgs e) {
        var comboBoxCommunicationInterfaceDataType = sender as ImageComboBoxEdit;
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfibusSlotAdapter;
        if (comboBoxCommunicationInterfaceDataType != null && focusedRow != null) {
            // The item's Value is unboxed as DigitalDataType, so every combo item must carry that
            // enum.
            var dataType = (DigitalDataType)((ImageComboBoxItem)comboBoxCommunicationInterfaceDataType.SelectedItem).Value;
            int[] selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
            foreach (int selectedRowHandle in selectedRows) {
                IFieldbusMappingAdapter adapter =
                    _lastFocusedGridViewMemoryMap.GetRow(selectedRowHandle) as IFieldbusMappingAdapter;
                if (adapter != null && adapter.DataType != dataType) {
                    // DataType is assigned before the range check, and the check uses the new
                    // type's limits.
                    adapter.DataType = dataType;
                    if (dataType.IsIntegerType()) {
                        // A missing maximum, or one above the type's limit, is replaced by the
                        // limit. For example, with a limit of 255, a MaxFieldbusValue of 1000 or
                        // null becomes 255, while 100 is kept. Non-integer types leave both bounds
                        // as they are.
                        if (!adapter.MaxFieldbusValue.HasValue || adapter.MaxFieldbusValue > (decimal)dataType.GetMaxValue()) {
                            adapter.MaxFieldbusValue = (decimal)dataType.GetMaxValue();
                        }

                        // Mirror of the maximum rule: a missing or lower minimum is raised to the
                        // type's minimum.
                        if (!adapter.MinFieldbusValue.HasValue || adapter.MinFieldbusValue < (decimal)dataType.GetMinValue()) {
                            adapter.MinFieldbusValue = (decimal)dataType.GetMinValue();
                        }
                    }

                    Helper.HasChanges = true;
                }
            }

            _lastFocusedGridViewMemoryMap.RefreshData();
        }
    }
    /// <summary>
    /// Same pattern as the other combo handlers, applied to each selected mapping's ByteOrder.
    /// </summary>
    private void OnRepositoryItemImageComboBoxByteOrderSelectedValueChanged(object sender, EventArgs e) {
        var comboBoxByteOrder = sender as ImageComboBoxEdit;
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfibusSlotAdapter;
        if (comboBoxByteOrder != null && focusedRow != null) {
            var byteOrder = (ByteOrder)((ImageComboBoxItem)comboBoxByteOrder.SelectedItem).Value;
            int[] selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
            foreach (int selectedRowHandle in selectedRows) {
                IFieldbusMappingAdapter adapter =
                    _lastFocusedGridViewMemoryMap.GetRow(selectedRowHandle) as IFieldbusMappingAdapter;
                if (adapter != null && adapter.ByteOrder != byteOrder) {
                    adapter.ByteOrder = byteOrder;
                    Helper.HasChanges = true;
                }
            }

            _lastFocusedGridViewMemoryMap.RefreshData();
        }
    }
    /// <summary>
    /// When the address editor loses focus, the typed destination address is applied to every
    /// selected slot row. This happens only while the slot grid is editing its DestinationAddress
    /// column, because the same Leave can fire outside that edit.
    /// </summary>
    private void OnRepositoryItemTextEditAddressLeave(object sender, EventArgs e) {
        var repositoryItemTextEditAddress = sender as TextEdit;
        try {
            // Empty text is ignored, so clearing the editor never changes an address.
            if (!string.IsNullOrEmpty(repositoryItemTextEditAddress?.Text)) {
                // Convert.ToUInt16 throws FormatException for non-numeric text, which is caught
                // below. Text that is out of the ushort range throws OverflowException, which is
                // also caught below.
                ushort address = Convert.ToUInt16(repositoryItemTextEditAddress.Text);
                // The address is parsed before this check, so bad text is logged even when the
                // edit is not in this column.
                if (m_gridViewSlot.IsEditing && m_gridViewSlot.FocusedColumn.FieldName == "DestinationAddress") {
                    int[] selectedRows = m_gridViewSlot.GetSelectedRows();
                    foreach (int selectedRowHandle in selectedRows) {
                        IProfibusSlotAdapter adapter = m_gridViewSlot.GetRow(selectedRowHandle) as IProfibusSlotAdapter;
                        if (adapter != null && adapter.DestinationAddress != address) {
                            adapter.DestinationAddress = address;
                            Helper.HasChanges = true;
                        }
                    }

                    // Filters are re-evaluated so rows whose new address no longer matches an
                    // active column filter drop out, then the view redraws.
                    m_gridViewSlot.ApplyColumnsFilter();
                    m_gridViewSlot.RefreshData();
                }
            }
        } catch (Exception ex) when (ex is FormatException || ex is OverflowException) {
            // Unparsable text such as "abc", or text outside the ushort range such as "70000", is
            // only logged. No row changes and no message is shown.
            _logger.Error(ex, null);
        }
    }
    /// <summary>
    /// Applies a typed bit number to every selected row of the last focused memory-map view.
    /// </summary>
    private void OnRepositoryItemComboBoxBitNumberEditValueChanged(object sender, EventArgs e) {
        var repositoryItemComboBoxBitNumber = sender as TextEdit;
        try {
            if (!string.IsNullOrEmpty(repositoryItemComboBoxBitNumber?.Text) &&
                byte.TryParse(repositoryItemComboBoxBitNumber.Text, out var bitNumber)) {
                int[] selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
                foreach (int selectedRowHandle in selectedRows) {
                    IFieldbusMappingAdapter adapter =
                        _lastFocusedGridViewMemoryMap.GetRow(selectedRowHandle) as IFieldbusMappingAdapter;
                    if (adapter != null && adapter.DestinationBitNumber != bitNumber) {
                        adapter.DestinationBitNumber = bitNumber;
                        Helper.HasChanges = true;
                    }
                }
            }

            // The slot grid is filtered and refreshed even when no value was applied.
            m_gridViewSlot.ApplyColumnsFilter();
            m_gridViewSlot.RefreshData();
        } catch (FormatException ex) {
            _logger.Error(ex, null);
        }
    }
    /// <summary>
    /// Exports every slot mapping to a CSV file chosen by the user, starting in My Documents.
    /// File-access errors are shown to the user, with the button text as caption; any other error
    /// is logged and reported as unhandled.
    /// </summary>
    private void OnSimpleButtonExportToCsvClick(object sender, EventArgs e) {
        try {
            var initialDir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var initialName = _adapter.Name;
            var saveDlg = new SaveFileDialog {
                Filter = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvFilterFile,
                FileName = new FileInfo(initialName).Name,
                DefaultExt = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvFileExtension,
                InitialDirectory = initialDir
            };
            var result = saveDlg.ShowDialog();
            if (result == DialogResult.OK) {
                // The table is built only after the user confirms, so cancelling does no work.
                DataTable dt = new DataTable();
                PopulateDataTable(dt);
                try {
                    CsvDataTableExporter.GenerateCsvToFile(dt, saveDlg.FileName, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSeparator, false);
                }
                catch (SecurityException exception) {
                    LantariaMessageBox.ShowError(this, m_simpleButtonExportToCsv.Text, exception.Message);
                }
                catch (IOException exception) {
                    LantariaMessageBox.ShowError(this, m_simpleButtonExportToCsv.Text, exception.Message);
                }
                catch (UnauthorizedAccessException exception) {
                    LantariaMessageBox.ShowError(this, m_simpleButtonExportToCsv.Text, exception.Message);
                }
            }
        } catch (Exception ex) {
            _logger.Error(ex, null);
            LantariaMessageBox.ShowUnhandledError(this, ex);
        }
    }

    /// <summary>
    /// Adds 18 columns, then one row per mapping of each slot, repeating the slot's own fields on
    /// every row. The order of the values in Rows.Add must match the order of these columns, and
    /// the column types must fit: int, bool or string.
    /// </summary>
    private void PopulateDataTable(DataTable dt) {
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotNumberColumnName, typeof(int));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotEnabledColumnName, typeof(bool));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotTypeColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotFormatColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotLengthColumnName, typeof(int));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotProfisafeColumnName, typeof(bool));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotDestinationAddressColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingAddressColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingBitNumberColumName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingMeasurementColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingUnitColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingQualifierColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingDataTypeColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingByteOrderColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingMinimumRangeColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingMinimumFieldbusValueColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingMaximumRangeColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvMappingMaximumFieldbusValueColumnName, typeof(string));

        foreach (IProfibusSlotAdapter slot in _adapter.Slots) {
            // A slot with an empty memory map produces no row, so it does not appear in the CSV.
            if (slot.MemoryMap.Count > 0) {
                foreach (IFieldbusMappingAdapter mapping in slot.MemoryMap) {
                    // Cells that do not apply are written as the NotApplicable text. This covers:
                    // the bit number unless the type is Bit, the unit without a mappable item, the
                    // qualifier without a Rectifier, and all four range values unless the type is
                    // an integer type. A null MinFieldbusValue or MaxFieldbusValue becomes an
                    // empty cell, because ToString on an empty Nullable returns "".
                    dt.Rows.Add(slot.SlotNumber,
                        slot.IsEnabled,
                        slot.SlotType.ToString(),
                        slot.SlotFormat.ToString(),
                        slot.SlotLength,
                        slot.IsProfiSafe,
                        slot.DestinationAddress.ToString(),
                        mapping.Address.ToString(),
                        mapping.DataType == DigitalDataType.Bit ? mapping.DestinationBitNumber.ToString() : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable,
                        mapping.ConfigurationNodeName,
                        mapping.CommunicationInterfaceMappableItem != null ? mapping.UnitShortName : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable,
                        mapping.Rectifier != null ? mapping.RectifierShortName : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable,
                        mapping.DataType.ToLocalizedString(),
                        mapping.ByteOrder.ToLocalizedString(mapping.DataType),
                        mapping.DataType.IsIntegerType() ? mapping.MinEngValue.ToString() : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable,
                        mapping.DataType.IsIntegerType() ? mapping.MinFieldbusValue.ToString() : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable,
                        mapping.DataType.IsIntegerType() ? mapping.MaxEngValue.ToString() : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable,
                        mapping.DataType.IsIntegerType() ? mapping.MaxFieldbusValue.ToString() : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable);
                }
            }
        }
    }

    /// <summary>
    /// Reads the new state from the active in-place CheckEdit rather than from the row, because the
    /// edit is not yet posted when CheckedChanged fires. It then calls this control's RefreshData.
    /// </summary>
    private void OnRepositoryItemCheckEditSlotEnabledCheckedChanged(object sender, EventArgs e) {
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfibusSlotAdapter;
        if (focusedRow != null) {
            focusedRow.IsEnabled = ((CheckEdit)m_gridViewSlot.ActiveEditor).Checked;
            RefreshData();
        }
    }
    /// <summary>
    /// Same as the enabled checkbox, but sets IsProfiSafe on the focused slot.
    /// </summary>
    private void OnRepositoryItemCheckEditSlotProfisafeCheckedChanged(object sender, EventArgs e) {
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfibusSlotAdapter;
        if (focusedRow != null) {
            focusedRow.IsProfiSafe = ((CheckEdit)m_gridViewSlot.ActiveEditor).Checked;
            RefreshData();
        }
    }
    /// <summary>
    /// Returns the mappings an action should target. The list is empty if the focused row is not a
    /// mapping adapter. With no selection it holds only the focused row. Otherwise it holds every
    /// selected row that is a mapping adapter, and the focused row is included only if it is
    /// selected.
    /// </summary>
    private static List<IProfibusMappingAdapter> GetSelectedDataMappings(GridView view) {
        List<IProfibusMappingAdapter> mappings = new List<IProfibusMappingAdapter>();
        IProfibusMappingAdapter adapter = view.GetFocusedRow() as IProfibusMappingAdapter;
        if (adapter != null) {
            if (view.GetSelectedRows().Length == 0) {
                mappings.Add(adapter);
            } else {
                int[] selectedRows = view.GetSelectedRows();
                foreach (int selectedRowHandle in selectedRows) {
                    IProfibusMappingAdapter selectedAdapter = view.GetRow(selectedRowHandle) as IProfibusMappingAdapter;
                    if (selectedAdapter != null) {
                        mappings.Add(selectedAdapter);
                    }
                }
            }
        }

        return mappings;
    }
    /// <summary>
    /// Blanks the DestinationAddress display text of slots whose SlotEnabled cell is false. The
    /// stored address is unchanged; only what the grid shows differs.
    /// </summary>
    private void OnGridViewSlotCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
        if (e.Column.FieldName == "DestinationAddress") {
            // The list-source index is converted to a row handle through the column's own view
            // before the SlotEnabled cell is read; the value is cast directly to bool.
            if (!(bool) m_gridViewSlot.GetRowCellValue(e.Column.View.GetRowHandle(e.ListSourceRowIndex),
                    m_gridViewSlot.Columns["SlotEnabled"])) {
                e.DisplayText = "";
            }
        }
    }
    #endregion
}
