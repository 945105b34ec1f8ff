
/*
 * Supports editing, drag reordering, filtering and removal of rows in a grid of
 * IProfibusMappingAdapter rows that belong to a focused slot. Before a cell editor opens, the
 * matching repository combo is refilled with the options valid for the focused row, narrowed to
 * those every selected row shares. A drop first renumbers the SortId of all shown rows with gaps,
 * then MoveRow writes the moved rows' SortIds into the gap after the target, and the grid is
 * re-sorted by SortId. Row visibility comes from a custom filter that combines the search text,
 * checked by IsMatching, with the non-default checkbox. Removal and clearing act on
 * _lastFocusedGridViewMemoryMap, or on the focused slot when that view is null, and mark
 * Helper.HasChanges.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using CommunicationInterfaceBase;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
    using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Common.Utils;
    using Controls;
    using Properties;

    public partial class DmsXmsiProfibusPublishedMeasurements : UserControl
    {

        private void OnGridViewMemoryMapShowingEditor(object sender, CancelEventArgs e)
        {
            // Any sender other than a GridView blocks the editor outright.
            if (!(sender is GridView view)) { e.Cancel = true; return; }

            // When the focused row is not a mapping adapter, nothing is refilled and the editor
            // opens with whatever items the combos still hold.
            if (view.GetFocusedRow() is IProfibusMappingAdapter focusedRow)
            {
                var selectedRows = GetSelectedDataMappings(view);
                // The selection is checked through CanActivateEditor before any list is rebuilt,
                // and a false result cancels the editor.
                if (!CanActivateEditor(selectedRows, view)) { e.Cancel = true; return; }

                switch (view.FocusedColumn.FieldName)
                {
                    case nameof(ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.ICommunicationInterfaceMappingAdapter.UnitName):
                        // One repository item serves every cell of the column, so its items are
                        // rebuilt on each opening to match the focused row's physical quantity.
                        m_repositoryItemImageComboBoxUnit.Items.Clear();
                        foreach (var unit in focusedRow.PhysicalQuantity.PreferredUnits)
                        {
                            // The unit equal to the default registered in _adapter.DefaultUnits
                            // for this physical quantity gets the default marker in its label;
                            // First throws if no entry exists for that quantity.
                            m_repositoryItemImageComboBoxUnit.Items.Add(unit == _adapter.DefaultUnits.First(u => u.PhysicalQuantity.SystemName == focusedRow.PhysicalQuantity.SystemName).Unit ? new ImageComboBoxItem($"{unit.Symbol} ({Resources.DefaultString})", unit) : new ImageComboBoxItem(unit.Symbol, unit));
                        }
                        
                        break;
                    case nameof(ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.ICommunicationInterfaceMappingAdapter.RectifierName):

                        List<Rectifier> compatibleItems = new();
                        if (focusedRow.CommunicationInterfaceMappableItem != null)
                        {
                            if (focusedRow.Rectifier != null)
                            {
                                // The focused row's compatible rectifiers seed the list, so with
                                // no focused rectifier the list starts empty and stays empty.
                                compatibleItems.AddRange(focusedRow.Rectifier.CompatibleRectifiers);
                            }

                            foreach (var selectedRow in selectedRows)
                            {
                                // Narrows the list to rectifiers that every selected row accepts.
                                // The narrowed list supplies the combo items below. A selected
                                // row with a null Rectifier would throw here.
                                foreach (var rect in compatibleItems.ToArray().Where(rectifier => !selectedRow.Rectifier.CompatibleRectifiers.Contains(rectifier)))
                                {
                                    compatibleItems.Remove(rect);
                                }
                            }
                            m_repositoryItemImageComboBoxQualifier.Items.Clear();

                            // Items are added only when the focused row has a rectifier, which
                            // leaves the just-cleared combo empty otherwise.
                            if (focusedRow.Rectifier != null)
                            {
                                foreach (var item in compatibleItems)
                                {
                                    // The focused row's preferred rectifier is labeled with the
                                    // default marker.
                                    m_repositoryItemImageComboBoxQualifier.Items.Add(item == focusedRow.PreferredRectifier ? new ImageComboBoxItem($"{item.Name} ({Resources.DefaultString})", item) : new ImageComboBoxItem(item.Name, item));
                                }
                            }
                        }
                        // NullText displays the current rectifier name when the cell value matches
                        // no item, and it is set even when the mappable item is null.
                        m_repositoryItemImageComboBoxQualifier.NullText = focusedRow.RectifierName;
                        break;
                    //Modbus
                    case nameof(IFieldbusMappingAdapter.DataType):
                        m_repositoryItemImageComboBoxDataType.Items.Clear();
                        var firstRow = selectedRows.First();
                        // Selected rows of differing runtime types leave the data type list empty,
                        // so no value can be chosen for the mixed selection.
                        if (!selectedRows.All(r => r.GetType() == firstRow.GetType()))
                            break;

                        // Only the first row's supported types are offered, relying on every
                        // selected row having that same runtime type.
                        foreach (var item in selectedRows.First().SupportedDataTypes())
                        {
                            m_repositoryItemImageComboBoxDataType.Items.Add(new ImageComboBoxItem(item.ToLocalizedString(), item));
                        }
                        break;
                    case nameof(IFieldbusMappingAdapter.ByteOrder):
                        // The list starts with the byte orders valid for the focused row's data
                        // type and is cut down to those valid for every selected row's type; for
                        // example, if the focused type allows A, B and C and another row allows A
                        // and C, only A and C remain.
                        var byteOrderFlags = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(focusedRow.DataType);
                        foreach (var item in selectedRows)
                        {
                            var excludeByteOrderFlags = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(item.DataType);
                            // ToArray takes a snapshot so Remove can run on byteOrderFlags while
                            // it is being enumerated.
                            foreach (var byteOrder in byteOrderFlags.ToArray())
                            {
                                if (!excludeByteOrderFlags.Contains(byteOrder)) byteOrderFlags.Remove(byteOrder);
                            }
                        }
                        m_repositoryItemImageComboBoxByteOrder.Items.Clear();

                        foreach (var byteOrder in byteOrderFlags)
                        {
                            // Every label is localized against the focused row's data type, not
                            // against each selected row's type.
                            m_repositoryItemImageComboBoxByteOrder.Items.Add(new ImageComboBoxItem(byteOrder.ToLocalizedString(
                                focusedRow.DataType), byteOrder));
                        }
                        break;
                    //Profibus
                    case "BitNumber":
                        m_repositoryItemComboBoxBitNumber.Items.Clear();
                        var firstAdapter = selectedRows.FirstOrDefault();
                        // Bit numbers are offered only when all selected rows share one
                        // BitsPerAddressLocation; an empty selection or mixed widths leave the
                        // combo empty.
                        if (firstAdapter != null && selectedRows.All(r => r.BitsPerAddressLocation == firstAdapter.BitsPerAddressLocation))
                        {
                            // Enumerable.Range takes a start and a count, so a start of 1 with 8
                            // bits per location yields 1 through 8, and a start of 0 yields 0
                            // through 7.
                            m_repositoryItemComboBoxBitNumber.Items.AddRange(Enumerable.Range(_adapter.FieldbusAddressBaseType.ToAddressModifier(), firstAdapter.BitsPerAddressLocation).ToArray());
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void OnGridControlDragDrop(object sender, DragEventArgs e)
        {
            // Both casts throw if the sender is not a GridControl or its focused view is not a
            // GridView.
            GridControl grd = (GridControl)sender;
            GridView view = (GridView)grd.FocusedView;

            SortedList<int, ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter> copy = new();
            var slot = (ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusSlotAdapter)m_gridViewSlot.GetFocusedRow();
            // Without a focused slot the drop does nothing.
            if (slot != null)
            {
                // The drop point arrives in screen coordinates and is converted to the grid's
                // client coordinates before hit testing.
                GridHitInfo info = view.CalcHitInfo(grd.PointToClient(new Point(e.X, e.Y)));

                int[] selHandles = view.GetSelectedRows();

                //create sorted copy of memory map
                for (int i = 0; i < view.DataRowCount; i++)
                {
                    ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter rec = (ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter)view.GetRow(i);
                    // The copy is keyed by row handle, so SortedList orders it by handle. Only the
                    // shown rows are renumbered.
                    copy.Add(i, rec);
                }

                //recreate sortid from 0
                int iCnt = 0;
                foreach (ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter item in copy.Values)
                {
                    item.SortId = iCnt;
                    // Consecutive rows are spaced selHandles.Length + 1 apart, which leaves room
                    // for every moved row between two neighbours; with 2 selected rows the SortIds
                    // become 0, 3, 6, 9 and so on.
                    iCnt += selHandles.Length + 1;
                }

                // MoveRow relies on the gapped numbering just written, so the renumbering must
                // come first.
                MoveRow(selHandles, info.RowHandle);

                GridColumn colSortId = view.Columns[nameof(ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter.SortId)];
                // The SortId column becomes the only sort, so after RefreshData the rows appear in
                // the newly assigned order.
                colSortId.SortOrder = ColumnSortOrder.Ascending;
                colSortId.View.SortInfo.Clear();
                colSortId.View.SortInfo.Add(new GridColumnSortInfo(view.Columns[nameof(ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter.SortId)], ColumnSortOrder.Ascending));
                view.RefreshData();
            }
        }

        private void MoveRow(int[] sourceRows, int targetRow)
        {
            // Nothing moves when the first selected row is the drop target itself or already sits
            // directly after it.
            if (sourceRows.Length == 0 || sourceRows[0] == targetRow || sourceRows[0] == targetRow + 1) return;
            // Handles are resolved against _lastFocusedGridViewMemoryMap, not the view that
            // received the drop, so both must refer to the same grid for the move to be right.
            GridView view = _lastFocusedGridViewMemoryMap;

            var targetRowAdapter = view.GetRow(targetRow) as ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter;
            var targetNextRowAdapter = (CommunicationInterfaceBase.Adapters.ICommunicationInterfaceMappingAdapter)(view.GetRow(targetRow + 1) as ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter);

            // A drop outside any row yields a handle with no adapter, so the moved rows are placed
            // after the last shown row.
            var sortIdBase = targetRowAdapter != null ? targetRowAdapter.SortId : (view.GetRow(view.DataRowCount - 1) as ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter)?.SortId ?? 0;
            // A null end means there is no row after the target.
            var sortIdEnd = targetNextRowAdapter?.SortId;

            for (int i = 0; i < sourceRows.Length; i++)
            {
                var row = view.GetRow(sourceRows[i]) as ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter;
                if (row != null)
                {
                    if (sortIdEnd == null)
                    {
                        // With no following row every moved row gets the same SortId, one above
                        // the base.
                        row.SortId = sortIdBase + 1;
                    }
                    else
                    {
                        // The base-to-end span is split into equal integer steps; with base 3, end
                        // 6 and 2 moved rows the step is 3 / 3 = 1, giving SortIds 4 and 5, so the
                        // rows land between the target and its next row.
                        row.SortId = sortIdBase + ((sortIdEnd.Value - sortIdBase) / (sourceRows.Length + 1) * (i + 1));
                    }
                }
            }

            // Changes are marked even when no source row resolved to an adapter.
            Helper.HasChanges = true;
        }

        private void OnCheckEditMachineryViewCheckedChange(object sender, EventArgs e)
        {
            // A checked box selects the machinery view, otherwise the hardware view.
            _activeView = m_checkEditMachineryView.Checked ? ConfigurationView.Machinery : ConfigurationView.Hardware;
            foreach (ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusSlotAdapter slot in _adapter.Slots)
            {
                // Every slot receives the view mode, and each grid view is then refreshed to
                // redraw with it.
                slot.View = _activeView;
            }

            foreach (GridView gridView in m_gridControl.Views)
            {
                gridView.RefreshData();
            }
        }

        private void OnCheckEditFilterNonDefaultsCheckedChanged(object sender, EventArgs e)
        {
            // Refreshing makes the grid rerun the custom row filter, which reads the checkbox
            // state.
            RefreshData();
        }

        private void OnSearchControlSearchEditValueChanged(string obj)
        {
            // The refresh is passed to ExecuteInMainThread rather than called directly.
            ExecuteInMainThread(RefreshData);
        }

        private void OnGridViewMemoryMapCustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (sender is GridView view)
            {
                string searchText = m_searchControl.Text;
                bool filterNonDefaults = m_checkEditFilterNonDefaults.Checked;

                // The data source is assumed to be a BindingList of fieldbus mapping adapters, and
                // ListSourceRow indexes into it.
                var mappingAdapter = ((BindingList<ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IFieldbusMappingAdapter>)view.DataSource)[e.ListSourceRow];
                // Starting hidden and handled means a null adapter stays hidden and the grid's own
                // filtering is skipped for every row.
                e.Visible = false;
                e.Handled = true;

                if (mappingAdapter == null)
                {
                    return;
                }

                // An empty search matches every row.
                if (string.IsNullOrEmpty(searchText) || (!string.IsNullOrEmpty(searchText) && IsMatching(mappingAdapter, searchText)))
                {
                    // With the non-default filter on, only rows that do not use the default value
                    // stay visible.
                    if (!filterNonDefaults || filterNonDefaults && !mappingAdapter.UseDefaultValue)
                    {
                        e.Visible = true;
                    }
                }
            }
        }

        private bool IsMatching(ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IFieldbusMappingAdapter record, string filterText)
        {
            // Each displayed field is compared as a case-insensitive substring in turn, and the
            // first hit returns true.
            if (record.ConfigurationNodeName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            if (record.ByteOrder.ToLocalizedString(record.DataType).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            if (record.UnitName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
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
            // An unset value is compared as the NotApplicable text, so searching for that text
            // matches rows with empty numeric fields.
            string minEngValue = record.MinEngValue.HasValue ? record.MinEngValue.ToString() : Resources.NotApplicable;
            if (minEngValue.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            string maxEngValue = record.MaxEngValue.HasValue ? record.MaxEngValue.ToString() : Resources.NotApplicable;
            if (maxEngValue.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            string minFieldbusValue = record.MinFieldbusValue.HasValue ? record.MinFieldbusValue.ToString() : Resources.NotApplicable;
            if (minFieldbusValue.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            string maxFieldbusValue = record.MaxFieldbusValue.HasValue ? record.MaxFieldbusValue.ToString() : Resources.NotApplicable;
            if (maxFieldbusValue.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            string decodeFactor = record.DecodeFactor.HasValue ? record.DecodeFactor.ToString() : Resources.NotApplicable;
            if (decodeFactor.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            string decodeOffset = record.DecodeOffset.HasValue ? record.DecodeOffset.ToString() : Resources.NotApplicable;
            if (decodeOffset.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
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

        private void RemoveSelectedRows()
        {
            if (_lastFocusedGridViewMemoryMap != null)
            {
                if (_lastFocusedGridViewMemoryMap.RowCount > 0)
                {
                    // Adapters are collected from all handles before any removal, because removing
                    // rows would shift the handles still to be read.
                    int[] selHandles = _lastFocusedGridViewMemoryMap.GetSelectedRows();
                    var mappings = new ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter[selHandles.Length];
                    for (int i = 0; i < selHandles.Length; i++)
                    {
                        mappings[i] = (ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter)_lastFocusedGridViewMemoryMap.GetRow(selHandles[i]);
                    }
                    foreach (var item in mappings)
                    {
                        // Each mapping is removed through its own slot, so a selection spanning
                        // slots is handled.
                        item.Slot.RemoveDataMapping(item);
                    }
                    _lastFocusedGridViewMemoryMap.RefreshData();
                }
            }
            else
            {
                // With no memory map view focused, the remove button deletes the focused slot
                // instead.
                RemoveProfibusSlotAdapter();
            }

            // Changes are marked in both branches, even when nothing was removed.
            Helper.HasChanges = true;
        }

        private void RemoveProfibusSlotAdapter()
        {
            // Removal happens only when the slot grid exists and its focused row is a slot
            // adapter.
            if (m_gridViewSlot?.GetFocusedRow() is ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusSlotAdapter focusedRow)
            {
                _adapter.RemoveSlot(focusedRow);
                RefreshData();
            }
        }

        private void OnSimpleButtonClearClick(object sender, EventArgs e)
        {
            Helper.Execute(this, () =>
            {
                // Nothing is cleared unless the user confirms the warning with Yes.
                if (XtraMessageBox.Show(this, Resources.ClearModbusObjects_WarningMessage, m_simpleButtonClear.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    (_lastFocusedGridViewMemoryMap?.GetFocusedRow() as ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.IProfibusMappingAdapter)?.Slot?.ClearDataMappings();
                    // The focused row's slot is cleared of its mappings first, then all slots are
                    // cleared from the adapter.
                    _adapter.ClearSlots();
                    RefreshData();
                    Helper.HasChanges = true;
                }
            }, _logger);
        }
    }
}
