/*
 * Drives the grid editor for a Profinet slot's published measurements: tooltips, in-place cell
 * editors, slot-row drawing and CSV export. Each combo-box and bit-number handler reads the value
 * chosen in its editor. It writes that value to every selected row of
 * _lastFocusedGridViewMemoryMap that is a fieldbus mapping, sets Helper.HasChanges only for rows
 * whose value differs, then refreshes a grid. The tooltip handler reads the same view when the
 * mouse is over an open in-place editor rather than over m_gridControl. CSV export turns
 * _adapter.Slots into a DataTable, one row per mapping, and hands it to CsvDataTableExporter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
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

using static DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest;
using static ch.AlraBex.Lantaria.Forms.LantariaMessageBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;

public partial class DmsXmsiProfinetPublishedMeasurements : UserControl
{
    /// <summary>
    /// Raises the <see cref="ToolTipController.GetActiveObjectInfo" /> event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="ToolTipControllerGetActiveObjectInfoEventArgs" /> instance containing the event data.</param>
    private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        // Two kinds of source can ask for a tooltip: the grid control itself, or a separate editor
        // control (the else branch), which is matched through the last focused memory-map view.
        if (Equals(e.SelectedControl, m_gridControl))
        {
            // GetViewAt can return a view that is not a GridView; CalcHitInfo below needs a
            // GridView, so no tooltip is produced in that case.
            if (m_gridControl.GetViewAt(e.ControlMousePosition) is not GridView view)
            {
                return;
            }

            var info = view.CalcHitInfo(e.ControlMousePosition);
            // Only rows that are Profinet mappings of a system-defined slot get the row tooltip;
            // other rows fall through to the byte-order column check below.
            if (info.InRow && view.GetRow(info.RowHandle) is IProfinetMappingAdapter adapter)
            {
                if (adapter.Slot.IsSystemDefined)
                {
                    // When no text is available the handler returns with e.Info unset, so no
                    // tooltip shows and the column check is skipped for this row.
                    if (!TryGetToolTipText(adapter, out var toolTipText))
                    {
                        return;
                    }

                    e.Info = new ToolTipControlInfo(adapter, toolTipText);
                    return;
                }
            }

            if (info.InColumn)
            {
                // scroll bar is considered to be in view 
                if (info.Column?.FieldName == m_gridColumnByteOrder.FieldName && info.HitTest == Column)
                {
                    if (view.GetRow(info.RowHandle) is IFieldbusMappingAdapter commInterfaceAdapter)
                    {
                        // Byte order has no meaning for a one-byte value, so only values of two or
                        // more bytes get the explanation.
                        if (commInterfaceAdapter.ByteSize == 1)
                        {
                            return;
                        }

                        // The long text depends on the data type as well as the byte order, so the
                        // same ByteOrder can read differently for different types.
                        var toolTipText = commInterfaceAdapter.ByteOrder.ToLocalizedLongString(commInterfaceAdapter.DataType);
                        e.Info = new ToolTipControlInfo(commInterfaceAdapter, toolTipText);
                    }
                }
            }
        }
        else
        {
            // Here the mouse is over an editor rather than the grid; the byte-order column having
            // focus in the last memory-map view identifies the editor as the byte-order combo box.
            if (_lastFocusedGridViewMemoryMap?.FocusedColumn != null
                && _lastFocusedGridViewMemoryMap.FocusedColumn.FieldName == m_gridColumnByteOrder.FieldName)
            {
                if (e.SelectedControl is ImageComboBoxEdit editor)
                {
                    if (_lastFocusedGridViewMemoryMap.GetRow(_lastFocusedGridViewMemoryMap.FocusedRowHandle) is IFieldbusMappingAdapter commInterfaceAdapter)
                    {
                        if (editor.SelectedItem != null)
                        {
                            // Uses the item currently selected in the open editor, not the row's
                            // stored ByteOrder, so the tooltip follows the choice before it is
                            // committed.
                            var toolTipText = ((ByteOrder)((ImageComboBoxItem)editor.SelectedItem).Value).ToLocalizedLongString(commInterfaceAdapter.DataType);
                            e.Info = new ToolTipControlInfo(commInterfaceAdapter, toolTipText);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Raises the <see cref="RepositoryItem.SelectedValueChanged" /> event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void OnRepositoryItemImageComboBoxUnitSelectedValueChanged(
        object sender,
        EventArgs e)
    {
        var comboBox = sender as ImageComboBoxEdit;
        // The focused slot row only gates the edit; the new value goes to the selected rows of the
        // memory-map view, not to the slot itself.
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfinetSlotAdapter;
        if (comboBox != null && focusedRow != null)
        {
            var modificationValue = (comboBox.SelectedItem as ImageComboBoxItem)!.Value as Unit;
            // Every selected row receives the value, so one choice edits a multi-row selection in
            // one step.
            var selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
            foreach (var selectedRow in selectedRows)
            {
                if (_lastFocusedGridViewMemoryMap.GetRow(selectedRow) is IFieldbusMappingAdapter decoupleConfigurationAdapter)
                {
                    // Rows that already hold this unit are left alone and do not set HasChanges,
                    // so picking the current value again does not mark the configuration as
                    // modified.
                    if (decoupleConfigurationAdapter.Unit != modificationValue)
                    {
                        decoupleConfigurationAdapter.Unit = modificationValue;
                        Helper.HasChanges = true;
                    }
                }
            }

            // Refreshes the memory-map view so every changed row shows its new unit, not just the
            // row under the editor.
            _lastFocusedGridViewMemoryMap.RefreshData();
        }
    }

    /// <summary>
    /// Raises the <see cref="RepositoryItem.SelectedValueChanged" /> event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void OnRepositoryItemImageComboBoxQualifierSelectedValueChanged(
        object sender,
        EventArgs e)
    {
        var comboBox = sender as ImageComboBoxEdit;
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfinetSlotAdapter;
        if (comboBox != null && focusedRow != null)
        {
            // Same pattern as the unit handler, applied to the Rectifier (qualifier) of each
            // selected mapping.
            var modificationValue = (comboBox.SelectedItem as ImageComboBoxItem)!.Value as Rectifier;
            var selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
            foreach (var selectedRow in selectedRows)
            {
                if (_lastFocusedGridViewMemoryMap.GetRow(selectedRow) is IFieldbusMappingAdapter decoupleConfigurationAdapter)
                {
                    if (decoupleConfigurationAdapter.Rectifier != modificationValue)
                    {
                        decoupleConfigurationAdapter.Rectifier = modificationValue;
                        Helper.HasChanges = true;
                    }
                }
            }

            _lastFocusedGridViewMemoryMap.RefreshData();
        }
    }

    /// <summary>
    /// Raises the <see cref="RepositoryItem.SelectedValueChanged" /> event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void OnRepositoryItemImageComboBoxDataTypeSelectedValueChanged(
        object sender,
        EventArgs e)
    {
        var comboBox = sender as ImageComboBoxEdit;
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfinetSlotAdapter;
        if (comboBox != null && focusedRow != null)
        {
            // The item's Value is unboxed to DigitalDataType; the cast throws if the item holds
            // another type.
            var modificationValue = (DigitalDataType)(comboBox.SelectedItem as ImageComboBoxItem)!.Value;
            var selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
            foreach (var selectedRow in selectedRows)
            {
                if (_lastFocusedGridViewMemoryMap.GetRow(selectedRow) is IFieldbusMappingAdapter decoupleConfigurationAdapter)
                {
                    if (decoupleConfigurationAdapter.DataType != modificationValue)
                    {
                        decoupleConfigurationAdapter.DataType = modificationValue;
                        // For integer types the fieldbus limits are pulled inside the new type's
                        // range: an unset or too large maximum becomes the type maximum, an unset
                        // or too small minimum becomes the type minimum. For example, if
                        // GetMaxValue returns 255, a maximum of 1000 or null becomes 255 and a
                        // maximum of 100 stays. Non-integer types leave both limits as they were.
                        if (modificationValue.IsIntegerType())
                        {
                            if (!decoupleConfigurationAdapter.MaxFieldbusValue.HasValue
                                || decoupleConfigurationAdapter.MaxFieldbusValue > (decimal)modificationValue.GetMaxValue())
                            {
                                decoupleConfigurationAdapter.MaxFieldbusValue = (decimal)modificationValue.GetMaxValue();
                            }

                            if (!decoupleConfigurationAdapter.MinFieldbusValue.HasValue
                                || decoupleConfigurationAdapter.MinFieldbusValue < (decimal)modificationValue.GetMinValue())
                            {
                                decoupleConfigurationAdapter.MinFieldbusValue = (decimal)modificationValue.GetMinValue();
                            }
                        }

                        Helper.HasChanges = true;
                    }
                }
            }

            _lastFocusedGridViewMemoryMap.RefreshData();
        }
    }

    /// <summary>
    /// Raises the <see cref="RepositoryItem.SelectedValueChanged" /> event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void OnRepositoryItemImageComboBoxByteOrderSelectedValueChanged(
        object sender,
        EventArgs e)
    {
        var comboBox = sender as ImageComboBoxEdit;
        var focusedRow = m_gridViewSlot.GetFocusedRow() as IProfinetSlotAdapter;
        if (comboBox != null && focusedRow != null)
        {
            // Same pattern as the unit handler, applied to ByteOrder; the item's Value is unboxed
            // to ByteOrder.
            var modificationValue = (ByteOrder)(comboBox.SelectedItem as ImageComboBoxItem)!.Value;
            var selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
            foreach (var selectedRow in selectedRows)
            {
                if (_lastFocusedGridViewMemoryMap.GetRow(selectedRow) is IFieldbusMappingAdapter decoupleConfigurationAdapter)
                {
                    if (decoupleConfigurationAdapter.ByteOrder != modificationValue)
                    {
                        decoupleConfigurationAdapter.ByteOrder = modificationValue;
                        Helper.HasChanges = true;
                    }
                }
            }

            _lastFocusedGridViewMemoryMap.RefreshData();
        }
    }

    /// <summary>
    /// Raises the <see cref="RepositoryItemSpinEdit.EditValueChanged" /> event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void OnRepositoryItemComboBoxBitNumberEditValueChanged(
        object sender,
        EventArgs e)
    {
        var spinEdit = sender as TextEdit;
        try
        {
            // The text must parse as a byte, so "7" sets bit 7, while empty text, "300" or "-1"
            // changes nothing.
            if (!string.IsNullOrEmpty(spinEdit?.Text) && byte.TryParse(spinEdit.Text, out var modificationValue))
            {
                var selectedRows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
                foreach (var selectedRow in selectedRows)
                {
                    if (_lastFocusedGridViewMemoryMap.GetRow(selectedRow) is IFieldbusMappingAdapter decoupleConfigurationAdapter)
                    {
                        if (decoupleConfigurationAdapter.DestinationBitNumber != modificationValue)
                        {
                            decoupleConfigurationAdapter.DestinationBitNumber = modificationValue;
                            Helper.HasChanges = true;
                        }
                    }
                }
            }

            // Filters and refreshes the slot view rather than the memory-map view, and does so
            // even when the text did not parse.
            m_gridViewSlot.ApplyColumnsFilter();
            m_gridViewSlot.RefreshData();
        }
        catch (FormatException ex)
        {
            _logger.Error(ex, null);
        }
    }

    /// <summary>
    /// Raises the <see cref="System.Windows.Forms.Control.Click" /> event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void OnSimpleButtonExportToCsvClick(object sender, EventArgs e)
    {
        try
        {
            var myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var fileName = _adapter.Name;
            // The dialog opens in My Documents and suggests the adapter name as the file name;
            // FileInfo.Name keeps only its last path segment. Any exception while building the
            // dialog reaches the outer catch.
            var saveFileDialog = new SaveFileDialog
            {
                Filter = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvFilterFile,
                FileName = new FileInfo(fileName).Name,
                DefaultExt = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvFileExtension,
                InitialDirectory = myDocumentsPath,
            };
            // Nothing is written unless the user confirms with OK.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                var table = new DataTable();
                // A new table is built for each export, so the file reflects the adapter's state
                // at the moment of saving.
                PopulateDataTable(table);
                try
                {
                    CsvDataTableExporter.GenerateCsvToFile(table, saveFileDialog.FileName, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSeparator, false);
                }
                catch (SecurityException ex)
                {
                    // Security, I/O and access errors while writing are shown to the user under
                    // the button's caption; any other exception goes to the outer handler, which
                    // logs it and shows the unhandled-error dialog.
                    ShowError(this, m_simpleButtonExportToCsv.Text, ex.Message);
                }
                catch (IOException ex)
                {
                    ShowError(this, m_simpleButtonExportToCsv.Text, ex.Message);
                }
                catch (UnauthorizedAccessException ex)
                {
                    ShowError(this, m_simpleButtonExportToCsv.Text, ex.Message);
                }
            }
        }
        catch (Exception exception)
        {
            _logger.Error(exception, null);
            ShowUnhandledError(this, exception);
        }
    }

    /// <summary>
    /// Populates the data table with required columns and data rows.
    /// </summary>
    /// <param name="dt">The data table to populate.</param>
    private void PopulateDataTable(DataTable dt)
    {
        // The 16 columns are declared in the same order as the positional values passed to
        // Rows.Add below; changing one list without the other misaligns the CSV columns.
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotNumberColumnName, typeof(int));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotEnabledColumnName, typeof(bool));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotTypeColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotFormatColumnName, typeof(string));
        dt.Columns.Add(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.CsvSlotLengthColumnName, typeof(int));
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
        // Slots without mappings produce no row; a slot with three mappings produces three rows
        // that repeat the same slot number, state, type, format and length.
        foreach (var slot in _adapter.Slots)
        {
            if (slot.MemoryMap.Count > 0)
            {
                foreach (var mapping in slot.MemoryMap)
                {
                    // Columns that do not apply to a mapping get the NotApplicable text. The bit
                    // number appears only for DigitalMask16, the unit only when a mappable item is
                    // set, and the qualifier only when a rectifier is set. Engineering and
                    // fieldbus ranges appear only for integer data types.
                    dt.Rows.Add(
                        slot.SlotNumber,
                        slot.IsEnabled,
                        slot.SlotType.ToString(),
                        slot.SlotFormat.ToString(),
                        slot.SlotLength,
                        mapping.Address.ToString(),
                        mapping.DataType == DigitalDataType.DigitalMask16 ? mapping.DestinationBitNumber.ToString() : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable,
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
    /// Raises the <see cref="RepositoryItemCheckEdit.CheckedChanged" /> event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void OnRepositoryItemCheckEditSlotEnabledCheckedChanged(
        object sender,
        EventArgs e)
    {
        if (m_gridViewSlot.GetFocusedRow() is IProfinetSlotAdapter focusedRow)
        {
            // The new state is read from the grid's active CheckEdit, not from the event
            // arguments, and is written to the focused slot before the refresh.
            focusedRow.IsEnabled = ((CheckEdit)m_gridViewSlot.ActiveEditor).Checked;
            RefreshData();
        }
    }

    /// <summary>
    /// Gets the selected data mappings base on the row selection. If no row is selected will return the only mapping available.
    /// </summary>
    /// <param name="view">The view from which the row selection must be derived.</param>
    /// <returns>The selected data mappings.</returns>
    private static List<IProfinetMappingAdapter> GetSelectedDataMappings(GridView view)
    {
        // Returns an empty list when the focused row is not a mapping, only the focused mapping
        // when nothing is selected, and otherwise every selected row that is a mapping. With a
        // selection, the focused row is included only if it is itself selected.
        var selectedMappings = new List<IProfinetMappingAdapter>();
        var focusedRow = view.GetFocusedRow() as IProfinetMappingAdapter;
        if (focusedRow != null)
        {
            if (view.GetSelectedRows().Length == 0)
            {
                selectedMappings.Add(focusedRow);
            }
            else
            {
                foreach (var rowHandle in view.GetSelectedRows())
                {
                    if (view.GetRow(rowHandle) is IProfinetMappingAdapter dataMapping)
                    {
                        selectedMappings.Add(dataMapping);
                    }
                }
            }
        }

        return selectedMappings;
    }

    /// <summary>
    /// Raises the event when the text for a custom column display is being obtained to
    /// a <see cref="T:DevExpress.XtraGrid.Views.Grid.GridView" />.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs" /> instance containing the event data.</param>
    private void OnGridViewSlotCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        // Cells of the Profinet mapping column show no text in the slot grid.
        if (e.Column.FieldName == global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProfinetMappingColumnFieldName)
        {
            e.DisplayText = string.Empty;
        }
    }

    /// <summary>
    /// The event handler to draw the cells in a different color for the system defined slots
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The container of the information about the draw action.</param>
    private void OnGridViewSlotCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        // Every cell of a system-defined slot is drawn in gray text, and the slot-type column is
        // drawn in gray text on every row.
        if (m_gridViewSlot.GetRow(e.RowHandle) is IProfinetSlotAdapter slot)
        {
            if (slot.IsSystemDefined || e.Column == m_gridColumnSlotType)
            {
                e.Appearance.ForeColor = SystemColors.GrayText;
            }
        }
    }

    /// <summary>
    /// Handles the event whenever the focus has changed on a new slot row.
    /// </summary>
    /// <param name="sender">The object reporting the GotFocus event.</param>
    /// <param name="e">The event raised while the new focus is established.</param>
    private void OnGridViewSlotFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        // A new slot row can change which buttons apply, so their enabled state is recomputed on
        // each focus change.
        UpdateButtonsState();
    }
}
