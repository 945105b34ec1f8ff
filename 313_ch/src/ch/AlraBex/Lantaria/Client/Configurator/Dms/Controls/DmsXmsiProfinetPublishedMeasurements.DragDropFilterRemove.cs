/*
 * Handles the grid events of a Profinet published-measurements mapping editor. Before a cell
 * editor opens, it refills that column's combo box with only the values valid for every selected
 * row. A drag-and-drop rewrites SortId values and re-sorts the memory-order column. A custom row
 * filter applies the search text and the non-default check box, and the remove and clear buttons
 * delete mappings or slots. The handlers share _adapter, m_gridViewSlot and
 * _lastFocusedGridViewMemoryMap, and they set Helper.HasChanges after edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
	/// <summary>
	/// DMS specific Xmsi Profinet User control representing Publish Measurements
	/// </summary>
	public partial class DmsXmsiProfinetPublishedMeasurements : UserControl
	{
		#region Private handlers

		/// <summary>
		/// This function do the cell validation to validate the multi editable cell
		/// </summary>
		/// <param name="sender">Sender is gridViewMemoryMap</param>
		/// <param name="e">Is a cancel event args</param>
		private void OnGridViewMemoryMapShowingEditor(object sender, CancelEventArgs e)
		{
			// If the sender is not a GridView, the editor is always cancelled.
			var view = sender as GridView;
			if (view == null)
			{
				e.Cancel = true;
				return;
			}

			var focusedRow = view.GetFocusedRow();
			var mappingData = focusedRow as IProfinetMappingAdapter;
			if (mappingData == null)
			{
				// A focused row that is not a mapping adapter is not cancelled here, so its editor
				// still opens.
				return;
			}

			// Rows of a system-defined slot are read-only.
			if (mappingData.Slot.IsSystemDefined)
			{
				e.Cancel = true;
				return;
			}

			var selectedRows = GetSelectedDataMappings(view);
			// CanActivateEditor judges the whole selection; when it refuses, no editor opens even
			// for the focused cell.
			if (!CanActivateEditor(selectedRows, view))
			{
				e.Cancel = true;
				return;
			}

			switch (view.FocusedColumn.FieldName)
			{
				case XmsiProfinetKeys.COL_MAPPING_UNIT:
					// Items are rebuilt on every open because the unit list depends on the focused
					// row's physical quantity. The unit equal to the adapter's default for that
					// quantity gets the default-marker text appended to its symbol.
					m_repositoryItemImageComboBoxUnit.Items.Clear();
					foreach (var preferredUnit in mappingData.PhysicalQuantity.PreferredUnits)
					{
						m_repositoryItemImageComboBoxUnit.Items.Add(
							preferredUnit ==
							_adapter.DefaultUnits.First(
								u =>
									u.PhysicalQuantity.SystemName == mappingData.PhysicalQuantity.SystemName).Unit
								? new ImageComboBoxItem(preferredUnit.Symbol + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DefaultString + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Default, preferredUnit)
								: new ImageComboBoxItem(preferredUnit.Symbol, preferredUnit));
					}
					break;
				case XmsiProfinetKeys.COL_MAPPING_RECTIFIER:
					// The rectifier list starts from the focused row's compatible rectifiers and
					// stays empty when the row has no rectifier.
					var rectifiers = new List<Rectifier>();

					if (mappingData.CommunicationInterfaceMappableItem != null)
					{
						if (mappingData.Rectifier != null)
						{
							rectifiers.AddRange(mappingData.Rectifier.CompatibleRectifiers);
						}
						// Narrows the list to rectifiers compatible with every selected row. The
						// combo box below is filled from this narrowed list.
						foreach (var i in selectedRows.SelectMany(selectedRow => rectifiers.ToArray().Where(rectifier => !selectedRow.Rectifier.CompatibleRectifiers.Contains(rectifier))))
						{
							rectifiers.Remove(i);
						}

						m_repositoryItemImageComboBoxQualifier.Items.Clear();
						if (mappingData.Rectifier != null)
						{
							foreach (var rectifier in rectifiers)
							{
								m_repositoryItemImageComboBoxQualifier.Items.Add(rectifier == mappingData.PreferredRectifier
									? new ImageComboBoxItem(rectifier.Name + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DefaultString + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Default, rectifier)
									: new ImageComboBoxItem(rectifier.Name, rectifier));
							}
						}
					}
					// NullText shows the row's current rectifier name while the editor has no
					// value set.
					m_repositoryItemImageComboBoxQualifier.NullText = mappingData.RectifierName;

					break;
				case XmsiProfinetKeys.COL_MAPPING_BYTE_ORDER:
					// The focused row's valid byte orders are intersected with those of each
					// selected row. For example, if the focused type allows A, B and C and another
					// selected row allows B and C, only B and C are offered.
					var validByteOrders = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(mappingData.DataType);
					foreach (var row in selectedRows)
					{
						var currentValidByteOrders = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(row.DataType);
						foreach (var byteOrder in validByteOrders.ToArray()) //ToArray() to remove possibly list.
						{
							if (!currentValidByteOrders.Contains(byteOrder))
							{
								validByteOrders.Remove(byteOrder);
							}
						}
					}
					m_repositoryItemImageComboBoxByteOrder.Items.Clear();
					foreach (var validByteOrder in validByteOrders)
					{
						// Labels are localized using the focused row's data type, even when
						// several rows are selected.
						m_repositoryItemImageComboBoxByteOrder.Items.Add(new ImageComboBoxItem(validByteOrder.ToLocalizedString(mappingData.DataType), validByteOrder));
					}
					break;
				case XmsiProfinetKeys.COL_MAPPING_DATA_TYPE:
					m_repositoryItemImageComboBoxDataType.Items.Clear();
					var firstRow = selectedRows.First();
					// Data types are offered only when all selected rows have the same runtime
					// type. Otherwise the combo box is left empty.
					if (!selectedRows.All(r => r.GetType() == firstRow.GetType()))
					{
						break;
					}
					var dataTypes = selectedRows.First().SupportedDataTypes();
					foreach (var dataType in dataTypes)
					{
						m_repositoryItemImageComboBoxDataType.Items.Add(new ImageComboBoxItem(dataType.ToLocalizedString(), dataType));
					}
					break;
				case XmsiProfinetKeys.COL_MAPPING_BIT_NUMBER:
					m_repositoryItemComboBoxBitNumber.Items.Clear();
					var firstAdapter = selectedRows.FirstOrDefault();
					if (firstAdapter != null && selectedRows.All(r => r.BitsPerAddressLocation == firstAdapter.BitsPerAddressLocation))
					{
						// Bit numbers start at the fieldbus base type's address modifier and count
						// BitsPerAddressLocation values. With a modifier of 1 and 16 bits, the
						// list is 1 to 16. Nothing is offered when the selected rows differ in
						// bits per location.
						m_repositoryItemComboBoxBitNumber.Items.AddRange(Enumerable.Range(_adapter.FieldbusAddressBaseType.ToAddressModifier(), firstAdapter.BitsPerAddressLocation).ToArray());
					}
					break;
			}
		}


		private void OnGridControlDragDrop(object sender, DragEventArgs e)
		{
			var grid = (GridControl)sender;
			var view = (GridView)grid.FocusedView;
			var currentOrderSortedList = new SortedList<int, IProfinetMappingAdapter>();

			var slotAdapter = (IProfinetSlotAdapter)m_gridViewSlot.GetFocusedRow();
			if (slotAdapter != null)
			{
				// The drop point arrives in screen coordinates and is converted to grid
				// coordinates for hit-testing. The row handle under it becomes the target.
				var hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
				var selectedRows = view.GetSelectedRows();
				var targetRow = hitInfo.RowHandle;
				// Renumbers SortId from 0 for the displayed rows in display order before moving, with
				// room for the moved rows between any two rows, so MoveRow works on ordered ids.
				for (int i = 0; i < view.DataRowCount; i++)
				{
					var adapter = (IProfinetMappingAdapter)view.GetRow(i);
					currentOrderSortedList.Add(i, adapter);
				}
				var order = 0;
				foreach (var row in currentOrderSortedList.Values)
				{
					row.SortId = order;
					// With two rows selected, SortIds become 0, 3, 6 and so on, leaving two free
					// ids after each row for the moved rows.
					order += selectedRows.Length + 1;
				}
				MoveRow(selectedRows, targetRow);
				// The memory-order column is set as the only ascending sort, so the grid re-orders
				// by the rewritten values when refreshed.
				var gridColumn = view.Columns[XmsiProfinetKeys.COL_MAPPING_MEMORY_ORDER];
				gridColumn.SortOrder = ColumnSortOrder.Ascending;
				gridColumn.View.SortInfo.Clear();
				gridColumn.View.SortInfo.Add(new GridColumnSortInfo(view.Columns[XmsiProfinetKeys.COL_MAPPING_MEMORY_ORDER],
					ColumnSortOrder.Ascending));
				view.RefreshData();
			}
		}

		/// <summary>
		/// Performs the Drag & Drop
		/// </summary>
		/// <param name="sourceRows">The source rows.</param>
		/// <param name="targetRow">The target row.</param>
		private void MoveRow(int[] sourceRows, int targetRow)
		{
			// Nothing moves when no rows are selected, or when the first selected row is the
			// target or the row just below it, because the order would stay the same.
			if (sourceRows.Length == 0 ||
				sourceRows[0] == targetRow ||
				sourceRows[0] == targetRow + 1)
			{
				return;
			}

			// Rows are read from the last focused memory-map view, not from the view passed to the
			// drop handler.
			var profinetDataGridView = _lastFocusedGridViewMemoryMap;

			// A drop below the last row yields no row at the target handle, so the base SortId
			// falls back to the last row's SortId.
			var targetSortId = (profinetDataGridView.GetRow(targetRow) as IProfinetMappingAdapter)?.SortId
				?? (profinetDataGridView.GetRow(profinetDataGridView.DataRowCount - 1) as IProfinetMappingAdapter)?.SortId
				?? 0;
			// This is null when the target is the last row, i.e. there is no following row.
			var targetNextSortId = (profinetDataGridView.GetRow(targetRow + 1) as IProfinetMappingAdapter)?.SortId;

			for (var index = 0; index < sourceRows.Length; index++)
			{
				if (profinetDataGridView.GetRow(sourceRows[index]) is IProfinetMappingAdapter sourceAdapter)
				{
					if (targetNextSortId == null)
					{
						// When dropping after the last row, every moved row gets the same id, one
						// above the target.
						sourceAdapter.SortId = targetSortId + 1;
					}
					else
					{
						// Moved rows are spread evenly in the gap with integer division. For
						// example, with target 3, next 6 and two rows, the step is 3 / 3 = 1,
						// giving 4 and 5.
						sourceAdapter.SortId = targetSortId + ((targetNextSortId.Value - targetSortId) / (sourceRows.Length + 1) * (index + 1));
					}
				}
			}
			Helper.HasChanges = true;
		}

		/// <summary>
		/// Switches between the Hardware and Machinery View
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		private void OnCheckEditMachineryViewCheckedChange(object sender, EventArgs e)
		{
			// The chosen view is pushed to every slot adapter before the views refresh, so the
			// rows are rebuilt for the new view.
			_activeView = m_checkEditMachineryView.Checked ? ConfigurationView.Machinery : ConfigurationView.Hardware;

			foreach (var slotAdapter in _adapter.Slots)
			{
				slotAdapter.View = _activeView;
			}
			foreach (GridView dataGridView in m_gridControl.Views)
			{
				dataGridView.RefreshData();
			}
		}

		private void OnCheckEditFilterNonDefaultsCheckedChanged(object sender, EventArgs e)
		{
			RefreshData();
		}
		/// <summary>
		/// EventHandler for the Search function.
		/// </summary>
		/// <param name="obj"></param>
		private void OnSearchControlSearchEditValueChanged(string obj)
		{
			// RefreshData is run through ExecuteInMainThread rather than called directly from the
			// search callback.
			ExecuteInMainThread(RefreshData);
		}

		private void OnGridViewMemoryMapCustomRowFilter(object sender, RowFilterEventArgs e)
		{
			var view = sender as GridView;
			if (view != null)
			{
				var filterText = m_searchControl.Text;
				var filterNonDefaults = m_checkEditFilterNonDefaults.Checked;
				// The data source is expected to be a BindingList of fieldbus mapping adapters,
				// indexed by the list source row.
				var record = ((BindingList<IFieldbusMappingAdapter>)view.DataSource)[e.ListSourceRow];
				e.Visible = false;
				// Rows are hidden by default, and Handled marks the row's visibility as set by
				// this handler.
				e.Handled = true;
				if (record == null)
				{
					return;
				}

				if (string.IsNullOrEmpty(filterText) || (!string.IsNullOrEmpty(filterText) && IsMatching(record, filterText)))
				{
					// A row is shown only if it passes the text search and, when the non-default
					// filter is checked, does not use its default value.
					if (!filterNonDefaults || !record.UseDefaultValue)
					{
						e.Visible = true;
					}
				}
			}
		}

		/// <summary>
		/// Performs a case-insensitive substring search over the record's displayed fields and
		/// returns true at the first field that contains the text. For example, "12" matches
		/// Address 1200.
		/// </summary>
		private static bool IsMatching(IFieldbusMappingAdapter record, string filterText)
		{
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
			// Min
			var toString = record.MinEngValue.HasValue
				? record.MinEngValue.ToString()
				: global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;

			if (toString.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}
			// Max
			var valueAsString = record.MaxEngValue.HasValue
				? record.MaxEngValue.ToString()
				: global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
			if (valueAsString.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			// Min
			var asString = record.MinFieldbusValue.HasValue
				? record.MinFieldbusValue.ToString()
				: global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;

			if (asString.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}
			// Max
			var stringValue = record.MaxFieldbusValue.HasValue
				? record.MaxFieldbusValue.ToString()
				: global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
			if (stringValue.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			var decodeFactoirValue = record.DecodeFactor.HasValue
				? record.DecodeFactor.ToString()
				: global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;

			if (decodeFactoirValue.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			var decodeOffsetValue = record.DecodeOffset.HasValue
				? record.DecodeOffset.ToString()
				: global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;

			if (decodeOffsetValue.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if (record.Address.ToString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Handler to remove a row from a gridview.
		/// </summary>
		/// <param name="sender">The object that has sent the Event</param>
		/// <param name="e">Event arguments</param>
		private void OnSimpleButtonRemoveClick(object sender, EventArgs e)
		{
			RemoveSelectedRows();
		}

		/// <summary>
		/// Removes the selected rows from the list.
		/// </summary>
		private void RemoveSelectedRows()
		{
			// If no memory-map view has been focused, the focused slot is removed instead of
			// mappings.
			if (_lastFocusedGridViewMemoryMap != null)
			{
				if (_lastFocusedGridViewMemoryMap.RowCount > 0)
				{
					var rows = _lastFocusedGridViewMemoryMap.GetSelectedRows();
					var adapters = new IProfinetMappingAdapter[rows.Length];
					// Adapters are collected before removal, since removing mappings changes which
					// row each handle points to.
					for (var i = 0; i < rows.Length; i++)
					{
						adapters[i] = (IProfinetMappingAdapter)_lastFocusedGridViewMemoryMap.GetRow(rows[i]);
					}

					foreach (var a in adapters)
					{
						// Mappings in system-defined slots are kept.
						if (a.Slot.IsSystemDefined)
						{
							continue;
						}

						a.Slot.RemoveDataMapping(a);
					}
					_lastFocusedGridViewMemoryMap.RefreshData();
				}
			}
			else
			{
				RemoveProfinetSlotAdapter();
			}
			// The change flag is set even when nothing was removed.
			Helper.HasChanges = true;
		}

		private void RemoveProfinetSlotAdapter()
		{
			var focusedRow = m_gridViewSlot?.GetFocusedRow();
			// Nothing is removed if no slot row is focused or the slot is system-defined.
			if (!(focusedRow is IProfinetSlotAdapter focusedAdapter) || focusedAdapter.IsSystemDefined)
			{
				return;
			}

			_adapter.RemoveSlot(focusedAdapter);

			RefreshData();
		}

		/// <summary>
		/// Handler to clear a gridview.
		/// </summary>
		/// <param name="sender">The object that has sent the Event</param>
		/// <param name="e">Event arguments</param>
		private void OnSimpleButtonClearClick(object sender, EventArgs e)
		{
			// The body runs through Helper.Execute, which is given _logger. It acts only after the
			// user confirms with Yes.
			Helper.Execute(this, delegate
			{
				if (XtraMessageBox.Show(this, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ClearModbusObjects_WarningMessage, m_simpleButtonClear.Text, MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					// The focused mapping's slot has its mappings cleared first, and then all
					// slots are cleared from the adapter.
					var slot = (_lastFocusedGridViewMemoryMap?.GetFocusedRow() as IProfinetMappingAdapter)?.Slot;
					if (slot != null)
					{
						slot.ClearDataMappings();
					}

					_adapter.ClearSlots();
					RefreshData();

					Helper.HasChanges = true;
				}
			}, _logger);
		}

		#endregion
	}
}
