/*
 * Event handlers of the Profinet measurement editor that manage slots and their memory-map detail
 * grids: adding slots and mapped points, renumbering addresses, picking a measurement for a row,
 * custom column sorting and trimming column menus. The field _lastFocusedGridViewMemoryMap ties
 * them together: focusing a memory-map grid sets it, focusing the slot grid clears it, and the
 * reassign and measurement handlers act only on the grid it names. Address layout follows one rule
 * here: a single-byte item takes one address, a wider item takes ByteSize divided by the bytes per
 * address location, and bit items share an address by bit number. Each edit path sets
 * Helper.HasChanges so the configuration is marked as modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    /// <summary>
    ///     Control which holds the Profinet measurements.
    /// </summary>
    public partial class DmsXmsiProfinetPublishedMeasurements : UserControl
    {
        /// <summary>
        /// Renumbers every mapping of the last focused memory-map grid from the base address
        /// upward, in the order the grid currently shows them, after the user confirms.
        /// </summary>
        private void OnSimpleButtonReassignAddressesClick(object sender, EventArgs e)
        {
            Helper.Execute(this, delegate
            {
                // Nothing changes when no memory-map grid is focused, which is the case after the
                // slot grid took focus, or when the user answers anything but Yes.
                if (_lastFocusedGridViewMemoryMap == null ||
                    XtraMessageBox.Show(this, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.InitializeModbusAddresses_WarningMessage, m_simpleButtonReassignAddresses.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }
                // A SortedList keyed by row handle puts the items in the order the grid shows
                // them, so sorting or grouping in the view decides the new numbering. Rows hidden
                // by a filter have no row handle and are keyed after all visible rows, so Add never
                // meets a duplicate key.
                var sortList = new SortedList<int, IFieldbusMappingAdapter>();
                // Walks the underlying list by list index and asks the view for each item's row
                // handle, so the key reflects display position rather than list position.
                for (var i = 0; i < ((BindingList<IFieldbusMappingAdapter>)_lastFocusedGridViewMemoryMap.DataSource).Count; i++)
                {
                    var dataAdapter = ((BindingList<IFieldbusMappingAdapter>)_lastFocusedGridViewMemoryMap.DataSource)[i];
                    var rowHandle = _lastFocusedGridViewMemoryMap.GetRowHandle(i);
                    sortList.Add(rowHandle == DevExpress.XtraGrid.GridControl.InvalidRowHandle ? ((BindingList<IFieldbusMappingAdapter>)_lastFocusedGridViewMemoryMap.DataSource).Count + i : rowHandle, dataAdapter);
                }

                // Numbering starts at the value derived from the adapter's fieldbus address base
                // type, the same start HandleAddMappings uses for a slot with no mappings.
                uint address = _adapter.FieldbusAddressBaseType.ToAddressModifier();
                // Maps a bit item's old address to its new address, so bits that shared an address
                // before still share one afterwards.
                var alreadyAssignedRelayPoints = new Dictionary<uint, uint>();
                foreach (var item in sortList.Values)
                {
                    if (item.DataType != DigitalDataType.Bit)
                    {
                        item.Address = address;

                        // A single-byte item needs its own branch: with 16-bit address locations
                        // the general formula gives 1 / (16 / 8) = 0 and would not advance the
                        // address.
                        if (item.ByteSize == 1)
                        {
                            address++;
                        }
                        else
                        {
                            // Advances by the number of address locations the item fills, e.g.
                            // ByteSize 4 with 16-bit locations gives 4 / 2 = 2, so the next item
                            // starts two addresses later.
                            address += (uint)(item.ByteSize / (item.BitsPerAddressLocation / 8));
                        }
                    }
                    else
                    {
                        // item.Address still holds the old address here, since it is only
                        // overwritten below. Example: bits at old addresses 5, 5, 7 with no words
                        // between become N, N and N+1.
                        if (alreadyAssignedRelayPoints.TryGetValue(item.Address, out var addressBase))
                        {
                            item.Address = addressBase;
                        }
                        else
                        {
                            // The first bit seen at an old address claims the current address and
                            // moves the counter on by one; later bits from that old address reuse
                            // it.
                            alreadyAssignedRelayPoints.Add(item.Address, address);
                            item.Address = address;
                            address++;
                        }
                    }
                }

                Helper.HasChanges = true;
                // Redraws the grid so the new addresses appear; with a view sorted by address this
                // also reorders the rows.
                _lastFocusedGridViewMemoryMap.RefreshData();
            }, _logger);
        }

        /// <summary>
        /// Trims the column-header context menu of a memory-map grid; other menu types and senders
        /// that are not a GridView are left unchanged.
        /// </summary>
        private void OnGridViewMemoryMapPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (sender is not GridView gridViewMemoryMap)
            {
                return;
            }

            if (e.MenuType != GridMenuType.Column)
            {
                return;
            }

            // Runs backwards because items are removed while indexing, so removal never shifts an
            // index that has yet to be visited.
            for (var i = e.Menu.Items.Count - 1; i >= 0; i--)
            {
                var dxMenuItem = e.Menu.Items[i];
                var gridColumn = e.HitInfo.Column;
                // Remove the "Show field list" entry
                if (dxMenuItem.Tag.Equals(GridStringId.MenuColumnFieldList))
                {
                    e.Menu.Items.Remove(dxMenuItem);
                    Helper.HasChanges = true;
                }
                // Remove the "Best Fit" entry for the Address, Measurement, Eng. Value and Fieldbus Value columns
                else if (dxMenuItem.Tag.Equals(GridStringId.MenuColumnBestFit))
                {
                    if (gridColumn == m_gridColumnAddress || gridViewMemoryMap.FocusedColumn == m_gridColumnMaxEngValue || gridViewMemoryMap.FocusedColumn == m_gridColumnMeasurement || gridViewMemoryMap.FocusedColumn == m_gridColumnMinEngValue ||
                        gridViewMemoryMap.FocusedColumn == m_gridColumnMinFieldbusValue || gridViewMemoryMap.FocusedColumn == m_gridColumnMaxFieldbusValue)
                    {
                        e.Menu.Items.Remove(dxMenuItem);
                        Helper.HasChanges = true;
                    }
                }
            }
        }

        /// <summary>
        /// The edit button and a double click both open the same measurement selection dialog.
        /// </summary>
        private void OnRepositoryItemButtonMeasurementButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OnRepositoryItemButtonMeasurementDoubleClick(sender, e);
        }

        /// <summary>
        /// The text comes from the focused row of the last focused memory-map grid; if that row is
        /// not a Profinet mapping, the default display text stays.
        /// </summary>
        private void OnRepositoryItemButtonMeasurementCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            var gridColumnMeasurementValue = _lastFocusedGridViewMemoryMap?.GetFocusedRow() as IProfinetMappingAdapter;
            if (gridColumnMeasurementValue == null)
            {
                return;
            }

            e.DisplayText = gridColumnMeasurementValue.ConfigurationNodeName;
        }

        /// <summary>
        /// Lets the user choose another configuration point for the focused mapping, offering the
        /// slot's configuration tree filtered by the currently mapped item and preselecting that
        /// point.
        /// </summary>
        private void OnRepositoryItemButtonMeasurementDoubleClick(object sender, EventArgs e)
        {
            if (_lastFocusedGridViewMemoryMap?.GetFocusedRow() is not IProfinetMappingAdapter focusedDataAdapter)
            {
                return;
            }

            // _rootNode is shared with HandleAddMappings, which sets it the same way from a slot.
            _rootNode = focusedDataAdapter.Slot.ConfigurationTree;
            var addDataDialog = new AddDataDialog(false)
            {
                ConfigurationTreeRoot = _rootNode,
                TypeFilter = focusedDataAdapter.CommunicationInterfaceMappableItem,
                ConfigurationView = _activeView
            };
            addDataDialog.SetSelectedPoint(_lastFocusedGridViewMemoryMap.GetFocusedRow() as IFieldbusMappingAdapter);
            if (addDataDialog.ShowDialog() == DialogResult.OK)
            {
                var selectedPoint = addDataDialog.GetSelectedPoint();
                // The mapping changes only when the dialog returns OK with a point selected;
                // cancelling still refreshes the grid below.
                if (selectedPoint != null)
                {
                    focusedDataAdapter.CommunicationInterfaceMappableItem = selectedPoint;
                    Helper.HasChanges = true;
                }
            }

            _lastFocusedGridViewMemoryMap.RefreshData();
        }

        /// <summary>
        /// Sorts the listed columns by their underlying values or displayed text; for any other
        /// column Handled stays false and the grid's own sorting applies.
        /// </summary>
        private void OnGridViewMemoryMapCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if ((sender as GridView)?.DataSource is not BindingList<IFieldbusMappingAdapter> dataSource)
            {
                return;
            }

            // The row indices are list-source indices, so they index the BindingList directly
            // regardless of current sorting or filtering.
            var value1 = dataSource[e.ListSourceRowIndex1];
            var value2 = dataSource[e.ListSourceRowIndex2];
            if (e.Column.FieldName == m_gridColumnUnit.FieldName)
            {
                e.Result = string.Compare(value1.UnitName, value2.UnitName, StringComparison.CurrentCultureIgnoreCase);
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnQualifier.FieldName)
            {
                e.Result = string.Compare(value1.RectifierName, value2.RectifierName, StringComparison.CurrentCultureIgnoreCase);
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnAddress.FieldName)
            {
                // Equal addresses are ordered by bit number, e.g. two bits at address 3 with bit
                // numbers 2 and 5 give -3, so bit 2 sorts first.
                if (value1.Address == value2.Address)
                {
                    if (value1.DestinationBitNumber == value2.DestinationBitNumber)
                    {
                        e.Result = 0;
                    }
                    else
                    {
                        e.Result = value1.DestinationBitNumber - value2.DestinationBitNumber;
                    }
                }
                else
                {
                    e.Result = (int)(value1.Address - value2.Address);
                }

                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnBitNumber.FieldName)
            {
                // Non-bit rows sort as bit number 16, so they follow every bit row with a bit
                // number below 16.
                var bitNumber = value1.DataType == DigitalDataType.Bit ? value1.DestinationBitNumber : 16;
                var otherBitNumber = value2.DataType == DigitalDataType.Bit ? value2.DestinationBitNumber : 16;
                e.Result = bitNumber - otherBitNumber;
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnMaxEngValue.FieldName)
            {
                // Rows that are not integer types, or have no value, compare as float.MaxValue and
                // therefore sort after all integer rows with a value in ascending order; the next
                // five columns use the same rule.
                var value1MaxEngValue = value1.DataType.IsIntegerType() && value1.MaxEngValue != null ? (float)value1.MaxEngValue : float.MaxValue;
                var value2MaxEngValue = value2.DataType.IsIntegerType() && value2.MaxEngValue != null ? (float)value2.MaxEngValue : float.MaxValue;
                e.Result = value1MaxEngValue.CompareTo(value2MaxEngValue);
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnMinEngValue.FieldName)
            {
                var value1MinEngValue = value1.DataType.IsIntegerType() && value1.MinEngValue != null ? (float)value1.MinEngValue : float.MaxValue;
                var value2MinEngValue = value2.DataType.IsIntegerType() && value2.MinEngValue != null ? (float)value2.MinEngValue : float.MaxValue;
                e.Result = value1MinEngValue.CompareTo(value2MinEngValue);
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnMaxFieldbusValue.FieldName)
            {
                // Fieldbus limits compare as decimal, with decimal.MaxValue as the value for rows
                // without one.
                var value1MaxFieldbusValue = value1.DataType.IsIntegerType() && value1.MaxFieldbusValue != null ? (decimal)value1.MaxFieldbusValue : decimal.MaxValue;
                var value2MaxFieldbusValue = value2.DataType.IsIntegerType() && value2.MaxFieldbusValue != null ? (decimal)value2.MaxFieldbusValue : decimal.MaxValue;
                e.Result = value1MaxFieldbusValue.CompareTo(value2MaxFieldbusValue);
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnMinFieldbusValue.FieldName)
            {
                var value1MinFieldbusValue = value1.DataType.IsIntegerType() && value1.MinFieldbusValue != null ? (decimal)value1.MinFieldbusValue : decimal.MaxValue;
                var value2MinFieldbusValue = value2.DataType.IsIntegerType() && value2.MinFieldbusValue != null ? (decimal)value2.MinFieldbusValue : decimal.MaxValue;
                e.Result = value1MinFieldbusValue.CompareTo(value2MinFieldbusValue);
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnDecodeFactor.FieldName)
            {
                var value1DecodeFactor = value1.DataType.IsIntegerType() && value1.DecodeFactor != null ? (float)value1.DecodeFactor : float.MaxValue;
                var value2DecodeFactor = value2.DataType.IsIntegerType() && value2.DecodeFactor != null ? (float)value2.DecodeFactor : float.MaxValue;
                e.Result = value1DecodeFactor.CompareTo(value2DecodeFactor);
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnDecodeOffset.FieldName)
            {
                var value1DecodeOffset = value1.DataType.IsIntegerType() && value1.DecodeOffset != null ? (float)value1.DecodeOffset : float.MaxValue;
                var value2DecodeOffset = value2.DataType.IsIntegerType() && value2.DecodeOffset != null ? (float)value2.DecodeOffset : float.MaxValue;
                e.Result = value1DecodeOffset.CompareTo(value2DecodeOffset);
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnDataType.FieldName)
            {
                // Compared by localized text so the sort order matches the names the user sees.
                var dataType1String = value1.DataType.ToLocalizedString();
                var dataType2String = value2.DataType.ToLocalizedString();
                e.Result = string.Compare(dataType1String, dataType2String, true, System.Globalization.CultureInfo.InvariantCulture);
                e.Handled = true;
                return;
            }

            if (e.Column.FieldName == m_gridColumnByteOrder.FieldName)
            {
                // Single-byte rows compare by the not-applicable text, matching their byte order
                // display.
                var byteOrderDataType1String = value1.ByteSize == 1 ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable : value1.ByteOrder.ToLocalizedString(value1.DataType);
                var byteOrderDataType2String = value2.ByteSize == 1 ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable : value2.ByteOrder.ToLocalizedString(value2.DataType);
                e.Result = string.Compare(byteOrderDataType1String, byteOrderDataType2String, true, System.Globalization.CultureInfo.InvariantCulture);
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Creates a slot through the adapter and opens the add-data dialog for it straight away.
        /// </summary>
        private void OnSimpleButtonNewSlotClick(object sender, EventArgs e)
        {
            HandleAddMappings(_adapter.CreateSlot());
        }
        
        private void OnGridViewMemoryMapGotFocus(object sender, EventArgs e)
        {
            // Refreshing only when a different grid gains focus avoids a refresh each time the
            // same grid is refocused.
            if (_lastFocusedGridViewMemoryMap != sender as GridView)
            {
                _lastFocusedGridViewMemoryMap = sender as GridView;
                RefreshData();
            }
        }

        private void OnGridViewSlotGotFocus(object sender, EventArgs e)
        {
            // Clearing the field makes the reassign handler and the measurement handlers do
            // nothing until a memory-map grid is focused again.
            _lastFocusedGridViewMemoryMap = null;
        }

        /// <summary>
        /// Maps the points picked in the add-data dialog into the slot, placing them after the
        /// slot's existing mappings: non-bit points first, then bits packed into the addresses that
        /// follow.
        /// </summary>
        private void HandleAddMappings(IProfinetSlotAdapter slot)
        {
            _rootNode = slot.ConfigurationTree;
            var addDataDialog = new AddDataDialog(true)
            {
                ConfigurationTreeRoot = _rootNode,
                ConfigurationView = _activeView
            };
            if (addDataDialog.ShowDialog() == DialogResult.OK)
            {
                uint nextAddress = _adapter.FieldbusAddressBaseType.ToAddressModifier();
                byte nextDestinationBitNumber;
                // With existing mappings, the next address comes after the highest used address,
                // sized by the first mapping found at that address.
                if (slot.MemoryMap.Any())
                {
                    nextAddress = slot.MemoryMap.Select(x => x.Address).Max();
                    var lastAdapter = (IProfinetMappingAdapter)slot.MemoryMap.First(x => x.Address == nextAddress);
                    if (lastAdapter.ByteSize == 1)
                    {
                        nextAddress++;
                    }
                    else
                    {
                        nextAddress += (uint)(lastAdapter.ByteSize / (lastAdapter.BitsPerAddressLocation / 8));
                    }
                }

                // ToArray creates the mappings once; the query is lazy, so without it each of the
                // two Where passes below would call CreateDataMapping again and configure
                // different objects.
                var profinetMappingAdapters = addDataDialog.GetSelectedPoints().Select(p => (IProfinetMappingAdapter)slot.CreateDataMapping(p)).ToArray();
                foreach (var dataAdapter in profinetMappingAdapters.Where(a => a.DataType != DigitalDataType.Bit))
                {
                    dataAdapter.Address = nextAddress;
                    dataAdapter.View = _activeView;

                    if (dataAdapter.ByteSize == 1)
                    {
                        nextAddress++;
                    }
                    else
                    {
                        nextAddress += (uint)(dataAdapter.ByteSize / (dataAdapter.BitsPerAddressLocation / 8));
                    }
                }

                // Bits start on a fresh address after all new non-bit points, at the same start
                // value the address numbering uses.
                nextDestinationBitNumber = _adapter.FieldbusAddressBaseType.ToAddressModifier();
                foreach (var dataAdapter in profinetMappingAdapters.Where(a => a.DataType == DigitalDataType.Bit))
                {
                    dataAdapter.Address = nextAddress;
                    dataAdapter.View = _activeView;
                    dataAdapter.DestinationBitNumber = nextDestinationBitNumber;
                    nextDestinationBitNumber++;

                    // When the bit number reaches the bits per address location it wraps and the
                    // address advances; starting from 0 with 16-bit locations, bits 0 to 15 fill
                    // address A and the 17th bit goes to address A + 1, bit 0.
                    if (nextDestinationBitNumber == dataAdapter.BitsPerAddressLocation)
                    {
                        nextDestinationBitNumber = _adapter.FieldbusAddressBaseType.ToAddressModifier();
                        nextAddress++;
                    }
                }

                Helper.HasChanges = true;
            }

            // Runs whether or not the dialog was confirmed.
            RefreshData();
        }

        private void OnGridViewSlotMasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            if ((sender as GridView)?.GetDetailView(e.RowHandle, e.RelationIndex) is not GridView detailGridView)
            {
                return;
            }

            //We don't want to change the original selection, so we remember it
            var focusedRowHandle = _lastFocusedGridViewMemoryMap?.FocusedRowHandle;

            //Set the focused row this is required in order to invoke CustomColumnDefaultValue, on row's default unit and qualifier value
            detailGridView.FocusedRowHandle = e.RowHandle;

            //Reset ColumnEdit control, otherwise sorting by the reformatted column wont be possible
            detailGridView.Columns[m_gridColumnUnit.FieldName].ColumnEdit = null;
            // Pointing the column at the plain name property means BestFitColumns measures the
            // names without the image combo box editor.
            detailGridView.Columns[m_gridColumnUnit.FieldName].FieldName = "UnitName";
            //Reset ColumnEdit control, otherwise sorting by the reformatted column wont be possible
            detailGridView.Columns[m_gridColumnQualifier.FieldName].ColumnEdit = null;
            detailGridView.Columns[m_gridColumnQualifier.FieldName].FieldName = "RectifierName";

            detailGridView.RefreshData();
            // Column widths are fitted while the plain properties are bound, before the editors
            // and field names are put back.
            detailGridView.BestFitColumns();

            //Restore the ColumnEdit control
            detailGridView.Columns[m_gridColumnUnit.FieldName].ColumnEdit = m_repositoryItemImageComboBoxUnit;
            detailGridView.Columns[m_gridColumnUnit.FieldName].FieldName = m_gridColumnUnit.FieldName;
            //Restore the ColumnEdit control
            detailGridView.Columns[m_gridColumnQualifier.FieldName].ColumnEdit = m_repositoryItemImageComboBoxQualifier;
            detailGridView.Columns[m_gridColumnQualifier.FieldName].FieldName = m_gridColumnQualifier.FieldName;

            detailGridView.RefreshData();

            //Restore the last FocusedRowHandle
            if (focusedRowHandle != null)
            {
                // focusedRowHandle is only non-null when the field was non-null at capture, which
                // the null-forgiving operator relies on.
                _lastFocusedGridViewMemoryMap!.FocusedRowHandle = (int)focusedRowHandle;
            }
        }

        private void OnGridViewSlotCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Any cell edit in the slot grid marks the configuration as modified.
            Helper.HasChanges = true;
        }

        private void OnGridViewMemoryMapFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Button availability depends on the focused memory-map row, so it is recomputed on
            // each focus change.
            UpdateButtonsState();
        }
    }
}
