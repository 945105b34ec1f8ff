/*
 * Lets the user pick an output unit for each physical quantity in a grid that edits, in place, the
 * BindingList passed to the constructor; the list is bound as the grid's data source on Load.
 * Whenever an editor opens, the Unit column's combo box is refilled with the focused record's
 * preferred unit symbols. Choosing one sets UnitSymbol, which looks the unit up among the
 * quantity's units. A custom row filter combines the "Used" check box with wildcard search text,
 * and the search, check box and unit-set handlers refresh the view so the filter is applied again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common;

public partial class OutputUnitsConfigurationDialog : LantariaDialogBox
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("OutputUnitsConfigurationDialog");

    private readonly BindingList<OutputUnitRecord> m_outputUnits;
    private string m_filterText;

    /// <summary>
    /// Setting this stores the text, shows it in the search control and refreshes the grid control.
    /// </summary>
    public string FilterText
    {
        get { return m_filterText; }
        set
        {
            m_filterText = value;
            m_searchControl.Text = m_filterText;
            m_gridControlOutputUnits.Refresh();
        }
    }

    public BindingList<OutputUnitRecord> OutputUnits
    {
        get { return m_outputUnits; }
    }

    /// <summary>
    /// One grid row: the quantity and the Used flag are fixed at construction, and only the unit
    /// can change.
    /// </summary>
    public class OutputUnitRecord
    {
        private readonly PhysicalQuantity m_quantity;
        private Unit m_unit;
        private readonly bool m_used;

        public string QuantityName
        {
            get
            {
                return m_quantity.Name;
            }
        }

        public string UnitSymbol
        {
            get
            {
                return m_unit.Symbol;
            }
            set
            {
                // Single throws unless exactly one of the quantity's units has this symbol, so
                // each symbol offered from PreferredUnits must also appear exactly once in Units.
                m_unit = m_quantity.Units.Single(eqt => eqt.Symbol == value);
            }
        }

        public PhysicalQuantity Quantity
        {
            get
            {
                return m_quantity;
            }
        }

        public Unit Unit
        {
            get
            {
                return m_unit;
            }
            set
            {
                m_unit = value;
            }
        }

        public bool Used
        {
            get
            {
                return m_used;
            }
        }

        public OutputUnitRecord(PhysicalQuantity quantity, Unit unit, bool used)
        {
            m_quantity = quantity;
            m_unit = unit;
            m_used = used;
        }
    }

    private OutputUnitsConfigurationDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The list is kept by reference, so edits made in the grid are visible to the caller through
    /// the same list or through OutputUnits.
    /// </summary>
    public OutputUnitsConfigurationDialog(BindingList<OutputUnitRecord> units) : this()
    {
        m_outputUnits = units;
    }

    private void OnLoad(object sender, EventArgs e)
    {
        BindParameters();
    }

    private void BindParameters()
    {
        m_gridControlOutputUnits.DataSource = OutputUnits;
    }

    private void OnGridControlOutputUnitsShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Items are cleared for every editor that opens, so only the UnitSymbol column gets
        // choices, and those come from the focused row's quantity.
        m_repositoryItemComboBoxUnit.Items.Clear();

        if (m_gridViewOutputUnits.FocusedColumn.FieldName == "UnitSymbol")
        {
            OutputUnitRecord record = m_gridViewOutputUnits.GetFocusedRow() as OutputUnitRecord;
            if (record != null)
            {
                foreach (Unit unit in record.Quantity.PreferredUnits)
                {
                    m_repositoryItemComboBoxUnit.Items.Add(unit.Symbol);
                }
            }
        }
    }

    private void OnInitializeUnitClick(object sender, EventArgs e)
    {
        InitializeWithUnitSetDialog dialog = new InitializeWithUnitSetDialog();
        if (LantariaMessageBox.ShowDialogCentered(this, dialog) == DialogResult.OK)
        {
            foreach (PhysicalQuantityPreferences preference in dialog.PreferenceSet.Preferences)
            {
                var preference1 = preference;
                // SingleOrDefault throws if two records hold the same quantity. A match keeps its
                // Used flag, while a newly added record has Used set to false and stays hidden
                // while the "Used" box is checked.
                OutputUnitRecord foundRecord = m_outputUnits.SingleOrDefault(eqt => eqt.Quantity == preference1.Quantity);
                if (foundRecord != null)
                {
                    foundRecord.Unit = preference1.DefaultUnit;
                }
                else
                {
                    m_outputUnits.Add(new OutputUnitRecord(preference1.Quantity, preference1.DefaultUnit, false));
                }
            }
        }
        // Runs even when the unit-set dialog is cancelled, which only refilters the unchanged
        // list.
        m_gridViewOutputUnits.RefreshData();
    }

    private void OnSimpleButtonOkClick(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void OnGridViewOutputUnitsCustomRowFilter(object sender, RowFilterEventArgs e)
    {
        BindingList<OutputUnitRecord> list = (BindingList<OutputUnitRecord>) m_gridControlOutputUnits.DataSource;
        if (list != null)
        {
            // ListSourceRow indexes the bound list itself, not the visible grid row order.
            OutputUnitRecord record = list[e.ListSourceRow];
            // This equals Used || !Checked: with the box checked only used rows pass, and with it
            // unchecked every row passes.
            var usedVisible = record.Used || (!record.Used && !m_checkEditFilterUsed.Checked);
            Wildcard w = new Wildcard(m_filterText, RegexOptions.IgnoreCase);
            bool searchTextFound = string.IsNullOrEmpty(m_filterText) || w.IsMatch(record.QuantityName) ||
                                   w.IsMatch(record.UnitSymbol);
            e.Visible = usedVisible && searchTextFound;
            // Marking the event handled makes e.Visible the final decision for the row.
            e.Handled = true;
        }
    }

    private void OnGridViewOutputUnitsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        GridView view = sender as GridView;
        if (view != null)
        {
            var info = view.GetViewInfo() as GridViewInfo;
            if (info != null)
            {
                var rowInfo = info.GetGridRowInfo(e.RowHandle);
                // Clearing the row's line info before each cell is drawn stops the grid lines of
                // that row from being painted.
                rowInfo.Lines.Clear();
            }
        }
    }

    /// <summary>
    /// When called off the UI thread, BeginInvoke queues the action and returns at once, so
    /// exceptions thrown by the action then are not caught here.
    /// </summary>
    private void ExecuteInMainThread(Action action)
    {
        try
        {
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            LantariaMessageBox.ShowUnhandledError(ex);
        }
    }

    private void OnSearchControlSearchEditValueChanged(string obj)
    {
        m_filterText = obj;
        // The stored text is read by the custom row filter, which runs again when the view data is
        // refreshed.
        ExecuteInMainThread(RefreshData);
    }

    private void RefreshData()
    {
        m_gridViewOutputUnits.RefreshData();
    }

    private void OnCheckEditFilterUsedCheckedChanged(object sender, EventArgs e)
    {
        // Refreshing the view applies the row filter again with the new check box state.
        m_gridViewOutputUnits.RefreshData();
    }
}
