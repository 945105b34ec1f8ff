/*
 * A WinForms user control that shows and edits the list of GOOSE data mappings held by an
 * IGooseInterfaceAdapter in a DevExpress grid. SetAdapter binds the grid to the adapter's
 * DataMappings and has to be called before the add, remove, clear and reassign commands can work
 * on it. Grid events then handle each feature: custom drawing, search and non-default filtering,
 * column sorting, in-place editing of unit, qualifier, address and dead band, and drag-and-drop
 * reordering through SortId. Every edit sets the shared Helper.HasChanges flag. The buttons and
 * the in-place editors are enabled only for users in the Admin role.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Events;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GridControl = DevExpress.XtraGrid.GridControl;
using GridStringId = DevExpress.XtraGrid.Localization.GridStringId;
using System.Collections.Generic;
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{

    using Resources = ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties.Resources;

    public partial class GoosePublishedMeasurementsControl : UserControl
    {
        /// <summary>
        /// One logger is shared by all instances of the control. It receives exceptions caught in
        /// ExecuteInMainThread and in the Helper.Execute wrappers.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Null until SetAdapter runs. Most handlers dereference it without a null check.
        /// </summary>
        private IGooseInterfaceAdapter _adapter;
        /// <summary>
        /// Null means no configuration tree is available, and ApplyAccessRights then disables the
        /// add, remove, clear and reassign buttons.
        /// </summary>
        private ConfigurationTreeRootNode _rootNode;
        /// <summary>
        /// The view passed to AddDataDialog and written to each mapping's View. It is switched
        /// between Machinery and Hardware by the machinery check edit.
        /// </summary>
        private ConfigurationView _activeView = ConfigurationView.Machinery;
        /// <summary>
        /// Holds the hit info of a left press on a row, which a later mouse move can turn into a
        /// drag. It is cleared on every press and as soon as a drag starts.
        /// </summary>
        private GridHitInfo _downHitInfo;

        /// <summary>
        /// When this is non-empty and the grid shows no rows, the text is painted centred in the
        /// empty grid area instead of the default empty look.
        /// </summary>
        public string GridErrorMessage { get; set; }

        public GoosePublishedMeasurementsControl()
        {
            InitializeComponent();
            InitializeComponentEvents();
            BindParameters();

            // The tooltip label carries help text and a question icon scaled to 16x16. It is shown
            // while the reassign button is disabled.
            if (m_labelControlAdressTooltip != null)
            {
                m_labelControlAdressTooltip.ToolTip = Resources.ModbusReassignAddresses_ToolTip;
                m_labelControlAdressTooltip.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            }

            // Starts with the address column sorted ascending. That column uses custom sort mode,
            // so the order comes from OnGridViewCustomColumnSort.
            m_gridColumnAddress.SortOrder = ColumnSortOrder.Ascending;
        }

        public void ApplyAccessRights()
        {
            // Non-admins get every command button disabled, whatever adapter or tree is set.
            if (!IsAdmin())
            {
                SetReassignAddressesButtonState(false);
                m_simpleButtonAdd.Enabled = false;
                m_simpleButtonRemove.Enabled = false;
                m_simpleButtonClear.Enabled = false;
                return;
            }

            if (_rootNode != null)
            {
                m_simpleButtonAdd.Enabled = true;

                // Remove and Clear make sense only when there is at least one mapping. Add only
                // needs a tree to pick points from.
                if (_adapter.DataMappings.Count > 0)
                {
                    m_simpleButtonRemove.Enabled = true;
                    m_simpleButtonClear.Enabled = true;
                }
                else
                {
                    m_simpleButtonRemove.Enabled = false;
                    m_simpleButtonClear.Enabled = false;
                }

                SetReassignAddressesButtonState();
            }
            else
            {
                m_simpleButtonAdd.Enabled = false;
                SetReassignAddressesButtonState(false);
                m_simpleButtonRemove.Enabled = false;
                m_simpleButtonClear.Enabled = false;
            }
        }

        public void SetAdapter(IGooseInterfaceAdapter adapter, ConfigurationTreeRootNode rootNode)
        {
            // Both references are replaced together. A null adapter keeps the previous grid data
            // source, but _adapter itself becomes null.
            _adapter = adapter;
            _rootNode = rootNode;

            if (_adapter != null)
            {
                // The grid binds directly to the adapter's list. The filter and sort handlers
                // later index DataMappings with list source row indexes, and this binding is what
                // makes that valid.
                m_gridControl.DataSource = _adapter.DataMappings;
            }
            RefreshData();
            // Runs after the data source is set, so the Remove/Clear state reflects the new
            // mapping count.
            ApplyAccessRights();
        }

        public void RefreshData()
        {
            m_gridView.RefreshData();
        }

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

        private void ExecuteInMainThread(Action action)
        {
            try
            {
                // When marshalled, the action runs later on the UI thread and outside this try
                // block. Only a synchronous run, or a failure of BeginInvoke itself, is logged and
                // shown here.
                if (InvokeRequired)
                    BeginInvoke(action);
                else
                    action();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, null);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        #region user interface

        private void InitializeComponentEvents()
        {
        }

        #region add row

        private void OnSimpleButtonAddClick(object sender, EventArgs e)
        {
            // Multi-select dialog scoped to the current tree root and active view. Each point
            // picked in it becomes a new mapping.
            AddDataDialog dlg = new AddDataDialog(multipleSelection: true)
            {
                ConfigurationTreeRoot = _rootNode,
                ConfigurationView = _activeView,
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (ICommunicationInterfaceMappableItem item in dlg.GetSelectedPoints())
                {
                    // The Select query is deferred, so Any, Max and Except each read DataMappings
                    // again, on every pass through the loop.
                    var usedAddresses = _adapter.DataMappings.Select(dm => dm.Address);
                    int maxAddress = usedAddresses.Any() ? usedAddresses.Max() : 0;
                    // Picks the lowest address not in use. The range runs from 0 to max+1, and
                    // max+1 can never be in use. For example, used addresses {0,1,3} give max 3,
                    // range 0..4, free {2,4}, so 2. With no mappings, max is 0, the range is 0..1,
                    // and the result is 0.
                    int freeAddress = Enumerable.Range(0, maxAddress + 2).Except(usedAddresses).OrderBy(a => a).First();
                    IGooseInterfaceMappingAdapter gooseMappingAdapter = _adapter.CreateDataMapping(item);
                    gooseMappingAdapter.View = _activeView;
                    // Each new mapping inherits the current view before it gets its address.
                    gooseMappingAdapter.Address = freeAddress;
                }

                Common.Utils.Helper.HasChanges = true;
            }
            // Refreshes even when the dialog was cancelled.
            RefreshData();
        }

        private void OnGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
                return;

            GridViewInfo gridViewInfo = gridView.GetViewInfo() as GridViewInfo;
            if (gridViewInfo != null)
            {
                // Clearing the row's line list removes the horizontal separators drawn between
                // rows.
                GridRowInfo gridRowInfo = gridViewInfo.GetGridRowInfo(e.RowHandle);
                // remove horizontal lines between rows
                gridRowInfo.Lines.Clear();
            }

            IGooseInterfaceMappingAdapter row = m_gridView.GetRow(e.RowHandle) as IGooseInterfaceMappingAdapter;
            if (row == null)
                return;

            // Display text is chosen per column. Unit and qualifier fall back to the
            // not-applicable text when the row has no mappable item or no rectifier.
            if (e.Column == m_gridColumnUnit)
            {
                e.DisplayText = row.CommunicationInterfaceMappableItem != null ? row.UnitName : Resources.NotApplicable;
            }
            else if (e.Column == m_gridColumnQualifier)
            {
                e.DisplayText = row.Rectifier != null ? row.RectifierName : Resources.NotApplicable;
            }
            else if (e.Column == m_gridColumnMeasurement)
            {
                e.DisplayText = row.ConfigurationNodeName;
            }
            else if (e.Column == _gridColumnTimeStampEnable)
            {
                e.DisplayText = row.IsTimeStampEnable.ToString();
            }
            else if (e.Column == _gridColumnDeadBand)
            {
                var scalarRow = row as IGooseInterfaceScalarMappingAdapter;

                if (scalarRow != null)
                {
                    // A scalar row without a dead-band value shows not-applicable and has its
                    // default-dead-band flag cleared, then the view is refreshed. Non-scalar rows
                    // always show not-applicable.
                    if (scalarRow.DeadBandValue == null)
                    {
                        scalarRow.DefaultDeadBand = false;
                        e.DisplayText = Resources.NotApplicable;
                        RefreshData();
                    }
                    else
                    {
                        e.DisplayText = scalarRow.DeadBandValue.ToString();
                    }
                }
                else
                {
                    e.DisplayText = Resources.NotApplicable;
                }
            }
        }

        private void OnGridViewCustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            string gridErrorMessage = GridErrorMessage;
            // An empty message leaves painting to the grid, because Handled stays false.
            if (string.IsNullOrEmpty(gridErrorMessage))
            {
                e.Handled = false;
                return;
            }

            // The message is drawn at 1.5 times the grid font size on the view's empty BackColor2.
            // It is centred on both axes: with bounds 400 wide and text 100 wide, it starts 150
            // pixels in from the left.
            var font = new Font(m_gridControl.Font.FontFamily, m_gridControl.Font.Size * 1.5f, m_gridControl.Font.Style);
            e.Graphics.FillRectangle(new SolidBrush(m_gridView.Appearance.Empty.BackColor2), e.Bounds);
            var size = e.Graphics.MeasureString(gridErrorMessage, font);
            float y = e.Bounds.Y + (e.Bounds.Height - size.Height) / 2;
            e.Graphics.DrawString(gridErrorMessage, font, new SolidBrush(SystemColors.GrayText), e.Bounds.X + (e.Bounds.Width - size.Width) / 2, y);
            e.Handled = true;
        }

        private void OnGridViewMouseDown(object sender, MouseEventArgs e)
        {
            GridView view = (GridView)sender;

            _downHitInfo = null;
            GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
            // Only a left press on a valid data row can start a drag. Presses on headers or empty
            // space clear the pending drag.
            if (e.Button == MouseButtons.Left
                && hitInfo.InRow
                && hitInfo.RowHandle != GridControl.InvalidRowHandle)
            {
                _downHitInfo = hitInfo;
            }

            // With no modifier key, a press on an already selected row keeps the multi-selection
            // and only moves focus. The editor is opened at once when the selection allows editing
            // in that column.
            if (Control.ModifierKeys == Keys.None && m_gridView.GetSelectedRows().Contains(hitInfo.RowHandle))
            {
                // Prevents deselection of selected rows.
                m_gridView.FocusedRowHandle = hitInfo.RowHandle;
                m_gridView.FocusedColumn = hitInfo.Column;

                if (CanActivateEditor(GetSelectedDataMappings()))
                {
                    view.ShowEditorByMouse();
                    // Marking the DevExpress mouse args handled stops the grid's default press
                    // handling, which would otherwise change the selection.
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        private void OnGridViewMouseMove(object sender, MouseEventArgs e)
        {
            GridView view = (GridView)sender;
            if (e.Button == MouseButtons.Left && _downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // The drag threshold is the system drag rectangle centred on the press point. With
                // a 4x4 DragSize and a press at (100,50), the drag begins once the pointer leaves
                // the rectangle from (98,48) of size 4x4.
                Rectangle dragRect = new Rectangle(
                    new Point(_downHitInfo.HitPoint.X - dragSize.Width / 2,
                              _downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // The GridHitInfo of the press is the drag payload that DragOver and DragDrop
                    // look for.
                    view.GridControl.DoDragDrop(_downHitInfo, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
                    _downHitInfo = null;
                }
            }
        }

        private void OnGridControlDragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(GridHitInfo)))
            {
                GridHitInfo hitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
                if (hitInfo == null)
                    return;

                GridControl grid = (GridControl)sender;
                GridView view = (GridView)grid.MainView;
                GridHitInfo hit = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));

                // A move is allowed only onto a valid row other than the one where the drag
                // started. Anything else shows the no-drop cursor.
                if (hit.InRow &&
                    hit.RowHandle != hitInfo.RowHandle &&
                    hit.RowHandle != GridControl.InvalidRowHandle)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void OnGridViewShowingEditor(object sender, CancelEventArgs e)
        {
            var focusedRow = m_gridView.GetFocusedRow();
            var row = focusedRow as IGooseInterfaceMappingAdapter;

            if (row != null)
            {
                // Editing is decided for the whole selection, not just the focused row. Cancelling
                // here keeps the in-place editor closed.
                var selectedRows = GetSelectedDataMappings();
                if (!CanActivateEditor(selectedRows))
                {
                    e.Cancel = true;
                    return;
                }

                switch (m_gridView.FocusedColumn.FieldName)
                {
                    case GridColumnUnitFieldName:
                        // The unit list is rebuilt on every edit from the focused row's physical
                        // quantity, so it always matches that row.
                        m_repositoryItemImageComboBoxUnit.Items.Clear();

                        foreach (Unit unit in row.PhysicalQuantity.PreferredUnits)
                        {
                            // The row's own default unit is tagged as default. A unit that matches
                            // the adapter's default for the same physical quantity, looked up by
                            // SystemName, gets the physical-quantity default tag. First throws if
                            // the adapter has no entry for that quantity, but it is evaluated only
                            // for units that are not the row default.
                            if (unit == row.DefaultUnit)
                            {
                                m_repositoryItemImageComboBoxUnit.Items.Add(new ImageComboBoxItem(unit.Symbol + $" ({Resources.DefaultString})", unit));
                            }
                            else if (unit == _adapter.DefaultUnits.First(u => u.PhysicalQuantity.SystemName == row.PhysicalQuantity.SystemName).Unit)
                            {
                                m_repositoryItemImageComboBoxUnit.Items.Add(new ImageComboBoxItem($"{unit.Symbol} ({Resources.PhysicalQuantityString} {Resources.DefaultString})", unit));
                            }
                            else
                            {
                                m_repositoryItemImageComboBoxUnit.Items.Add(new ImageComboBoxItem(unit.Symbol, unit));
                            }
                        }

                        break;
                    case GridColumnQualifierFieldName:
                        var compatibleRectifiers = new List<Rectifier>();
                        if (row.Rectifier != null)
                            compatibleRectifiers.AddRange(row.Rectifier.CompatibleRectifiers);

                        // Keeps only the rectifiers compatible with every selected row, starting
                        // from the focused row's list. For example, focused {A,B,C} and another
                        // selected {B,C,D} leave {B,C}. ToArray snapshots the list so that items
                        // can be removed while iterating.
                        foreach (var selectedRow in selectedRows)
                        {
                            // Remove items in the copied list which are not compatible
                            foreach (var rectifier in compatibleRectifiers.ToArray().Where(rectifier => !selectedRow.Rectifier.CompatibleRectifiers.Contains(rectifier)))
                            {
                                compatibleRectifiers.Remove(rectifier);
                            }
                        }

                        m_repositoryItemImageComboBoxQualifier.Items.Clear();
                        if (row.Rectifier != null)
                        {
                            foreach (var rectifier in compatibleRectifiers)
                            {
                                m_repositoryItemImageComboBoxQualifier.Items.Add(rectifier == row.PreferredRectifier ?
                                    new ImageComboBoxItem(rectifier.Name + $" ({Resources.DefaultString})", rectifier) :
                                    new ImageComboBoxItem(rectifier.Name, rectifier));
                            }
                        }
                        // NullText shows the current rectifier name when the editor value does not
                        // match any item.
                        m_repositoryItemImageComboBoxQualifier.NullText = row.RectifierName;
                        break;
                    case GridColumnMeasurementFieldName:
                        m_repositoryItemButtonMeasurement.NullText = row.ConfigurationNodeName;
                        break;
                    case GridColumnDeadBandFieldName:
                        var scalarRow = row as IGooseInterfaceScalarMappingAdapter;
                        // The dead-band value is editable only for scalar rows that have a value
                        // and do not use the default.
                        if (scalarRow != null && (scalarRow.DefaultDeadBand || scalarRow.DeadBandValue == null))
                        {
                            e.Cancel = true;
                        }
                        break;
                    case GridColumnDefaultDeadBandFieldName:
                        var scalarRow2 = row as IGooseInterfaceScalarMappingAdapter;
                        if (scalarRow2 != null && scalarRow2.DeadBandValue == null)
                        {
                            e.Cancel = true;
                        }
                        break;
                }
            }
        }

        private void OnGridControlDragDrop(object sender, DragEventArgs e)
        {
            GridControl grid = (GridControl)sender;
            GridView view = (GridView)grid.MainView;
            // Keyed by row handle, so iterating the values yields rows in their current on-screen
            // order.
            SortedList<int, IGooseInterfaceMappingAdapter> sortedList = new SortedList<int, IGooseInterfaceMappingAdapter>();

            // backup dynamic sort order
            for (int i = 0; i < _adapter.DataMappings.Count; i++)
            {
                // Maps a data-source index to its row handle. Indexes without a valid handle are
                // skipped and keep their SortId.
                int rowHandle = m_gridView.GetRowHandle(i);
                if (rowHandle == GridControl.InvalidRowHandle)
                    continue;
                IGooseInterfaceMappingAdapter adapter = (IGooseInterfaceMappingAdapter)m_gridView.GetRow(rowHandle);
                sortedList.Add(rowHandle, adapter);
            }

            int index = 0;
            foreach (IGooseInterfaceMappingAdapter adapter in sortedList.Values)
            {
                // Renumbers the visible rows 0,1,2,… in displayed order, so the current sort, for
                // example by address, becomes an explicit SortId order before rows are moved.
                adapter.SortId = index;
                index++;
            }

            // move rows
            GridHitInfo hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
            int[] sourceRows = view.GetSelectedRows();
            int targetRow = hitInfo.RowHandle;
            // Moves every selected row, not only the dragged one, to just after the row under the
            // drop point.
            MoveRow(sourceRows, targetRow);
            
            // switch to manual sort
            GridColumn column = m_gridView.Columns[SortIdName];
            column.SortOrder = ColumnSortOrder.Ascending;

            // Clearing SortInfo drops any other sort column, so after a drop the grid is ordered
            // by SortId alone.
            column.View.SortInfo.Clear();
            column.View.SortInfo.Add(new GridColumnSortInfo(m_gridView.Columns[SortIdName], ColumnSortOrder.Ascending));

            view.RefreshData();
        }

        private void MoveRow(int[] sourceRows, int targetRow)
        {
            // Nothing moves when the selection is empty, when the drop lands on the first selected
            // row, or when it lands on the row just before it, where the block already sits.
            if (sourceRows.Length == 0 ||
                sourceRows[0] == targetRow ||
                sourceRows[0] == targetRow + 1)
                return;

            GridView view = m_gridView;
            IGooseInterfaceMappingAdapter targetRecord = view.GetRow(targetRow) as IGooseInterfaceMappingAdapter;
            IGooseInterfaceMappingAdapter nextRecord = view.GetRow(targetRow + 1) as IGooseInterfaceMappingAdapter;

            // A drop that hits no row gives a null target and a lower bound of 0.
            double lowerBound = targetRecord != null ? (double)targetRecord.SortId : 0;
            double? upperBound = nextRecord?.SortId;

            // move records
            for (int i = 0; i < sourceRows.Length; i++)
            {
                var sourceRow = view.GetRow(sourceRows[i]) as IGooseInterfaceMappingAdapter;
                if (sourceRow != null)
                {
                    // With no row after the target, every moved row gets lowerBound+1, so they
                    // share one SortId.
                    if (!upperBound.HasValue)
                    {
                        sourceRow.SortId = lowerBound + 1;
                    }
                    else
                    {
                        // Spreads the moved rows evenly between the target and the next row. With
                        // bounds 3 and 4 and two rows, they get 3 + 1/3 ≈ 3.33 and 3 + 2/3 ≈ 3.67,
                        // which keeps their selection order.
                        sourceRow.SortId = lowerBound + (((double)upperBound - lowerBound) / (sourceRows.Length + 1)) * (i + 1);
                    }
                }
            }
        }

        private void OnCheckEditMachineryViewCheckedChange(object sender, EventArgs e)
        {
            // The machinery and hardware check edits share radio group 1, so machinery unchecked
            // means hardware.
            _activeView = m_checkEditMachineryView.Checked ? ConfigurationView.Machinery : ConfigurationView.Hardware;

            foreach (var row in _adapter.DataMappings)
            {
                row.View = _activeView;
            }
            
            Common.Utils.Helper.HasChanges = true;
            m_gridView.RefreshData();
        }

        private void OnCheckEditFilterNonDefaultsCheckedChanged(object sender, EventArgs e)
        {
            SetReassignAddressesButtonState();
            m_gridView.RefreshData();
            Common.Utils.Helper.HasChanges = true;
        }

        private void OnSearchControlSearchEditValueChanged(string obj)
        {
            SetReassignAddressesButtonState();
            // The refresh goes through ExecuteInMainThread, so it runs on the UI thread whichever
            // thread raises the search event.
            ExecuteInMainThread(() => { m_gridView.RefreshData(); });
        }

        private void SetReassignAddressesButtonState(bool tryEnable = true)
        {
            // Renumbering is blocked when there is no adapter, no mappings, an active non-default
            // filter or search text, or a non-admin user. Any one of these overrides the caller's
            // tryEnable.
            if (_adapter == null || _adapter.DataMappings.Count <= 0 ||
                m_checkEditFilterNonDefaults.Checked ||
                !string.IsNullOrEmpty(m_searchControl.Text) ||
                !IsAdmin())
            {
                tryEnable = false;
            }

            ExecuteInMainThread(() =>
            {
                m_simpleButtonReassignAddresses.Enabled = tryEnable;
                // The help label is shown exactly while the button is disabled.
                m_labelControlAdressTooltip.Visible = !tryEnable;
            });
        }

        private void OnGridViewCustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // The data source is the adapter's list set in SetAdapter. Casting a null data source
            // gives null, and the grid then keeps its own filtering.
            BindingList<IGooseInterfaceMappingAdapter> bindingList = (BindingList<IGooseInterfaceMappingAdapter>)m_gridControl.DataSource;
            if (bindingList != null)
            {
                string filterText = m_searchControl.Text;
                bool filterDefault = m_checkEditFilterNonDefaults.Checked;
                IGooseInterfaceMappingAdapter record = bindingList[e.ListSourceRow];

                e.Visible = false;

                // A row is visible when the search text is empty or matches it, and when the
                // non-default filter is off or the row does not use its default value. Every row
                // starts hidden.
                if (string.IsNullOrEmpty(filterText) || (!string.IsNullOrEmpty(filterText) && IsMatching(record, filterText)))
                {
                    if (!filterDefault ||
                        (filterDefault && !record.UseDefaultValue))
                    {
                            e.Visible = true;
                    }
                }

                // Handled tells the grid to use the Visible value set here instead of its own
                // filter.
                e.Handled = true;
            }
        }

        private bool IsMatching(IGooseInterfaceMappingAdapter record, string filterText)
        {
            // Case-insensitive substring search over measurement, unit and qualifier names and the
            // decimal address. For example, "12" matches address 120.
            if (record.ConfigurationNodeName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            if (record.UnitName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            if (record.RectifierName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            if (record.Address.ToString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            return false;
        }

        #endregion
        #region delete mapped data

        private void OnSimpleButtonRemoveClick(object sender, EventArgs e)
        {
            RemoveSelectedRows();
        }

        private void RemoveSelectedRows()
        {
            if (m_gridView.RowCount > 0)
            {
                // Row objects are collected before anything is removed, because removals from the
                // bound list shift the row handles of the rows after them.
                var rowHandles = m_gridView.GetSelectedRows();
                var rows = new IGooseInterfaceMappingAdapter[rowHandles.Length];
                for (int i = 0; i < rowHandles.Length; i++)
                {
                    rows[i] = (IGooseInterfaceMappingAdapter)m_gridView.GetRow(rowHandles[i]);
                }

                foreach (var gooseMappingAdapter in rows)
                {
                    _adapter.RemoveDataMapping(gooseMappingAdapter);
                }

                // Refresh and the change flag happen only when at least one row was selected.
                if (rows.Any())
                {
                    RefreshData();
                    Common.Utils.Helper.HasChanges = true;
                }
            }
        }

        private void OnSimpleButtonClearClick(object sender, EventArgs e)
        {
            Common.Utils.Helper.Execute(this, () =>
            {
                // The mappings are cleared only after the user confirms with Yes.
                var result = XtraMessageBox.Show(this, Resources.ClearModbusObjects_WarningMessage,
                    m_simpleButtonClear.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    _adapter.ClearDataMappings();
                    RefreshData();
                    Common.Utils.Helper.HasChanges = true;
                }
            }, _logger);
        }

        private void OnSimpleButtonReassignAddressesClick(object sender, EventArgs e)
        {
            Common.Utils.Helper.Execute(this, () =>
            {
                var result = XtraMessageBox.Show(this, Resources.InitializeGooseAddresses_WarningMessage,
                    m_simpleButtonReassignAddresses.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    // Numbers the mappings 0,1,2,… in DataMappings list order, not in grid order.
                    // Three mappings get addresses 0, 1 and 2.
                    int address = 0;
                    foreach (var row in _adapter.DataMappings)
                    {
                        row.Address = address++;
                    }

                    Common.Utils.Helper.HasChanges = true;
                    m_gridView.RefreshData();
                }
            }, _logger);
        }

        #endregion
        #region tag and adress editing

        private void OnGridViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            var gridView = sender as GridView;
            if (gridView != null && e.MenuType == GridMenuType.Column)
            {
                // Walks the menu backwards, so removing an item does not shift the items still to
                // be visited.
                for (int index = e.Menu.Items.Count - 1; index >= 0; index--)
                {
                    var dxMenuItem = e.Menu.Items[index];
                    var column = e.HitInfo.Column;

                    if (dxMenuItem.Tag.Equals(GridStringId.MenuColumnColumnCustomization))
                    {
                        e.Menu.Items.Remove(dxMenuItem);
                    }
                    else if (dxMenuItem.Tag.Equals(GridStringId.MenuColumnBestFit))
                    {
                        // Best fit is removed from the address column's menu, and from any column
                        // menu while the measurement column is focused.
                        if (column == m_gridColumnAddress || gridView.FocusedColumn == m_gridColumnMeasurement)
                        {
                            e.Menu.Items.Remove(dxMenuItem);
                        }
                    }
                }
            }
        }

        private void OnRepositoryItemButtonMeasurementButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The editor button does the same as a double-click on the measurement cell.
            OnRepositoryItemButtonMeasurementDoubleClick(sender, e);
        }

        private void OnRepositoryItemButtonMeasurementDoubleClick(object sender, EventArgs e)
        {
            var gooseMapping = (IGooseInterfaceMappingAdapter)m_gridView.GetFocusedRow();
            // Single-select dialog limited by TypeFilter to the type of the current mappable item,
            // with the current mapping preselected.
            AddDataDialog dlg = new AddDataDialog(multipleSelection: false)
            {
                ConfigurationTreeRoot = _rootNode,
                ConfigurationView = _activeView,
                TypeFilter = gooseMapping.CommunicationInterfaceMappableItem
            };
            dlg.SetSelectedPoint(m_gridView.GetFocusedRow() as IGooseInterfaceMappingAdapter);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ICommunicationInterfaceMappableItem item = dlg.GetSelectedPoint();
                // A null selection leaves the mapping unchanged.
                if (item != null)
                {
                    gooseMapping.CommunicationInterfaceMappableItem = item;
                    Common.Utils.Helper.HasChanges = true;
                }
            }

            RefreshData();
        }

        private void OnGridViewCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // The list source indexes address DataMappings directly, which holds because the grid
            // is bound to that list.
            IGooseInterfaceMappingAdapter adapter1 = _adapter.DataMappings[e.ListSourceRowIndex1];
            IGooseInterfaceMappingAdapter adapter2 = _adapter.DataMappings[e.ListSourceRowIndex2];

            if (e.Column == m_gridColumnUnit)
            {
                e.Result = string.Compare(adapter1.UnitName, adapter2.UnitName, StringComparison.CurrentCultureIgnoreCase);
                e.Handled = true;
            }
            else if (e.Column == m_gridColumnQualifier)
            {
                e.Result = string.Compare(adapter1.RectifierName, adapter2.RectifierName, StringComparison.CurrentCultureIgnoreCase);
                e.Handled = true;
            }
            else if(e.Column == m_gridColumnAddress)
            {
                // Address order uses the plain difference: a negative result sorts the first row
                // before the second.
                e.Result = adapter1.Address - adapter2.Address;
                e.Handled = true;
            }
        }

        private void OnRepositoryItemImageComboBoxUnitSelectedValueChanged(object sender, EventArgs e)
        {
            var senderComboBoxEdit = sender as ImageComboBoxEdit;
            if (senderComboBoxEdit != null)
            {
                // The chosen unit goes to every selected row. HasChanges is set only when at least
                // one row actually changes.
                Unit unit = ((ImageComboBoxItem)senderComboBoxEdit.SelectedItem).Value as Unit;

                foreach (int rowHandle in m_gridView.GetSelectedRows())
                {
                    IGooseInterfaceMappingAdapter row = m_gridView.GetRow(rowHandle) as IGooseInterfaceMappingAdapter;
                    if (row != null &&
                        row.Unit != unit)
                    {
                        row.Unit = unit;
                        Common.Utils.Helper.HasChanges = true;
                    }
                }

                // Re-runs CustomRowFilter, because the new value may change whether a row passes
                // the non-default filter.
                m_gridView.ApplyColumnsFilter();
                m_gridView.RefreshData();
            }
        }

        private void OnRepositoryItemImageComboBoxQualifierSelectedValueChanged(object sender, EventArgs e)
        {
            var senderComboBoxEdit = sender as ImageComboBoxEdit;
            if (senderComboBoxEdit != null)
            {
                // Same pattern as the unit handler: the chosen rectifier is applied to all
                // selected rows that differ from it.
                Rectifier rectifier = ((ImageComboBoxItem)senderComboBoxEdit.SelectedItem).Value as Rectifier;

                foreach (int rowHandle in m_gridView.GetSelectedRows())
                {
                    IGooseInterfaceMappingAdapter row = m_gridView.GetRow(rowHandle) as IGooseInterfaceMappingAdapter;
                    if (row != null &&
                        row.Rectifier != rectifier)
                    {
                        row.Rectifier = rectifier;
                        Common.Utils.Helper.HasChanges = true;
                    }
                }

                m_gridView.ApplyColumnsFilter();
                m_gridView.RefreshData();
            }
        }

        private List<IGooseInterfaceMappingAdapter> GetSelectedDataMappings()
        {
            List<IGooseInterfaceMappingAdapter> rowList = new List<IGooseInterfaceMappingAdapter>();
            // Returns an empty list when the focused row is not a mapping. Otherwise it returns
            // the selected mappings, or the focused one alone when nothing is selected.
            var focusedRow = m_gridView.GetFocusedRow() as IGooseInterfaceMappingAdapter;
            if (focusedRow == null)
                return rowList;

            var selectedRows = m_gridView.GetSelectedRows();

            if (selectedRows.Any())
            {
                foreach (int rH in selectedRows)
                {
                    var row = m_gridView.GetRow(rH) as IGooseInterfaceMappingAdapter;
                    if (row != null)
                    {
                        rowList.Add(row);
                    }
                }
            }
            else
            {
                rowList.Add(focusedRow);
            }

            return rowList;
        }

        private void OnGridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var senderView = sender as GridView;
            if (senderView != null)
            {
                // A null value is rejected for any column before column-specific checks.
                if (e.Value == null)
                {
                    e.ErrorText = Resources.Fieldbus_InvalidInput;
                    e.Valid = false;
                    return;
                }

                if (senderView.FocusedColumn == m_gridColumnAddress)
                {
                    // int.Parse throws on text that is not an integer.
                    var newAddress = int.Parse(e.Value.ToString());

                    foreach (IGooseInterfaceMappingAdapter row in senderView.GetSelectedRows().Select(rH => m_gridView.GetRow(rH)).OfType<IGooseInterfaceMappingAdapter>())
                    {
                        // The allowed range starts at the address modifier and spans 0xFFFF above
                        // it. With a modifier of 0 that is 0..65535. Comparing int with uint
                        // promotes both to long, so negative input fails the lower bound.
                        uint minValue = _adapter.FieldbusAddressBaseType.ToAddressModifier();
                        uint maxValue = 0xFFFFU + _adapter.FieldbusAddressBaseType.ToAddressModifier();

                        if (newAddress >= minValue && newAddress <= maxValue)
                        {
                            row.Address = newAddress;
                            Common.Utils.Helper.HasChanges = true;

                            m_gridView.ApplyColumnsFilter();
                            m_gridView.RefreshData();
                        }
                        else
                        {
                            e.ErrorText = (string.Format(Resources.Fieldbus_AddressOutOfRange, minValue, maxValue));
                            e.Valid = false;
                        }
                    }
                }
                else if(senderView.FocusedColumn == _gridColumnDeadBand)
                {
                    float newDeadBandValue;
                    if (!float.TryParse(e.Value.ToString(), out newDeadBandValue))
                    {
                        e.ErrorText = Resources.Fieldbus_InvalidInput;
                        e.Valid = false;
                        return;
                    }

                    // OfType skips non-scalar rows. Scalar rows without a value, or using the
                    // default, are left unchanged.
                    foreach (var row in senderView.GetSelectedRows().Select(rH => m_gridView.GetRow(rH)).OfType<IGooseInterfaceScalarMappingAdapter>())
                    {
                        if (row.DeadBandValue == null || row.DefaultDeadBand)
                            continue;
                        row.DeadBandValue.Value = newDeadBandValue;
                        Common.Utils.Helper.HasChanges = true;

                        m_gridView.ApplyColumnsFilter();
                        m_gridView.RefreshData();
                    }
                }
            }
        }
            
        private void OnGridViewKeyDown(object sender, KeyEventArgs e)
        {
            var senderView = sender as GridView;
            // Keyboard edits require the Admin role. Delete removes the selection, and Enter opens
            // the editor and, for combo editors, drops down the list.
            if (senderView != null && IsAdmin())
            {
                if (e.KeyCode == Keys.Delete)
                {
                    RemoveSelectedRows();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    senderView.ShowEditor();

                    var activeEditor = senderView.ActiveEditor as ComboBoxEdit;
                    if (activeEditor != null)
                    {
                        activeEditor.ShowPopup();
                        e.Handled = true;
                    }
                }
            }
        }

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
            // The Admin role name is built from the configuration source prefix, and membership of
            // the current principal is checked.
            return LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaAccessRightsDefinitions.LantariaRole.Admin.ToString()));
        }

        private bool CanActivateEditor(IReadOnlyCollection<IGooseInterfaceMappingAdapter> selectedRows)
        {
            if (!IsAdmin())
                return false;

            // Check if all selectedRows have a PublishedMeasurement assigned.
            if (m_gridView.FocusedColumn.FieldName != GridColumnAddressFieldName)
            {
                foreach (var selectedRow in selectedRows)
                {
                    if (selectedRow.CommunicationInterfaceMappableItem == null)
                        return false;
                }
            }

            var row = m_gridView.GetFocusedRow() as IGooseInterfaceMappingAdapter;
            if (row != null)
            {
                switch (m_gridView.FocusedColumn.FieldName)
                {
                    case GridColumnUnitFieldName:
                        foreach (var selectedRow in selectedRows)
                        {
                            // Check if all selected rows have the same PhysicalQuantity and unit can be changed
                            if (row.PhysicalQuantity != selectedRow.PhysicalQuantity || !selectedRow.UnitEditable)
                                return false;
                        }

                        break;
                    case GridColumnQualifierFieldName:
                        var compatibleRectifiers = new List<Rectifier>();
                        if (row.Rectifier != null)
                            compatibleRectifiers.AddRange(row.Rectifier.CompatibleRectifiers);

                        foreach (var selectedRow in selectedRows)
                        {
                            // Check if one of the selected rows is not qualifier editable
                            if (!selectedRow.RectifierEditable)
                                return false;

                            // Remove items in the copied list which are not compatible
                            foreach (var rectifier in compatibleRectifiers.ToArray().Where(rectifier => !selectedRow.Rectifier.CompatibleRectifiers.Contains(rectifier)))
                            {
                                compatibleRectifiers.Remove(rectifier);
                            }
                        }

                        // The qualifier editor opens only if at least one rectifier is compatible
                        // with every selected row, which is the same intersection that
                        // ShowingEditor shows.
                        if (!compatibleRectifiers.Any())
                            return false;

                        break;
                    case GridColumnAddressFieldName:
                        // The address can be edited for one row at a time only, since addresses
                        // are set individually.
                        if (selectedRows.Count > 1)
                            return false;
                        break;
                }

            }
            else
            {
                return false;
            }

            return true;
        }

        private void OnRepositoryItemCheckEditDefaultDeadBandCheckedChanged(object sender, EventArgs e)
        {
            var row = m_gridView.GetFocusedRow() as IGooseInterfaceScalarMappingAdapter;
            if (row != null)
            {
                // The new checked state is read from the active in-place editor and written to the
                // focused scalar row at once.
                row.DefaultDeadBand = ((CheckEdit)m_gridView.ActiveEditor).Checked;
                RefreshData();
            }
        }

        private void OnRepositoryItemCheckEditTimeStampsEnableCheckedChanged(object sender, EventArgs e)
        {
            // Only scalar mappings take this value. The check change is ignored for other row
            // types.
            var row = m_gridView.GetFocusedRow() as IGooseInterfaceScalarMappingAdapter;
            if (row != null)
            {
                row.IsTimeStampEnable = ((CheckEdit)m_gridView.ActiveEditor).Checked;
                RefreshData();
            }
        }

        #endregion

        #region Component Designer generated code

        #region private fields
        private DevExpress.XtraBars.BarDockControl m_barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemExpand;
        private DevExpress.XtraBars.BarDockControl m_barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl m_barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl m_barDockControlTop;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemCollapse;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemShowSystemData;
        private DevExpress.XtraBars.PopupMenu m_popupMenuMeasurements;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraEditors.GroupControl m_groupControlPublished;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPublished;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPublishedControls;
        private DevExpress.XtraEditors.CheckEdit m_checkEditFilterNonDefaults;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMachineryView;
        private DevExpress.XtraEditors.CheckEdit m_checkEditHardwareView;
        private ch.AlraBex.Lantaria.Controls.SearchControl m_searchControl;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPublishedCommand;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonRemove;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonAdd;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonReassignAddresses;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        /// <summary>
        /// Sorted through OnGridViewCustomColumnSort, and set to ascending in the constructor.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnAddress;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnMeasurement;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit m_repositoryItemButtonMeasurement;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnUnit;
        /// <summary>
        /// Items are refilled in OnGridViewShowingEditor for each edit, from the focused row's
        /// preferred units.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBoxUnit;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnQualifier;
        /// <summary>
        /// Holds the rectifiers compatible with all selected rows, rebuilt in
        /// OnGridViewShowingEditor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBoxQualifier;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBoxDataType;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEditAddress;
        private DevExpress.Utils.ToolTipController m_toolTipController;
        private System.Windows.Forms.ImageList m_images;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Visible only while the reassign button is disabled, as set by
        /// SetReassignAddressesButtonState.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl m_labelControlAdressTooltip;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEditMinEngValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEditMaxEngValue;
        private DevExpress.XtraEditors.LabelControl m_labelControlWarningFilterNonDefaults;
        private BehaviorManager behaviorManager1;
        /// <summary>
        /// Edits the scalar dead-band value. Rows without a value, or that use the default, cannot
        /// be edited.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn _gridColumnDeadBand;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _repositoryItemTextEditDeadBand;
        /// <summary>
        /// Bound to UseDefaultDeadbandValue. Its check edit writes DefaultDeadBand straight to the
        /// focused scalar row.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn _gridColumnDefaultDeadBand;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit _repositoryItemCheckEditDefaultDeadBand;
        /// <summary>
        /// Bound to IsTimeStampEnable. The cell text is the boolean's string form.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn _gridColumnTimeStampEnable;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit _repositoryItemCheckEditTimeStampEnable;

        /// <summary>
        /// The required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed;
        /// otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoosePublishedMeasurementsControl));
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_images = new System.Windows.Forms.ImageList(this.components);
            this.m_barButtonItemExpand = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemCollapse = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemShowSystemData = new DevExpress.XtraBars.BarButtonItem();
            this.m_popupMenuMeasurements = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_groupControlPublished = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelPublished = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelPublishedControls = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditMachineryView = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditHardwareView = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlWarningFilterNonDefaults = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditFilterNonDefaults = new DevExpress.XtraEditors.CheckEdit();
            this.m_searchControl = new ch.AlraBex.Lantaria.Controls.SearchControl();
            this.m_tableLayoutPanelPublishedCommand = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlAdressTooltip = new DevExpress.XtraEditors.LabelControl();
            this.m_simpleButtonReassignAddresses = new DevExpress.XtraEditors.SimpleButton();
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridColumnAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemTextEditAddress = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_gridColumnMeasurement = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemButtonMeasurement = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.m_gridColumnUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemImageComboBoxUnit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_gridColumnQualifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemImageComboBoxQualifier = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this._gridColumnDeadBand = new DevExpress.XtraGrid.Columns.GridColumn();
            this._repositoryItemTextEditDeadBand = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._gridColumnDefaultDeadBand = new DevExpress.XtraGrid.Columns.GridColumn();
            this._gridColumnTimeStampEnable = new DevExpress.XtraGrid.Columns.GridColumn();
            this._repositoryItemCheckEditTimeStampEnable = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._repositoryItemCheckEditDefaultDeadBand = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_repositoryItemImageComboBoxDataType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_repositoryItemTextEditMaxEngValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_repositoryItemTextEditMinEngValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlPublished)).BeginInit();
            this.m_groupControlPublished.SuspendLayout();
            this.m_tableLayoutPanelPublished.SuspendLayout();
            this.m_tableLayoutPanelPublishedControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMachineryView.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditHardwareView.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFilterNonDefaults.Properties)).BeginInit();
            this.m_tableLayoutPanelPublishedCommand.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemButtonMeasurement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxQualifier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemTextEditDeadBand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemCheckEditDefaultDeadBand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemCheckEditTimeStampEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxEngValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinEngValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(this.m_barDockControlTop);
            this.m_barManager.DockControls.Add(this.m_barDockControlBottom);
            this.m_barManager.DockControls.Add(this.m_barDockControlLeft);
            this.m_barManager.DockControls.Add(this.m_barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Images = this.m_images;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemExpand,
            this.m_barButtonItemCollapse,
            this.m_barButtonItemShowSystemData});
            this.m_barManager.MaxItemId = 7;
            // 
            // m_barDockControlTop
            // 
            this.m_barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.m_barDockControlTop, "m_barDockControlTop");
            this.m_barDockControlTop.Manager = this.m_barManager;
            // 
            // m_barDockControlBottom
            // 
            this.m_barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.m_barDockControlBottom, "m_barDockControlBottom");
            this.m_barDockControlBottom.Manager = this.m_barManager;
            // 
            // m_barDockControlLeft
            // 
            this.m_barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.m_barDockControlLeft, "m_barDockControlLeft");
            this.m_barDockControlLeft.Manager = this.m_barManager;
            // 
            // m_barDockControlRight
            // 
            this.m_barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.m_barDockControlRight, "m_barDockControlRight");
            this.m_barDockControlRight.Manager = this.m_barManager;
            // 
            // m_images
            // 
            this.m_images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_images.ImageStream")));
            this.m_images.TransparentColor = System.Drawing.Color.Transparent;
            this.m_images.Images.SetKeyName(0, "expand_x16.gif");
            this.m_images.Images.SetKeyName(1, "collapse_x16.gif");
            this.m_images.Images.SetKeyName(2, "warning.png");
            // 
            // m_barButtonItemExpand
            // 
            resources.ApplyResources(this.m_barButtonItemExpand, "m_barButtonItemExpand");
            this.m_barButtonItemExpand.Id = 0;
            this.m_barButtonItemExpand.ImageOptions.ImageIndex = ((int)(resources.GetObject("m_barButtonItemExpand.ImageOptions.ImageIndex")));
            this.m_barButtonItemExpand.Name = "m_barButtonItemExpand";
            // 
            // m_barButtonItemCollapse
            // 
            resources.ApplyResources(this.m_barButtonItemCollapse, "m_barButtonItemCollapse");
            this.m_barButtonItemCollapse.Id = 2;
            this.m_barButtonItemCollapse.ImageOptions.ImageIndex = ((int)(resources.GetObject("m_barButtonItemCollapse.ImageOptions.ImageIndex")));
            this.m_barButtonItemCollapse.Name = "m_barButtonItemCollapse";
            // 
            // m_barButtonItemShowSystemData
            // 
            resources.ApplyResources(this.m_barButtonItemShowSystemData, "m_barButtonItemShowSystemData");
            this.m_barButtonItemShowSystemData.Id = 3;
            this.m_barButtonItemShowSystemData.Name = "m_barButtonItemShowSystemData";
            // 
            // m_popupMenuMeasurements
            // 
            this.m_popupMenuMeasurements.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExpand),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCollapse),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemShowSystemData)});
            this.m_popupMenuMeasurements.Manager = this.m_barManager;
            this.m_popupMenuMeasurements.Name = "m_popupMenuMeasurements";
            // 
            // m_groupControlPublished
            // 
            resources.ApplyResources(this.m_groupControlPublished, "m_groupControlPublished");
            this.m_groupControlPublished.Controls.Add(this.m_tableLayoutPanelPublished);
            this.m_groupControlPublished.Name = "m_groupControlPublished";
            // 
            // m_tableLayoutPanelPublished
            // 
            resources.ApplyResources(this.m_tableLayoutPanelPublished, "m_tableLayoutPanelPublished");
            this.m_tableLayoutPanelPublished.Controls.Add(this.m_tableLayoutPanelPublishedControls, 0, 0);
            this.m_tableLayoutPanelPublished.Controls.Add(this.m_tableLayoutPanelPublishedCommand, 0, 2);
            this.m_tableLayoutPanelPublished.Controls.Add(this.m_gridControl, 0, 1);
            this.m_tableLayoutPanelPublished.Name = "m_tableLayoutPanelPublished";
            // 
            // m_tableLayoutPanelPublishedControls
            // 
            resources.ApplyResources(this.m_tableLayoutPanelPublishedControls, "m_tableLayoutPanelPublishedControls");
            this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_checkEditMachineryView, 0, 0);
            this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_checkEditHardwareView, 1, 0);
            this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_labelControlWarningFilterNonDefaults, 3, 0);
            this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_checkEditFilterNonDefaults, 4, 0);
            this.m_tableLayoutPanelPublishedControls.Controls.Add(this.m_searchControl, 5, 0);
            this.m_tableLayoutPanelPublishedControls.Name = "m_tableLayoutPanelPublishedControls";
            // 
            // m_checkEditMachineryView
            // 
            resources.ApplyResources(this.m_checkEditMachineryView, "m_checkEditMachineryView");
            this.m_checkEditMachineryView.Name = "m_checkEditMachineryView";
            this.m_checkEditMachineryView.Properties.Caption = resources.GetString("m_checkEditMachineryView.Properties.Caption");
            this.m_checkEditMachineryView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.m_checkEditMachineryView.Properties.RadioGroupIndex = 1;
            this.m_checkEditMachineryView.CheckedChanged += new System.EventHandler(this.OnCheckEditMachineryViewCheckedChange);
            // 
            // m_checkEditHardwareView
            // 
            resources.ApplyResources(this.m_checkEditHardwareView, "m_checkEditHardwareView");
            this.m_checkEditHardwareView.Name = "m_checkEditHardwareView";
            this.m_checkEditHardwareView.Properties.Caption = resources.GetString("m_checkEditHardwareView.Properties.Caption");
            this.m_checkEditHardwareView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.m_checkEditHardwareView.Properties.RadioGroupIndex = 1;
            this.m_checkEditHardwareView.TabStop = false;
            // 
            // m_labelControlWarningFilterNonDefaults
            // 
            resources.ApplyResources(this.m_labelControlWarningFilterNonDefaults, "m_labelControlWarningFilterNonDefaults");
            this.m_labelControlWarningFilterNonDefaults.Appearance.ImageIndex = 2;
            this.m_labelControlWarningFilterNonDefaults.Appearance.ImageList = this.m_images;
            this.m_labelControlWarningFilterNonDefaults.Appearance.Options.UseImageIndex = true;
            this.m_labelControlWarningFilterNonDefaults.Appearance.Options.UseImageList = true;
            this.m_labelControlWarningFilterNonDefaults.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.m_labelControlWarningFilterNonDefaults.Name = "m_labelControlWarningFilterNonDefaults";
            // 
            // m_checkEditFilterNonDefaults
            // 
            resources.ApplyResources(this.m_checkEditFilterNonDefaults, "m_checkEditFilterNonDefaults");
            this.m_checkEditFilterNonDefaults.Name = "m_checkEditFilterNonDefaults";
            this.m_checkEditFilterNonDefaults.Properties.Caption = resources.GetString("m_checkEditFilterNonDefaults.Properties.Caption");
            this.m_checkEditFilterNonDefaults.CheckedChanged += new System.EventHandler(this.OnCheckEditFilterNonDefaultsCheckedChanged);
            // 
            // m_searchControl
            // 
            resources.ApplyResources(this.m_searchControl, "m_searchControl");
            this.m_searchControl.EmptyValueText = "Suchen";
            this.m_searchControl.Name = "m_searchControl";
            this.m_searchControl.SearchEditValueChanged += new System.Action<string>(this.OnSearchControlSearchEditValueChanged);
            // 
            // m_tableLayoutPanelPublishedCommand
            // 
            resources.ApplyResources(this.m_tableLayoutPanelPublishedCommand, "m_tableLayoutPanelPublishedCommand");
            this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_simpleButtonClear, 4, 0);
            this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_simpleButtonRemove, 3, 0);
            this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.m_simpleButtonAdd, 2, 0);
            this.m_tableLayoutPanelPublishedCommand.Controls.Add(this.tableLayoutPanel1, 1, 0);
            this.m_tableLayoutPanelPublishedCommand.Name = "m_tableLayoutPanelPublishedCommand";
            // 
            // m_simpleButtonClear
            // 
            resources.ApplyResources(this.m_simpleButtonClear, "m_simpleButtonClear");
            this.m_simpleButtonClear.Name = "m_simpleButtonClear";
            this.m_simpleButtonClear.Click += new System.EventHandler(this.OnSimpleButtonClearClick);
            // 
            // m_simpleButtonRemove
            // 
            resources.ApplyResources(this.m_simpleButtonRemove, "m_simpleButtonRemove");
            this.m_simpleButtonRemove.Name = "m_simpleButtonRemove";
            this.m_simpleButtonRemove.Click += new System.EventHandler(this.OnSimpleButtonRemoveClick);
            // 
            // m_simpleButtonAdd
            // 
            resources.ApplyResources(this.m_simpleButtonAdd, "m_simpleButtonAdd");
            this.m_simpleButtonAdd.Name = "m_simpleButtonAdd";
            this.m_simpleButtonAdd.Click += new System.EventHandler(this.OnSimpleButtonAddClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_labelControlAdressTooltip, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_simpleButtonReassignAddresses, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_labelControlAdressTooltip
            // 
            resources.ApplyResources(this.m_labelControlAdressTooltip, "m_labelControlAdressTooltip");
            this.m_labelControlAdressTooltip.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelControlAdressTooltip.Appearance.Options.UseImageAlign = true;
            this.m_labelControlAdressTooltip.Name = "m_labelControlAdressTooltip";
            // 
            // m_simpleButtonReassignAddresses
            // 
            resources.ApplyResources(this.m_simpleButtonReassignAddresses, "m_simpleButtonReassignAddresses");
            this.m_simpleButtonReassignAddresses.Name = "m_simpleButtonReassignAddresses";
            this.m_simpleButtonReassignAddresses.Click += new System.EventHandler(this.OnSimpleButtonReassignAddressesClick);
            // 
            // m_gridControl
            // 
            this.m_gridControl.AllowDrop = true;
            resources.ApplyResources(this.m_gridControl, "m_gridControl");
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.MenuManager = this.m_barManager;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemImageComboBoxDataType,
            this.m_repositoryItemImageComboBoxUnit,
            this.m_repositoryItemImageComboBoxQualifier,
            this.m_repositoryItemButtonMeasurement,
            this.m_repositoryItemTextEditAddress,
            this.m_repositoryItemTextEditMaxEngValue,
            this.m_repositoryItemTextEditMinEngValue,
            this._repositoryItemTextEditDeadBand,
            this._repositoryItemCheckEditDefaultDeadBand});
            this.m_gridControl.ToolTipController = this.m_toolTipController;
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            this.m_gridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnGridControlDragDrop);
            this.m_gridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.OnGridControlDragOver);
            // 
            // m_gridView
            // 
            this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridColumnAddress,
            this.m_gridColumnMeasurement,
            this.m_gridColumnUnit,
            this.m_gridColumnQualifier,
            this._gridColumnDeadBand,
            this._gridColumnDefaultDeadBand,
            this._gridColumnTimeStampEnable});
            this.m_gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.m_gridView.GridControl = this.m_gridControl;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridView.OptionsCustomization.AllowFilter = false;
            this.m_gridView.OptionsFilter.AllowFilterEditor = false;
            this.m_gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.m_gridView.OptionsSelection.MultiSelect = true;
            this.m_gridView.OptionsView.ColumnAutoWidth = false;
            this.m_gridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.OptionsView.ShowIndicator = false;
            this.m_gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnGridViewCustomDrawCell);
            this.m_gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnGridViewPopupMenuShowing);
            this.m_gridView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.OnGridViewCustomDrawEmptyForeground);
            this.m_gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridViewShowingEditor);
            this.m_gridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.OnGridViewCustomColumnSort);
            this.m_gridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.OnGridViewCustomRowFilter);
            this.m_gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridViewKeyDown);
            this.m_gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGridViewMouseDown);
            this.m_gridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGridViewMouseMove);
            this.m_gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnGridViewValidatingEditor);
            // 
            // m_gridColumnAddress
            // 
            resources.ApplyResources(this.m_gridColumnAddress, "m_gridColumnAddress");
            this.m_gridColumnAddress.ColumnEdit = this.m_repositoryItemTextEditAddress;
            this.m_gridColumnAddress.FieldName = "Address";
            this.m_gridColumnAddress.Name = "m_gridColumnAddress";
            this.m_gridColumnAddress.OptionsColumn.FixedWidth = true;
            this.m_gridColumnAddress.OptionsFilter.AllowAutoFilter = false;
            this.m_gridColumnAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // m_repositoryItemTextEditAddress
            // 
            resources.ApplyResources(this.m_repositoryItemTextEditAddress, "m_repositoryItemTextEditAddress");
            this.m_repositoryItemTextEditAddress.Mask.EditMask = resources.GetString("m_repositoryItemTextEditAddress.Mask.EditMask");
            this.m_repositoryItemTextEditAddress.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditAddress.Mask.MaskType")));
            this.m_repositoryItemTextEditAddress.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("m_repositoryItemTextEditAddress.Mask.UseMaskAsDisplayFormat")));
            this.m_repositoryItemTextEditAddress.Name = "m_repositoryItemTextEditAddress";
            // 
            // m_gridColumnMeasurement
            // 
            resources.ApplyResources(this.m_gridColumnMeasurement, "m_gridColumnMeasurement");
            this.m_gridColumnMeasurement.ColumnEdit = this.m_repositoryItemButtonMeasurement;
            this.m_gridColumnMeasurement.FieldName = "Measurement";
            this.m_gridColumnMeasurement.Name = "m_gridColumnMeasurement";
            this.m_gridColumnMeasurement.OptionsColumn.FixedWidth = true;
            this.m_gridColumnMeasurement.OptionsFilter.AllowAutoFilter = false;
            // 
            // m_repositoryItemButtonMeasurement
            // 
            resources.ApplyResources(this.m_repositoryItemButtonMeasurement, "m_repositoryItemButtonMeasurement");
            this.m_repositoryItemButtonMeasurement.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_repositoryItemButtonMeasurement.Name = "m_repositoryItemButtonMeasurement";
            this.m_repositoryItemButtonMeasurement.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.m_repositoryItemButtonMeasurement.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnRepositoryItemButtonMeasurementButtonClick);
            this.m_repositoryItemButtonMeasurement.DoubleClick += new System.EventHandler(this.OnRepositoryItemButtonMeasurementDoubleClick);
            this.m_repositoryItemButtonMeasurement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnRepositoryItemButtonMeasurementKeyDown);
            // 
            // m_gridColumnUnit
            // 
            resources.ApplyResources(this.m_gridColumnUnit, "m_gridColumnUnit");
            this.m_gridColumnUnit.ColumnEdit = this.m_repositoryItemImageComboBoxUnit;
            this.m_gridColumnUnit.FieldName = "Unit";
            this.m_gridColumnUnit.Name = "m_gridColumnUnit";
            this.m_gridColumnUnit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_gridColumnUnit.OptionsColumn.FixedWidth = true;
            this.m_gridColumnUnit.OptionsFilter.AllowAutoFilter = false;
            this.m_gridColumnUnit.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // m_repositoryItemImageComboBoxUnit
            // 
            resources.ApplyResources(this.m_repositoryItemImageComboBoxUnit, "m_repositoryItemImageComboBoxUnit");
            this.m_repositoryItemImageComboBoxUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxUnit.Buttons"))))});
            this.m_repositoryItemImageComboBoxUnit.Name = "m_repositoryItemImageComboBoxUnit";
            this.m_repositoryItemImageComboBoxUnit.SelectedValueChanged += new System.EventHandler(this.OnRepositoryItemImageComboBoxUnitSelectedValueChanged);
            // 
            // m_gridColumnQualifier
            // 
            resources.ApplyResources(this.m_gridColumnQualifier, "m_gridColumnQualifier");
            this.m_gridColumnQualifier.ColumnEdit = this.m_repositoryItemImageComboBoxQualifier;
            this.m_gridColumnQualifier.FieldName = "Qualifier";
            this.m_gridColumnQualifier.Name = "m_gridColumnQualifier";
            this.m_gridColumnQualifier.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_gridColumnQualifier.OptionsColumn.FixedWidth = true;
            this.m_gridColumnQualifier.OptionsFilter.AllowAutoFilter = false;
            this.m_gridColumnQualifier.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // m_repositoryItemImageComboBoxQualifier
            // 
            resources.ApplyResources(this.m_repositoryItemImageComboBoxQualifier, "m_repositoryItemImageComboBoxQualifier");
            this.m_repositoryItemImageComboBoxQualifier.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxQualifier.Buttons"))))});
            this.m_repositoryItemImageComboBoxQualifier.Name = "m_repositoryItemImageComboBoxQualifier";
            this.m_repositoryItemImageComboBoxQualifier.SelectedValueChanged += new System.EventHandler(this.OnRepositoryItemImageComboBoxQualifierSelectedValueChanged);
            // 
            // _gridColumnDeadBand
            // 
            resources.ApplyResources(this._gridColumnDeadBand, "_gridColumnDeadBand");
            this._gridColumnDeadBand.ColumnEdit = this._repositoryItemTextEditDeadBand;
            this._gridColumnDeadBand.FieldName = "DeadBand";
            this._gridColumnDeadBand.Name = "_gridColumnDeadBand";
            // 
            // _repositoryItemTextEditDeadBand
            // 
            resources.ApplyResources(this._repositoryItemTextEditDeadBand, "_repositoryItemTextEditDeadBand");
            this._repositoryItemTextEditDeadBand.Name = "_repositoryItemTextEditDeadBand";
            // 
            // _gridColumnDefaultDeadBand
            // 
            resources.ApplyResources(this._gridColumnDefaultDeadBand, "_gridColumnDefaultDeadBand");
            this._gridColumnDefaultDeadBand.ColumnEdit = this._repositoryItemCheckEditDefaultDeadBand;
            this._gridColumnDefaultDeadBand.FieldName = "UseDefaultDeadbandValue";
            this._gridColumnDefaultDeadBand.Name = "_gridColumnDefaultDeadBand";
            // 
            // _gridColumnTimeStampEnable
            // 
            resources.ApplyResources(this._gridColumnTimeStampEnable, "_gridColumnTimeStampEnable");
            this._gridColumnTimeStampEnable.ColumnEdit = this._repositoryItemCheckEditTimeStampEnable;
            this._gridColumnTimeStampEnable.FieldName = "IsTimeStampEnable";
            this._gridColumnTimeStampEnable.MinWidth = 33;
            this._gridColumnTimeStampEnable.Name = "_gridColumnTimeStampEnable";
            // 
            // _repositoryItemCheckEditTimeStampEnable
            // 
            resources.ApplyResources(this._repositoryItemCheckEditTimeStampEnable, "_repositoryItemCheckEditTimeStampEnable");
            this._repositoryItemCheckEditTimeStampEnable.Name = "_repositoryItemCheckEditTimeStampEnable";
            this._repositoryItemCheckEditTimeStampEnable.CheckedChanged += new System.EventHandler(this.OnRepositoryItemCheckEditTimeStampsEnableCheckedChanged);
            this._repositoryItemCheckEditTimeStampEnable.EndInit();
            // 
            // _repositoryItemCheckEditDefaultDeadBand
            // 
            resources.ApplyResources(this._repositoryItemCheckEditDefaultDeadBand, "_repositoryItemCheckEditDefaultDeadBand");
            this._repositoryItemCheckEditDefaultDeadBand.Name = "_repositoryItemCheckEditDefaultDeadBand";
            this._repositoryItemCheckEditDefaultDeadBand.CheckedChanged += new System.EventHandler(this.OnRepositoryItemCheckEditDefaultDeadBandCheckedChanged);
            // 
            // m_repositoryItemImageComboBoxDataType
            // 
            resources.ApplyResources(this.m_repositoryItemImageComboBoxDataType, "m_repositoryItemImageComboBoxDataType");
            this.m_repositoryItemImageComboBoxDataType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxDataType.Buttons"))))});
            this.m_repositoryItemImageComboBoxDataType.Name = "m_repositoryItemImageComboBoxDataType";
            // 
            // m_repositoryItemTextEditMaxEngValue
            // 
            resources.ApplyResources(this.m_repositoryItemTextEditMaxEngValue, "m_repositoryItemTextEditMaxEngValue");
            this.m_repositoryItemTextEditMaxEngValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMaxEngValue.Mask.EditMask");
            this.m_repositoryItemTextEditMaxEngValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMaxEngValue.Mask.MaskType")));
            this.m_repositoryItemTextEditMaxEngValue.Name = "m_repositoryItemTextEditMaxEngValue";
            // 
            // m_repositoryItemTextEditMinEngValue
            // 
            resources.ApplyResources(this.m_repositoryItemTextEditMinEngValue, "m_repositoryItemTextEditMinEngValue");
            this.m_repositoryItemTextEditMinEngValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMinEngValue.Mask.EditMask");
            this.m_repositoryItemTextEditMinEngValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMinEngValue.Mask.MaskType")));
            this.m_repositoryItemTextEditMinEngValue.Name = "m_repositoryItemTextEditMinEngValue";
            // 
            // m_toolTipController
            // 
            this.m_toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // GoosePublishedMeasurementsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_groupControlPublished);
            this.Controls.Add(this.m_barDockControlLeft);
            this.Controls.Add(this.m_barDockControlRight);
            this.Controls.Add(this.m_barDockControlBottom);
            this.Controls.Add(this.m_barDockControlTop);
            this.Name = "GoosePublishedMeasurementsControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlPublished)).EndInit();
            this.m_groupControlPublished.ResumeLayout(false);
            this.m_groupControlPublished.PerformLayout();
            this.m_tableLayoutPanelPublished.ResumeLayout(false);
            this.m_tableLayoutPanelPublished.PerformLayout();
            this.m_tableLayoutPanelPublishedControls.ResumeLayout(false);
            this.m_tableLayoutPanelPublishedControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMachineryView.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditHardwareView.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFilterNonDefaults.Properties)).EndInit();
            this.m_tableLayoutPanelPublishedCommand.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemButtonMeasurement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxQualifier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemTextEditDeadBand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemCheckEditDefaultDeadBand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBoxDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxEngValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinEngValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    #endregion
}
