/*
 * Event handlers for a user control that maps measurements onto Profibus slots and their memory
 * maps: they renumber fieldbus addresses, add slots and mappings, let a measurement be picked
 * again, sort memory-map columns and trim the row context menu. The shared field
 * _lastFocusedGridViewMemoryMap records which memory-map grid was focused last. Focusing a
 * memory-map grid sets it, and focusing the slot grid clears it. The reassign, display-text and
 * measurement handlers all act on that grid. Each edit that changes the configuration sets
 * Helper.HasChanges, and the handlers refresh the affected grid afterwards.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public partial class DmsXmsiProfibusPublishedMeasurements : UserControl
    {
        #region Fields


        #endregion

        #region Events

        /// <summary>
        /// Renumbers every mapping of the last focused memory-map grid in its current on-screen
        /// order, starting from the base address given by _adapter.FieldbusAddressBaseType. It does
        /// nothing when no memory-map grid is focused or the user does not confirm the warning.
        /// </summary>
        private void OnSimpleButtonReassignAddressesClick ( object sender, System.EventArgs e )
        {
            Helper.Execute ( this, delegate
            {
                if (_lastFocusedGridViewMemoryMap != null && XtraMessageBox.Show(this, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.InitializeModbusAddresses_WarningMessage, m_simpleButtonReassignAddresses.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Keyed by view row handle, so iterating Values walks the rows in the grid's
                    // current sort order rather than data-source order. SortedList.Add throws on a
                    // duplicate key.
                    var _mappingAdapters = new SortedList<int, IFieldbusMappingAdapter>();
                    for (int _rowHandle = 0; _rowHandle < (_lastFocusedGridViewMemoryMap.DataSource as BindingList<IFieldbusMappingAdapter>).Count; _rowHandle++)
                    {
                        var _mappingAdapter = (_lastFocusedGridViewMemoryMap.DataSource as BindingList<IFieldbusMappingAdapter>)[_rowHandle];
                        // Maps the data-source index to the row handle the view currently shows
                        // for it.
                        var _viewRowHandle = _lastFocusedGridViewMemoryMap.GetRowHandle(_rowHandle);
                        if (_viewRowHandle < 0)
                        {
                            // Rows hidden by a filter have no row handle; they follow the shown rows in data-source order.
                            _viewRowHandle = (_lastFocusedGridViewMemoryMap.DataSource as BindingList<IFieldbusMappingAdapter>).Count + _rowHandle;
                        }
                        _mappingAdapters.Add(_viewRowHandle, _mappingAdapter);
                    }

                    // Running next free address, shared by word-sized and bit mappings as they are
                    // met in row order.
                    uint _address = _adapter.FieldbusAddressBaseType.ToAddressModifier();
                    // Maps each bit's old address to the new address given to the first bit that
                    // had it. Bits that shared an address before renumbering therefore still share
                    // one afterwards, and their DestinationBitNumber is left as it was.
                    var _booleanAddresses = new Dictionary<uint, uint>();
                    foreach (var _mappingAdapter in _mappingAdapters.Values)
                    {
                        // Non-bit mappings take the next address and advance it by the number of
                        // address locations they occupy.
                        if (_mappingAdapter.DataType != DigitalDataType.Bit)
                        {
                            _mappingAdapter.Address = _address;
                            if (_mappingAdapter.ByteSize == 1)
                            {
                                _address++;
                            }
                            else
                            {
                                // Locations occupied equal bytes divided by bytes per location;
                                // for example ByteSize 4 with BitsPerAddressLocation 16 gives 4 /
                                // 2 = 2, so the next item starts two addresses later.
                                _address += (uint)(_mappingAdapter.ByteSize / (_mappingAdapter.BitsPerAddressLocation / 8));
                            }
                        }
                        else
                        {
                            // A later bit from an already seen old address reuses the new address
                            // chosen for that group.
                            if (_booleanAddresses.TryGetValue(_mappingAdapter.Address, out uint _existingAddress))
                            {
                                _mappingAdapter.Address = _existingAddress;
                            }
                            else
                            {
                                // The first bit of a group claims one whole address location for
                                // all of its group.
                                _booleanAddresses.Add(_mappingAdapter.Address, _address);
                                _mappingAdapter.Address = _address;
                                _address++;
                            }
                        }
                    }

                    Helper.HasChanges = true;
                    // Makes the grid show the new addresses.
                    _lastFocusedGridViewMemoryMap.RefreshData();
                }
            }, _logger );
        }

        /// <summary>
        /// Removes entries from the row context menu of a memory-map grid: always the column-copy
        /// entry, and the best-fit entry for some columns.
        /// </summary>
        private void OnGridViewMemoryMapPopupMenuShowing ( object sender, PopupMenuShowingEventArgs e )
        {
            if ( sender is GridView _gridView && e.MenuType == GridMenuType.Row )
            {
                // Walks backwards so that removing an item does not shift the items still to be
                // visited.
                for ( int i = e.Menu.Items.Count - 1; i >= 0; i-- )
                {
                    var device = e.Menu.Items[i];
                    var _hitColumn = e.HitInfo.Column;
                    if ( device.Tag.Equals ( GridStringId.MenuColumnCopy ) )
                    {
                        e.Menu.Items.Remove ( device );
                        Helper.HasChanges = true;
                        continue;
                    }

                    if ( device.Tag.Equals ( GridStringId.MenuColumnBestFit ) )
                    {
                        // The address column is tested against the column under the cursor, while
                        // the other columns are tested against the grid's focused column.
                        if (
                             ( _hitColumn == m_gridColumnAddress
                                     || ( _gridView.FocusedColumn == m_gridColumnMaxEngValue )
                                     || ( _gridView.FocusedColumn == m_gridColumnMeasurement )
                                     || ( _gridView.FocusedColumn == m_gridColumnMinEngValue )
                                     || ( _gridView.FocusedColumn == m_gridColumnMinFieldbusValue )
                                     || ( _gridView.FocusedColumn == m_gridColumnMaxFieldbusValue ) ) )
                        {
                            e.Menu.Items.Remove ( device );
                            Helper.HasChanges = true;
                        }
                    }
                }
            }
        }

        private void OnRepositoryItemButtonMeasurementButtonClick ( object sender, ButtonPressedEventArgs e )
        {
            //All is in double click
            OnRepositoryItemButtonMeasurementDoubleClick ( sender, e );
        }

        /// <summary>
        /// Shows the ConfigurationNodeName of the focused row of the last focused memory-map grid.
        /// When no such grid or adapter exists, the grid's own display text is kept.
        /// </summary>
        private void OnRepositoryItemButtonMeasurementCustomDisplayText ( object sender, CustomDisplayTextEventArgs e )
        {
            var adapter = _lastFocusedGridViewMemoryMap?.GetFocusedRow (  ) as IProfibusMappingAdapter;
            if ( adapter != null )
            {
                e.DisplayText = adapter.ConfigurationNodeName;
            }
        }

        /// <summary>
        /// Opens the data dialog for the focused mapping, filtered to the type of its current
        /// mappable item with that item preselected, and binds the chosen item to the mapping.
        /// </summary>
        private void OnRepositoryItemButtonMeasurementDoubleClick ( object sender, System.EventArgs e )
        {
            if ( _lastFocusedGridViewMemoryMap.GetFocusedRow (  ) is IProfibusMappingAdapter adapter )
            {
                // The dialog browses the configuration tree of the slot that owns the focused
                // mapping.
                _rootNode = adapter.Slot.ConfigurationTree;

                var addDataDialog = new AddDataDialog ( false )
                {
                    ConfigurationTreeRoot = _rootNode,
                    TypeFilter = adapter.CommunicationInterfaceMappableItem,
                    ConfigurationView = _activeView
                };

                addDataDialog.SetSelectedPoint ( _lastFocusedGridViewMemoryMap.GetFocusedRow (  ) as IFieldbusMappingAdapter );

                if ( addDataDialog.ShowDialog (  ) == DialogResult.OK )
                {
                    var selectedMappableItem = addDataDialog.GetSelectedPoint (  );

                    // A confirmed dialog without a selection leaves the mapping and the change
                    // flag untouched.
                    if ( selectedMappableItem != null )
                    {
                        adapter.CommunicationInterfaceMappableItem = selectedMappableItem;
                        Helper.HasChanges = true;
                    }
                }
                // Refreshes even when the dialog was cancelled.
                _lastFocusedGridViewMemoryMap.RefreshData (  );
            }
        }

        /// <summary>
        /// Supplies comparisons for columns whose bound values do not sort usefully. Rows are read
        /// from the BindingList by list-source index. Columns not handled here leave Handled false,
        /// and the grid then sorts them itself.
        /// </summary>
        private void OnGridViewMemoryMapCustomColumnSort ( object sender, CustomColumnSortEventArgs e )
        {
            var dataSource = ( sender as GridView )?.DataSource as BindingList<IFieldbusMappingAdapter>;
            if ( dataSource == null )
            {
                return;
            }

            var left = dataSource[e.ListSourceRowIndex1];
            var right = dataSource[e.ListSourceRowIndex2];

            // Unit and qualifier sort by their display names, not by the bound values.
            if ( e.Column.FieldName == m_gridColumnUnit.FieldName )
            {
                e.Result = string.Compare ( left.UnitName, right.UnitName, System.StringComparison.CurrentCultureIgnoreCase );
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnQualifier.FieldName )
            {
                e.Result = string.Compare ( left.RectifierName, right.RectifierName, System.StringComparison.CurrentCultureIgnoreCase );
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnAddress.FieldName )
            {
                // Sorts by address, then by bit number within the same address, so bits sharing a
                // location follow their bit order.
                if ( left.Address == right.Address )
                {
                    if ( left.DestinationBitNumber == right.DestinationBitNumber )
                    {
                        e.Result = 0;
                    }
                    else
                    {
                        e.Result = left.DestinationBitNumber - right.DestinationBitNumber;
                    }
                }
                else
                {
                    // The subtraction is done in long so a smaller left address gives a negative
                    // result instead of wrapping as uint; for example addresses 3 and 5 give -2.
                    e.Result = ( int )(left.Address - ( long )right.Address );
                }
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnBitNumber.FieldName )
            {
                // Non-bit rows count as bit 16, so in ascending order they come after bit rows
                // numbered below 16; for example bit 3 against a word gives 3 - 16 = -13.
                var leftBitNumber = left.DataType == DigitalDataType.Bit ? left.DestinationBitNumber : 16;
                var rightBitNumber = right.DataType == DigitalDataType.Bit ? right.DestinationBitNumber : 16;
                e.Result = leftBitNumber - rightBitNumber;
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnMaxEngValue.FieldName )
            {
                // Non-integer types and missing values are given MaxValue, so these rows sort last
                // in ascending order. The same rule holds for the columns below.
                var leftMaxEngValue = left.DataType.IsIntegerType (  ) && left.MaxEngValue.HasValue ? ( float )left.MaxEngValue.Value : float.MaxValue;
                var rightMaxEngValue = right.DataType.IsIntegerType (  ) && right.MaxEngValue.HasValue ? ( float )right.MaxEngValue.Value : float.MaxValue;
                e.Result = leftMaxEngValue.CompareTo ( rightMaxEngValue );
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnMinEngValue.FieldName )
            {
                var leftMinEngValue = left.DataType.IsIntegerType (  ) && left.MinEngValue.HasValue ? ( float )left.MinEngValue.Value : float.MaxValue;
                var rightMinEngValue = right.DataType.IsIntegerType (  ) && right.MinEngValue.HasValue ? ( float )right.MinEngValue.Value : float.MaxValue;
                e.Result = leftMinEngValue.CompareTo ( rightMinEngValue );
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnMaxFieldbusValue.FieldName )
            {
                // Fieldbus limits are compared as decimal, without the float conversion used for
                // the engineering values.
                var leftMaxFieldbusValue = left.DataType.IsIntegerType (  ) && left.MaxFieldbusValue.HasValue ? left.MaxFieldbusValue.Value : decimal.MaxValue;
                var rightMaxFieldbusValue = right.DataType.IsIntegerType (  ) && right.MaxFieldbusValue.HasValue ? right.MaxFieldbusValue.Value : decimal.MaxValue;
                e.Result = leftMaxFieldbusValue.CompareTo ( rightMaxFieldbusValue );
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnMinFieldbusValue.FieldName )
            {
                var leftMinFieldbusValue = left.DataType.IsIntegerType (  ) && left.MinFieldbusValue.HasValue ? left.MinFieldbusValue.Value : decimal.MaxValue;
                var rightMinFieldbusValue = right.DataType.IsIntegerType (  ) && right.MinFieldbusValue.HasValue ? right.MinFieldbusValue.Value : decimal.MaxValue;
                e.Result = leftMinFieldbusValue.CompareTo ( rightMinFieldbusValue );
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnDecodeFactor.FieldName )
            {
                var leftDecodeFactor = left.DataType.IsIntegerType (  ) && left.DecodeFactor.HasValue ? ( float )left.DecodeFactor.Value : float.MaxValue;
                var rightDecodeFactor = right.DataType.IsIntegerType (  ) && right.DecodeFactor.HasValue ? ( float )right.DecodeFactor.Value : float.MaxValue;
                e.Result = leftDecodeFactor.CompareTo ( rightDecodeFactor );
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnDecodeOffset.FieldName )
            {
                var leftDecodeOffset = left.DataType.IsIntegerType (  ) && left.DecodeOffset.HasValue ? ( float )left.DecodeOffset.Value : float.MaxValue;
                var rightDecodeOffset = right.DataType.IsIntegerType (  ) && right.DecodeOffset.HasValue ? ( float )right.DecodeOffset.Value : float.MaxValue;
                e.Result = leftDecodeOffset.CompareTo ( rightDecodeOffset );
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnDataType.FieldName )
            {
                // Data types sort by their localized text rather than their enum value.
                var leftDataTypeText = left.DataType.ToLocalizedString (  );
                var rightDataTypeText = right.DataType.ToLocalizedString (  );
                e.Result = string.Compare ( leftDataTypeText, rightDataTypeText, true, System.Globalization.CultureInfo.InvariantCulture );
                e.Handled = true;
            }
            else if ( e.Column.FieldName == m_gridColumnByteOrder.FieldName )
            {
                // Single-byte rows have no byte order, so they sort under the not-applicable text.
                var leftByteOrderText = left.ByteSize == 1 ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable : left.ByteOrder.ToLocalizedString ( left.DataType );
                var rightByteOrderText = right.ByteSize == 1 ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable : right.ByteOrder.ToLocalizedString ( right.DataType );
                e.Result = string.Compare ( leftByteOrderText, rightByteOrderText, true, System.Globalization.CultureInfo.InvariantCulture );
                e.Handled = true;
            }
        }

        private void OnSimpleButtonNewSlotClick ( object sender, System.EventArgs e )
        {
            // The new slot goes straight into the add-mappings dialog.
            HandleAddMappings ( _adapter.CreateSlot (  ) );
        }

        /// <summary>
        /// Switches the shared grid reference and refreshes only when a different memory-map grid
        /// gains focus, so refocusing the same grid does not reload it.
        /// </summary>
        private void OnGridViewMemoryMapGotFocus ( object sender, System.EventArgs e )
        {
            if ( _lastFocusedGridViewMemoryMap != sender as GridView )
            {
                _lastFocusedGridViewMemoryMap = sender as GridView;

                RefreshData (  );
            }
        }

        private void OnGridViewSlotGotFocus ( object sender, System.EventArgs e )
        {
            // While the slot grid has focus, the reassign and measurement handlers have no
            // memory-map grid to act on.
            _lastFocusedGridViewMemoryMap = null;
        }

        /// <summary>
        /// Lets the user pick points for a slot, creates a mapping for each one, and appends them
        /// after the slot's existing addresses: words first, then packed bits.
        /// </summary>
        private void HandleAddMappings ( IProfibusSlotAdapter slot )
        {
            _rootNode = slot.ConfigurationTree;

            var addDataDialog = new AddDataDialog ( true )
            {
                ConfigurationTreeRoot = _rootNode,
                ConfigurationView = _activeView
            };

            if ( addDataDialog.ShowDialog (  ) == DialogResult.OK )
            {
                // Starts at the base address when the slot has no mappings yet.
                uint address = _adapter.FieldbusAddressBaseType.ToAddressModifier (  );

                //Get all used addresses and compute next one
                if ( slot.MemoryMap.Any (  ) )
                {
                    // Next free address is the highest used address plus the size of the first
                    // mapping found there. For example, a highest address of 10 with ByteSize 4
                    // and BitsPerAddressLocation 16 gives 10 + 4 / 2 = 12.
                    address = slot.MemoryMap
                                    .Select ( x => x.Address )
                                    .Max (  );

                    var mapping = ( IProfibusMappingAdapter )slot.MemoryMap
                                                                        .First ( x => x.Address == address );
                    if ( mapping.ByteSize == 1 )
                    {
                        address += 1;
                    }
                    else
                    {
                        address += ( uint )( mapping.ByteSize / ( mapping.BitsPerAddressLocation / 8 ) );
                    }
                }

                // Materialized once so that the two loops below and the mappings they change work
                // on the same objects.
                var points = addDataDialog.GetSelectedPoints (  ).Select ( p => ( IProfibusMappingAdapter )slot.CreateDataMapping ( p ) ).ToArray (  );
                // Non-bit points get consecutive addresses, advanced by their size in address
                // locations.
                foreach ( var point in points.Where ( a => a.DataType != DigitalDataType.Bit ) )
                {
                    point.Address = address;
                    point.View = _activeView;
                    if ( point.ByteSize == 1 )
                    {
                        address += 1;
                    }
                    else
                    {
                        address += ( uint )( point.ByteSize / ( point.BitsPerAddressLocation / 8 ) );
                    }
                }

                // Bit numbering within an address starts at the same base modifier used for
                // addresses.
                var databytenr = _adapter.FieldbusAddressBaseType.ToAddressModifier (  );

                // Bits fill one address location after the words. They number up from the base,
                // and when the count reaches BitsPerAddressLocation the numbering resets and the
                // address moves on. With a base of 0 and 8 bits per location, nine bits use bits 0
                // to 7 of address A and bit 0 of A + 1.
                foreach ( var point in points.Where ( a => a.DataType == DigitalDataType.Bit ) )
                {
                    point.Address = address;
                    point.View = _activeView;
                    point.DestinationBitNumber = databytenr;

                    databytenr++;

                    if ( databytenr == point.BitsPerAddressLocation )
                    {
                        databytenr = _adapter.FieldbusAddressBaseType.ToAddressModifier (  );
                        address += 1;
                    }
                }

                Helper.HasChanges = true;
            }

            // Refreshes whether or not the dialog was confirmed.
            RefreshData (  );
        }

        /// <summary>
        /// Sizes the columns of a newly expanded detail view. The unit and qualifier columns are
        /// first bound to their name properties without editors, so BestFitColumns measures the
        /// name text. Afterwards their image-combo editors and Unit and Rectifier bindings are set
        /// back.
        /// </summary>
        private void OnGridViewSlotMasterRowExpanded ( object sender, CustomMasterRowEventArgs e )
        {
            if ( ( sender as GridView )?.GetDetailView ( e.RowHandle, e.RelationIndex ) is GridView gridView )
            {
                gridView.Columns[m_gridColumnUnit.FieldName].ColumnEdit = null;
                gridView.Columns[m_gridColumnUnit.FieldName].FieldName = nameof ( IProfibusMappingAdapter.UnitName );
                gridView.Columns[m_gridColumnQualifier.FieldName].ColumnEdit = null;
                gridView.Columns[m_gridColumnQualifier.FieldName].FieldName = nameof ( IProfibusMappingAdapter.RectifierName );
                gridView.RefreshData (  );
                gridView.BestFitColumns (  );
                gridView.Columns[m_gridColumnUnit.FieldName].ColumnEdit = m_repositoryItemImageComboBoxUnit;
                gridView.Columns[m_gridColumnUnit.FieldName].FieldName = nameof ( IProfibusMappingAdapter.Unit );
                gridView.Columns[m_gridColumnQualifier.FieldName].ColumnEdit = m_repositoryItemImageComboBoxQualifier;
                gridView.Columns[m_gridColumnQualifier.FieldName].FieldName = nameof ( IProfibusMappingAdapter.Rectifier );
                gridView.RefreshData (  );
            }
        }

        /// <summary>
        /// Any cell edit in the slot grid marks the configuration as changed.
        /// </summary>
        private void OnGridViewSlotCellValueChanged ( object sender, CellValueChangedEventArgs e )
        {
            Helper.HasChanges = true;
        }

        #endregion
    }
}
