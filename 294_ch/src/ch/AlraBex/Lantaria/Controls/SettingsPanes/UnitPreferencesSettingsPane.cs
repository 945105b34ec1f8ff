/*
 * Edits unit preference sets for physical quantities without touching the registered sets until
 * the settings are committed. LoadInitialValue clones every available set into a working list,
 * records the active set and fills the convention and unit-set combos; picking an entry in the
 * unit-set combo makes it the viewed set, decides from IsSystemDefined whether it may be edited,
 * and rebuilds the grid. Grid editors, the edit dialog and the convention combos all change
 * objects inside the working list. ProcessChanges then swaps the registered sets for that list,
 * reselects the active set by SystemName, and saves and applies the settings.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;

using System.Data;
using System.Linq;

using System.Text.RegularExpressions;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Options;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Utility;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;

using ComboBoxItem = ch.AlraBex.Lantaria.Utility.ComboBoxItem;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes
{
    public partial class UnitPreferencesSettingsPane : SettingsItemPaneBase
    {
        /// <summary>
        /// Working copies of the sets; all edits land here until ProcessChanges. Filled with clones
        /// in LoadInitialValue and replaced wholesale when the manage dialog returns OK.
        /// </summary>
        private List<PhysicalQuantityPreferencesSet> _preferencesSets;
        /// <summary>
        /// The set currently shown in the grid and convention combos, chosen through the unit-set
        /// combo; it can differ from the active set.
        /// </summary>
        private PhysicalQuantityPreferencesSet _preferredUnitSet;
        /// <summary>
        /// The set labelled "(active)" in the combo and written back as the selected set by
        /// ProcessChanges; always compared by SystemName, not by reference.
        /// </summary>
        private PhysicalQuantityPreferencesSet _activeUnitSet;
        /// <summary>
        /// Last search text; null or empty lets every node through the filter.
        /// </summary>
        private string _filterText;
        /// <summary>
        /// True only when the viewed set is not system-defined. It gates column editing, focus
        /// appearance, the convention combos and the edit button, and
        /// GetSelectedPhysicalQuantityPreferences returns null while it is false.
        /// </summary>
        private bool _canCustomize;
        /// <summary>
        /// Visibility of the IsPreferred column; false after construction and only read by
        /// PopulateGrid, so a change shows on the next grid rebuild.
        /// </summary>
        bool _enableColumnVisible;

        /// <summary>
        /// Fixed identifier of this pane, kept out of the property browser.
        /// </summary>
        [Browsable( false )]
        public override Guid Id => new Guid( "{DA096396-7A43-4F01-939A-10DE3AFC4CA9}" );

        /// <summary>
        /// Write-only; there is no getter, so callers can switch the IsPreferred column on but not
        /// read the setting back.
        /// </summary>
        public bool EnableColumnVisible
        {
            set => _enableColumnVisible = value;
        }

        public UnitPreferencesSettingsPane()
        {
            InitializeComponent();
            _enableColumnVisible = false;
        }

        /// <summary>
        /// Order matters: _preferredUnitSet must be set before the convention combos are filled,
        /// since they select from it, and the unit-set combo comes last because selecting its item
        /// raises SelectedIndexChanged, which runs UpdateUI and PopulateGrid.
        /// </summary>
        public override void LoadInitialValue()
        {
            _preferencesSets = new List<PhysicalQuantityPreferencesSet>();
            foreach(var units in PhysicalQuantityPreferencesSet.AvailableSets)
            {
                // Cloning keeps edits away from the registered sets, so cancelling the settings
                // dialog leaves them unchanged.
                _preferencesSets.Add( units.Clone() );
            }
            _activeUnitSet = LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.SelectedPreferencesSet;
            _preferredUnitSet = _activeUnitSet;
            PopulateAngleConventions();
            PopulatePlotLayoutConventions();
            PopulateComboBox();
        }

        /// <summary>
        /// Commits the working list: every registered set is removed, each working set is added,
        /// the active set is stored, then settings are saved, applied and the user-defined sets
        /// persisted.
        /// </summary>
        public override void ProcessChanges()
        {
            using(new WaitCursor( this ))
            {
                // Copied into a new list first so removing sets does not alter the sequence being
                // enumerated.
                var unitSets = new List<PhysicalQuantityPreferencesSet>( PhysicalQuantityPreferencesSet.AvailableSets );
                foreach(var unitSet in unitSets)
                {
                    UnitManager.RemovePreferencesSet( unitSet );
                }
                foreach(var unitSet in _preferencesSets)
                {
                    UnitManager.AddPreferencesSet( unitSet );
                }
                // The active set is found again by SystemName because the stored reference is not
                // the working copy; with zero or several matches the selected set in the settings
                // is left as it was.
                var activeSets = _preferencesSets.Where( p => p.SystemName == _activeUnitSet.SystemName );
                if(activeSets.Count() == 1)
                {
                    var selectedSet = activeSets.First();
                    LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.SelectedPreferencesSet = selectedSet;
                }
                LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.Save();
                LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.ApplySettings();
                SystemUnitsProvider.Instance.SaveUserDefinedPreferencesSets();
            }
        }

        /// <summary>
        /// Adds one item per working set, tagged with the set, and appends " (active)" to the
        /// active one. The initial selection is the set whose SystemName matches _preferredUnitSet,
        /// else the first item; with sets A, B, C and preferred B, B is selected; with no match, A.
        /// An empty list selects nothing.
        /// </summary>
        private void PopulateComboBox()
        {
            ComboBoxItem activeItem = null;
            m_cmbUnitSet.Properties.Items.Clear();
            // Clears any selection left over from the previous item list before it is rebuilt.
            m_cmbUnitSet.SelectedItem = null;
            foreach(var preferences in _preferencesSets)
            {
                var item = new ComboBoxItem( preferences.Name, preferences );
                if(preferences.SystemName == _activeUnitSet.SystemName)
                {
                    item = new ComboBoxItem( preferences.Name + " (active)", preferences );
                }
                m_cmbUnitSet.Properties.Items.Add( item );
                if(activeItem == null)
                {
                    activeItem = item;
                }
                if(preferences.SystemName == _preferredUnitSet.SystemName)
                {
                    activeItem = item;
                }
            }
            m_cmbUnitSet.SelectedItem = activeItem;
        }

        /// <summary>
        /// Rebuilds the grid for _preferredUnitSet: one row per physical quantity, sorted by name,
        /// with its preference flag, default unit symbol, comma-joined unit subset and the
        /// preferences object itself, then binds it and configures each column.
        /// </summary>
        private void PopulateGrid()
        {
            // True when the tree list already had columns before binding; only when it had none is
            // the object column removed and the columns best-fitted.
            bool hackIsSettingsWindow = m_lstDetail.Columns.Count > 0;
            var dataTable = new DataTable();
            dataTable.Columns.Add( new DataColumn( "Index", typeof( int ) ) );
            dataTable.Columns.Add( new DataColumn( "IndexInPhysicalQuantities", typeof( int ) ) );
            dataTable.Columns.Add( new DataColumn( "Name", typeof( string ) ) );
            dataTable.Columns.Add( new DataColumn( "IsPreferred", typeof( bool ) ) );
            dataTable.Columns.Add( new DataColumn( "DefaultUnit", typeof( string ) ) );
            dataTable.Columns.Add( new DataColumn( "PreferredUnits", typeof( string ) ) );
            dataTable.Columns.Add( new DataColumn( "PhysicalQuantityPreferences", typeof( PhysicalQuantityPreferences ) ) );
            int ndx = 0;
            foreach(var pq in PhysicalQuantity.AllPhysicalQuantities.OrderBy( q => q.Name ))
            {
                var preferences = _preferredUnitSet[pq];
                var row = dataTable.NewRow();
                // Rows are numbered in sorted order; UpdateGrid later uses a node's Id as the
                // position of its row in this table.
                row["Index"] = ndx++;
                row["IndexInPhysicalQuantities"] = -1;
                row["Name"] = pq.Name;
                row["IsPreferred"] = preferences.IsPreferred;
                row["DefaultUnit"] = preferences.DefaultUnit.Symbol;
                row["PreferredUnits"] = FormatUnitList( preferences.PreferredUnits, ", " );
                row["PhysicalQuantityPreferences"] = preferences;
                dataTable.Rows.Add( row );
            }

            m_lstDetail.BeginUpdate();
            m_lstDetail.ClearNodes();
            // Marks all freshly added rows as unchanged before binding.
            dataTable.AcceptChanges();
            m_lstDetail.DataSource = dataTable;
            m_lstDetail.ExpandAll();
            foreach(TreeListNode node in m_lstDetail.Nodes)
            {
                // Each node keeps its preferences object in Tag, and every edit handler reads it
                // from there through GetSelectedPhysicalQuantityPreferences, so edits change that
                // object directly.
                node.Tag = node.GetValue( "PhysicalQuantityPreferences" );
            }
            if(!hackIsSettingsWindow)
            {
                m_lstDetail.Columns.Remove( m_lstDetail.Columns["PhysicalQuantityPreferences"] );
            }
            // Only IsPreferred and DefaultUnit can ever be editable, and only for a customizable
            // set; for a system-defined set every column ends up read-only and
            // OnTreeListCustomDrawColumnHeader grays all headers.
            foreach(TreeListColumn column in m_lstDetail.Columns)
            {
                bool canEdit = false;
                switch(column.FieldName)
                {
                    case "IsPreferred":
                        canEdit = _canCustomize;
                        column.ColumnEdit = m_repositoryItemCheckEdit;
                        column.Visible = _enableColumnVisible;
                        break;

                    case "Name":
                        column.Caption = "Physical Quantity";
                        break;

                    case "DefaultUnit":
                        column.Caption = "Default Unit";
                        canEdit = _canCustomize;
                        column.ColumnEdit = m_repositoryItemComboBox;
                        break;

                    case "PreferredUnits":
                        column.Caption = "Unit Subset";
                        break;
                }
                column.OptionsColumn.AllowEdit = canEdit;
                column.OptionsColumn.ReadOnly = !canEdit;
            }

            if(!hackIsSettingsWindow)
            {
                // Auto width would stretch columns to the control width and override the best-fit
                // widths computed next.
                m_lstDetail.OptionsView.AutoWidth = false;
                m_lstDetail.BestFitColumns();
            }
            m_lstDetail.EndUpdate();
        }

        /// <summary>
        /// Refreshes one row from an edited preferences object after the edit dialog closes; index
        /// is the node Id. Nothing happens when the data source is not a DataTable.
        /// </summary>
        private void UpdateGrid( PhysicalQuantityPreferences preferences, int index )
        {
            var dataTable = m_lstDetail.DataSource as DataTable;
            if(dataTable != null)
            {
                var row = dataTable.Rows[index];
                row["IsPreferred"] = preferences.IsPreferred;
                row["DefaultUnit"] = preferences.DefaultUnit.Symbol;
                row["PreferredUnits"] = FormatUnitList( preferences.PreferredUnits, " ; " );
                dataTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Lists each known angle convention, displayed by its ToString text and tagged with the
        /// convention, then selects the one used by the viewed set.
        /// </summary>
        private void PopulateAngleConventions()
        {
            m_cmbAngleConvention.Properties.Items.Clear();
            m_cmbAngleConvention.SelectedIndex = -1;
            foreach(var angleConvention in AngleConvention.AllConventions)
            {
                var item = new ComboBoxItem( angleConvention.ToString(), angleConvention );
                m_cmbAngleConvention.Properties.Items.Add( item );
            }

            UpdateSelectedAngleConvention();
        }

        /// <summary>
        /// Selects the item whose tagged convention equals, by ==, the viewed set's default. Each
        /// selection change raises SelectedValueChanged, whose handler writes the selected
        /// convention back into the matching working set.
        /// </summary>
        private void UpdateSelectedAngleConvention()
        {
            int ndx = 0;
            foreach(ComboBoxItem item in m_cmbAngleConvention.Properties.Items)
            {
                var angleConvention = item.Tag as AngleConvention;
                if(angleConvention != null && angleConvention == _preferredUnitSet.DefaultAngleConvention)
                {
                    m_cmbAngleConvention.SelectedIndex = ndx;
                    break;
                }
                ndx++;
            }
            // Falls back to the first convention when the set's default is not in the list, which
            // then becomes the set's stored default through the change handler.
            if(m_cmbAngleConvention.SelectedItem == null && m_cmbAngleConvention.Properties.Items.Count > 0)
            {
                m_cmbAngleConvention.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same scheme as the angle conventions, applied to plot layout conventions and the set's
        /// DefaultPlotLayoutConvention.
        /// </summary>
        private void PopulatePlotLayoutConventions()
        {
            _cmbPlotLayoutConvention.Properties.Items.Clear();
            _cmbPlotLayoutConvention.SelectedIndex = -1;
            foreach(var angleConvention in PlotLayoutConvention.AllConventions)
            {
                var item = new ComboBoxItem( angleConvention.ToString(), angleConvention );
                _cmbPlotLayoutConvention.Properties.Items.Add( item );
            }

            UpdateSelectedPlotLayoutConvention();
        }

        /// <summary>
        /// Matches by == against the viewed set's default and falls back to the first item, like
        /// UpdateSelectedAngleConvention.
        /// </summary>
        private void UpdateSelectedPlotLayoutConvention()
        {
            int ndx = 0;
            foreach(ComboBoxItem item in _cmbPlotLayoutConvention.Properties.Items)
            {
                var convention = item.Tag as PlotLayoutConvention;
                if(convention != null && convention == _preferredUnitSet.DefaultPlotLayoutConvention)
                {
                    _cmbPlotLayoutConvention.SelectedIndex = ndx;
                    break;
                }
                ndx++;
            }
            if(_cmbPlotLayoutConvention.SelectedItem == null && _cmbPlotLayoutConvention.Properties.Items.Count > 0)
            {
                _cmbPlotLayoutConvention.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Joins unit symbols with the separator placed only between items: units m and cm with ",
        /// " give "m, cm"; no units give an empty string.
        /// </summary>
        private static string FormatUnitList( IEnumerable<Unit> units, string separator )
        {
            var builder = new System.Text.StringBuilder();
            foreach(var unit in units)
            {
                if(builder.Length > 0)
                {
                    builder.Append( separator );
                }
                builder.Append( unit.Symbol );
            }
            return builder.ToString();
        }

        /// <summary>
        /// Applies the current _canCustomize state: focused row and cell highlighting only when
        /// editable, re-selects both conventions for the newly viewed set, and enables or disables
        /// the convention combos and the edit button.
        /// </summary>
        private void UpdateUI()
        {
            m_lstDetail.OptionsSelection.EnableAppearanceFocusedCell = _canCustomize;
            m_lstDetail.OptionsSelection.EnableAppearanceFocusedRow = _canCustomize;
            m_lstDetail.OptionsView.FocusRectStyle = _canCustomize
                ? DrawFocusRectStyle.RowFocus
                : DrawFocusRectStyle.None;

            UpdateSelectedAngleConvention();
            UpdateSelectedPlotLayoutConvention();

            m_cmbAngleConvention.Enabled = _canCustomize;
            _cmbPlotLayoutConvention.Enabled = _canCustomize;
            m_btnEdit.Enabled = _canCustomize;
        }

        /// <summary>
        /// Returns the preferences of the first selected node, or null when nothing is selected or
        /// the set is system-defined; that null is what keeps every edit handler from touching
        /// read-only sets.
        /// </summary>
        private PhysicalQuantityPreferences GetSelectedPhysicalQuantityPreferences()
        {
            if(_canCustomize && m_lstDetail.Selection.Count > 0)
            {
                return m_lstDetail.Selection[0].Tag as PhysicalQuantityPreferences;
            }
            return null;
        }

        #region Event Handler

        /// <summary>
        /// Switches the viewed set to the picked item's set; _activeUnitSet is not changed here.
        /// UpdateUI runs before PopulateGrid, and both depend on _canCustomize having just been
        /// recomputed.
        /// </summary>
        private void OnActiveUnitSetChanged( object sender, EventArgs e )
        {
            var comboBox = sender as ComboBoxEdit;
            if(comboBox != null)
            {
                var selectedItem = comboBox.SelectedItem as ComboBoxItem;
                if(selectedItem != null)
                {
                    _preferredUnitSet = selectedItem.Tag as PhysicalQuantityPreferencesSet;
                    if(_preferredUnitSet != null)
                    {
                        _canCustomize = !_preferredUnitSet.IsSystemDefined;
                    }

                    UpdateUI();
                    PopulateGrid();
                    UpdateWarningVisibility();
                }
            }
        }

        /// <summary>
        /// The read-only warning is shown exactly for system-defined sets, the ones the grid
        /// refuses to edit.
        /// </summary>
        private void UpdateWarningVisibility()
        {
            m_labelControlReadOnlyWarning.Visible = _preferredUnitSet.IsSystemDefined;
        }

        /// <summary>
        /// Routes double-clicks through the edit button, so they behave the same as clicking Edit,
        /// including doing nothing for a read-only set.
        /// </summary>
        private void OnDetailListDoubleClick( object sender, MouseEventArgs e )
        {
            m_btnEdit.PerformClick();
        }

        /// <summary>
        /// Hands the working list and both current sets to the manage dialog; on OK all three are
        /// taken over from the dialog and the combos are rebuilt, which also re-triggers the grid
        /// rebuild through the unit-set combo.
        /// </summary>
        private void OnManageUnitSetsClick( object sender, EventArgs e )
        {
            ManageUnitSetsDialog dlg = new ManageUnitSetsDialog
            {
                PreferencesSets = _preferencesSets,
                PreferedUnitSet = _preferredUnitSet,
                ActiveUnitSet = _activeUnitSet
            };
            if(dlg.ShowDialog( this ) == DialogResult.OK)
            {
                _preferencesSets = dlg.PreferencesSets;
                _preferredUnitSet = dlg.PreferedUnitSet;
                _activeUnitSet = dlg.ActiveUnitSet;
                PopulateAngleConventions();
                PopulatePlotLayoutConventions();
                PopulateComboBox();
            }
        }

        /// <summary>
        /// Opens the edit dialog on the selected preferences object, then refreshes that node's row
        /// from the same object; an ApplicationException raised while updating is shown to the
        /// user.
        /// </summary>
        private void OnEditClick( object sender, EventArgs e )
        {
            var preferences = GetSelectedPhysicalQuantityPreferences();
            if(preferences != null)
            {
                EditUnitPreferencesDialog dlg = new EditUnitPreferencesDialog { Preferences = preferences };
                if(dlg.ShowDialog( this ) == DialogResult.OK)
                {
                    try
                    {
                        var node = m_lstDetail.Selection[0];
                        UpdateGrid( preferences, node.Id );
                    }
                    catch(ApplicationException ex)
                    {
                        LantariaMessageBox.ShowError( ex );
                    }
                }
            }
        }

        /// <summary>
        /// When the default-unit editor opens, its items are rebuilt from the selected quantity's
        /// unit subset, and the current default is selected by SystemName. With subset m, km, cm
        /// and default km, km is selected; if the default is not in the subset, m, the first, is
        /// selected.
        /// </summary>
        private void OnTreeListShowEditor( object sender, EventArgs e )
        {
            if(m_lstDetail.FocusedColumn.FieldName == "DefaultUnit")
            {
                var preferences = GetSelectedPhysicalQuantityPreferences();
                if(preferences != null)
                {
                    // Get the current editor object.
                    var combo = (ComboBoxEdit)m_lstDetail.ActiveEditor;
                    combo.SelectedIndex = -1;
                    combo.Properties.Items.Clear();
                    ComboBoxItem selectedUnit = null;
                    foreach(var unit in preferences.PreferredUnits)
                    {
                        var unitItem = new ComboBoxItem( unit.Symbol, unit );
                        combo.Properties.Items.Add( unitItem );
                        if(preferences.DefaultUnit.SystemName == unit.SystemName)
                        {
                            selectedUnit = unitItem;
                        }
                    }
                    if(selectedUnit != null)
                    {
                        combo.SelectedItem = selectedUnit;
                    }
                    else if(combo.Properties.Items.Count > 0)
                    {
                        combo.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the chosen unit into the preferences object. The SystemName comparison skips the
        /// write when the selection made on opening the editor just repeats the current default.
        /// </summary>
        private void OnDefaultUnitChanged( object sender, EventArgs e )
        {
            var preferences = GetSelectedPhysicalQuantityPreferences();
            if(preferences != null)
            {
                var item = ((ComboBoxEdit)m_lstDetail.ActiveEditor).SelectedItem as ComboBoxItem;
                if(item != null)
                {
                    var unit = item.Tag as Unit;
                    if(unit != null && preferences.DefaultUnit.SystemName != unit.SystemName)
                    {
                        preferences.DefaultUnit = unit;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the checkbox state straight into the selected preferences object.
        /// </summary>
        private void OnEnabledChanged( object sender, EventArgs e )
        {
            var preferences = GetSelectedPhysicalQuantityPreferences();
            if(preferences != null)
            {
                CheckEdit checkBox = (CheckEdit)m_lstDetail.ActiveEditor;
                preferences.IsPreferred = checkBox.Checked;
            }
        }

        /// <summary>
        /// The search event may arrive off the UI thread, so the call is re-posted with BeginInvoke
        /// before the filter text is stored and the tree is refiltered.
        /// </summary>
        private void OnSearchEditValueChanged( string text )
        {
            if(InvokeRequired)
            {
                BeginInvoke( new Action<string>( OnSearchEditValueChanged ), text );
                return;
            }
            _filterText = text;
            m_lstDetail.FilterNodes();
        }

        /// <summary>
        /// Hides a node only when neither its name nor its default unit symbol matches the wildcard
        /// pattern, ignoring case; matching nodes are left to the default filter handling.
        /// </summary>
        private void OnFilterNode( object sender, FilterNodeEventArgs e )
        {
            if(!string.IsNullOrEmpty( _filterText ))
            {
                bool matchName = Wildcard.IsMatchFound( _filterText, e.Node["Name"].ToString(), RegexOptions.IgnoreCase );
                bool matchUnit = Wildcard.IsMatchFound( _filterText, e.Node["DefaultUnit"].ToString(), RegexOptions.IgnoreCase );
                if(!matchName && !matchUnit)
                {
                    e.Node.Visible = false;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Removes the clear-filter, filter-editor and filter-row commands from the column header
        /// menu, in line with the filter panel never being shown; other menu items stay.
        /// </summary>
        private void OnTreeListPopupMenuShowing( object sender, PopupMenuShowingEventArgs e )
        {
            if(e.Menu.MenuType == TreeListMenuType.Column)
            {
                foreach(DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
                {
                    var tag = item.Tag;
                    if(tag is TreeListStringId)
                    {

                        var tlsi = (TreeListStringId)tag;
                        switch(tlsi)
                        {
                            case TreeListStringId.FilterClearCommand: // hide filter clear command
                            case TreeListStringId.FilterBuilderCommand: //hide Filter editor
                            case TreeListStringId.FilterShowRowCommand: //hide show filter row
                                item.Visible = false;
                                break;
                        }
                    }

                }
               
            }
        }

        /// <summary>
        /// Grays headers of non-editable columns so users can see which columns accept input.
        /// </summary>
        private void OnTreeListCustomDrawColumnHeader( object sender, CustomDrawColumnHeaderEventArgs e )
        {
            if(e.Column != null && !e.Column.OptionsColumn.AllowEdit)
            {
                e.Appearance.ForeColor = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Paints each cell with its editor's painter and marks it handled so the default cell
        /// drawing is skipped.
        /// </summary>
        private void OnCustomDrawNodeCell( object sender, CustomDrawNodeCellEventArgs e )
        {
            e.EditPainter.Draw( new ControlGraphicsInfoArgs( e.EditViewInfo, e.Cache, e.Bounds ) );
            e.Handled = true;
        }

        /// <summary>
        /// Stores the selected angle convention in the working set whose SystemName matches the
        /// viewed set, only when exactly one set matches; it also fires while the combo is being
        /// filled.
        /// </summary>
        private void OnComboBoxAngleConventionSelectedValueChanged( object sender, EventArgs e )
        {
            var activeSets = _preferencesSets.Where( p => p.SystemName == _preferredUnitSet.SystemName );
            var selectedItem = m_cmbAngleConvention.SelectedItem as ComboBoxItem;
            if(selectedItem != null && activeSets.Count() == 1)
            {
                var selectedSet = activeSets.First();
                selectedSet.DefaultAngleConvention = (AngleConvention)selectedItem.Tag;
            }
        }

        /// <summary>
        /// Same as the angle handler, for the plot layout convention.
        /// </summary>
        private void OnComboBoxPlotLayoutConventionSelectedValueChanged( object sender, EventArgs e )
        {
            var activeSets = _preferencesSets.Where( p => p.SystemName == _preferredUnitSet.SystemName );
            var selectedItem = _cmbPlotLayoutConvention.SelectedItem as ComboBoxItem;
            if(selectedItem != null && activeSets.Count() == 1)
            {
                var selectedSet = activeSets.First();
                selectedSet.DefaultPlotLayoutConvention = (PlotLayoutConvention)selectedItem.Tag;
            }
        }

        /// <summary>
        /// Converts the editor value to its ToString text so it fits the string-typed DefaultUnit
        /// column; a null value is left to the default parsing.
        /// </summary>
        private void OnParsingDefaultUnitValue( object sender, ConvertEditValueEventArgs e )
        {
            if(e.Value != null)
            {
                e.Value = e.Value.ToString();
                e.Handled = true;
            }
        }

        #endregion Event Handler
    }
}
