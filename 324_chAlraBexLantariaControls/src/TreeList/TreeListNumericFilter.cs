using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.Filters;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Controls.Properties;

namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    /// <summary>
    /// Summary description for TreeListNumericFilter.
    /// </summary>
    public partial class TreeListNumericFilter : UserControl
    {
        #region Members
        private NTreeList m_treeList;
        /// <summary>
        /// Replaced by a new instance on every successful apply; set nowhere else.
        /// </summary>
        private NTreeListColumnNumericFilter m_filterDefinition; // holds the filter
        #endregion

        #region Constructor
        public TreeListNumericFilter()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The operator list is filled once here. The column list is filled only when TreeList
            // is set.
            FillFilterOperators();

            // Starts with empty values and no selections, so nothing is applied until a column, an
            // operator and a first value are all given.
            this.Reset();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Sets and gets the tree list associated with the filter.
        /// </summary>
        public NTreeList TreeList
        {
            get
            {
                return m_treeList;
            }
            set
            {
                m_treeList = value;
                // Clearing first keeps columns of a previously set list out of the combo; the
                // current column selection is lost with the items.
                ClearDisplayColumns();
                FillDisplayColumns();
            }
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Fills the Display Column combo box with data.
        /// </summary>
        private void FillDisplayColumns()
        {
            // Put all columns into the combo box for selection
            if (m_treeList != null)
            {
                foreach (NTreeListColumn column in m_treeList.Columns)
                {
                    // Column names are stored and later used as the key into m_treeList.Columns.
                    m_cmbDisplayColumns.Items.Add(column.Name);
                }
            }
        }
        /// <summary>
        /// Clears the Display Column combo box of all items.
        /// </summary>
        private void ClearDisplayColumns()
        {
            m_cmbDisplayColumns.Items.Clear();
        }
        /// <summary>
        /// Fills the Operator combo box with the NumericOptions enum.
        /// </summary>
        private void FillFilterOperators()
        {
            m_cmbOperator.FillFromEnum(typeof(CommonNumericOptions));
        }
        /// <summary>
        /// Creates and applies the filter to the tree list.
        /// </summary>
        private void CreateAndApplyFilter()
        {
            // Make sure this filter's parameters are valid
            if (m_nudValue1.Text.Length > 0 && m_cmbOperator.SelectedItem != null && m_cmbDisplayColumns.SelectedItem != null)
            {
                // Create the desired filter from the two values and the selected operator
                decimal value1 = m_nudValue1.Value;
                // m_nudValue2 is enabled only for Between, yet its value is passed for every
                // operator.
                decimal value2 = m_nudValue2.Value;
                CommonNumericOptions op = (CommonNumericOptions)m_cmbOperator.SelectedItem;
                m_filterDefinition = new NTreeListColumnNumericFilter(value1, value2, op);

                // Apply the filter to the selected tree list column
                string columnToFilter = m_cmbDisplayColumns.SelectedItem.ToString();
                // Only this column gets the filter; callers clear all columns before calling this.
                m_treeList.Columns[columnToFilter].VisibleFilter = m_filterDefinition;
            }
        }
        /// <summary>
        /// Removes all tree list filters.
        /// </summary>
        private void RemoveFilters()
        {
            if (m_treeList != null)
            {
                foreach (NTreeListColumn column in m_treeList.Columns)
                {
                    // Clears every column, so this control keeps at most one column filtered at a
                    // time.
                    column.VisibleFilter = null;
                }
            }
        }
        /// <summary>
        /// Event handler for reset button clicked.
        /// </summary>
        private void OnResetClick(System.Object sender, System.EventArgs e)
        {
            Reset();
        }
        /// <summary>
        /// Event handler for key press in a value field.
        /// </summary>
        private void OnKeyPress(Object sender, KeyPressEventArgs e)
        {
            // Only Enter applies the filter; other keys just edit the value.
            if (e.KeyChar == (char)Keys.Enter)
            {
                // An empty first value means no filter; all columns are cleared.
                if (m_nudValue1.Text.Length > 0)
                {
                    // Remove any old filters
                    RemoveFilters();
                    CreateAndApplyFilter();
                }
                else
                {
                    RemoveFilters();
                }
            }
        }
        /// <summary>
        /// Event handler for a value field losing focus.
        /// </summary>
        private void OnLeave(Object sender, EventArgs e)
        {
            // Leaving either value field applies the filter the same way Enter does.
            if (m_nudValue1.Text.Length > 0)
            {
                RemoveFilters();
                CreateAndApplyFilter();
            }
            else
            {
                RemoveFilters();
            }
        }

        /// <summary>
        /// Event handler for combo box index change.
        /// </summary>
        private void OnSelectedIndexChanged(Object sender, EventArgs e)
        {
            NComboBox comboBox = sender as NComboBox;

            // If the sender is not an NComboBox, the handler returns without touching the filters.
            if (comboBox==null)
            {
                return;
            }

            // Clearing the column selection removes all filters.
            if (comboBox.SelectedItem != null)
            {
                RemoveFilters();
                CreateAndApplyFilter();
            }
            else
            {
                RemoveFilters();
            }
        }
        /// <summary>
        /// Event handler for combo box operator index change.
        /// </summary>
        private void OnOperatorSelectedIndexChanged(Object sender, EventArgs e)
        {
            if (m_cmbOperator.SelectedItem != null)
            {
                // Between is the only operator that uses the second value.
                if (CommonNumericOptions.Between.Equals(m_cmbOperator.SelectedItem))
                {
                    m_nudValue2.Enabled = true;
                }
                else
                {
                    m_nudValue2.Enabled = false;
                }
                RemoveFilters();
                CreateAndApplyFilter();
            }
            else
            {
                RemoveFilters();
            }
        }
        /// <summary>
        /// Reset the filter parameters to their empty state and clear the filter from the associated tree list.
        /// </summary>
        public void Reset()
        {
            // The value texts are emptied before the selections change. Any handler those changes
            // raise then finds the first value empty and only removes filters.
            RemoveFilters();
            m_nudValue1.Text = "";
            m_nudValue2.Text = "";
            m_cmbOperator.SelectedIndex = -1;
            m_cmbDisplayColumns.SelectedItem = null;
        }
        #endregion
    }
}
