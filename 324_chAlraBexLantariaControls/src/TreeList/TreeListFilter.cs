/*
 * Lets the user pick a filter kind for an NTreeList and shows the matching editor. Choosing a
 * TreeListFilterType in the combo box resets both editors, empties the host panel and puts the
 * chosen editor in it at its width. Setting TreeList passes the same list to both editors, which
 * live as long as this control and are only swapped in and out of the panel.
 */
using System;
using System.Windows.Forms;
using Nevron.Filters;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Controls.Properties;

namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    /// <summary>
    /// Summary description for TreeListFilter.
    /// </summary>
    public partial class TreeListFilter : UserControl
    {
        public enum TreeListFilterType
        {
            String,
            Numeric,
        }

        private readonly TreeListStringFilter m_stringFilter;
        private readonly TreeListNumericFilter m_numericFilter;
        private NTreeList m_treeList;

        public TreeListFilter()
        {
            // InitializeComponent must run first, since it creates the combo box that
            // FillFilterTypes fills.
            InitializeComponent();
            FillFilterTypes();
            m_stringFilter = new TreeListStringFilter();
            m_numericFilter = new TreeListNumericFilter();
        }

        /// <summary>
        /// Sets and gets the TreeList associated with the filter.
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
                // Both editors get the new tree list even when only one is shown, so switching
                // type later needs no more wiring.
                UpdateFilterTypesTreeLists();
            }
        }
        private void ResetFilters()
        {
            m_stringFilter.Reset();
            m_numericFilter.Reset();
        }
        private void FillFilterTypes()
        {
            m_cmbFilterType.FillFromEnum(typeof(TreeListFilterType));
        }
        private void OnSelectedIndexChanged(Object sender, EventArgs e)
        {
            // The cast relies on the selected item being a TreeListFilterType value.
            switch ((TreeListFilterType)m_cmbFilterType.SelectedItem)
            {
                case TreeListFilterType.String:
                    // Reset filter
                    ResetFilters();
                    // Both editors are reset before the swap so neither keeps inputs from before,
                    // and clearing the panel first keeps only one editor in it.
                    m_pnlFilter.Controls.Clear();
                    m_pnlFilter.Controls.Add(m_stringFilter);
                    // Set size
                    m_pnlFilter.Width = m_stringFilter.Width;
                    break;
                case TreeListFilterType.Numeric:
                    // Reset filter
                    ResetFilters();
                    m_pnlFilter.Controls.Clear();
                    m_pnlFilter.Controls.Add(m_numericFilter);
                    // Set size
                    m_pnlFilter.Width = m_numericFilter.Width;
                    break;
                default:
                    // Any other value leaves the panel empty.
                    m_pnlFilter.Controls.Clear();
                    break;
            }
        }
        internal void UpdateFilterTypesTreeLists()
        {
            m_stringFilter.TreeList = m_treeList;
            m_numericFilter.TreeList = m_treeList;
        }
    }
}
