/*
 * Provides a search bar that filters an NTreeList on one column. The user types text, picks a
 * string comparison option and a column, and the control sets that column's VisibleFilter.
 * Pressing Enter, leaving the text box or changing either combo box first clears the filters on
 * all columns. It then rebuilds a single filter only when text, option and column are all present.
 * Reset clears the filters and all three inputs.
 */
using System;
using System.Windows.Forms;

using Nevron.UI;

using Nevron.UI.WinForm.Controls;


namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    public class TreeListStringFilter : UserControl
    {
        private NTreeList m_treeList;
        private NTreeListColumnStringFilter m_filterDefinition;
        private System.ComponentModel.IContainer components;
        private NUIPanel m_pnlContainer;
        private TableLayoutPanel tableLayoutPanel1;
        private Label m_lblSearch;
        private NComboBox m_cmbFilterOptions;
        private NComboBox m_cmbDisplayColumns;
        private Label m_lblOperator;
        private Label m_lblIn;
        private NTextBox m_txtSearch;
        private NButton m_btnReset;

        public TreeListStringFilter()
        {
            // FillFilterOptions needs the combo box that InitializeComponent creates. Reset here
            // finds no tree list yet, so it only clears the inputs.
            InitializeComponent();
            FillFilterOptions();
            Reset();
        }

        /// <summary>
        /// Assigning null leaves the column drop-down empty, so no filter can be built until a tree
        /// list is set.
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
                ClearDisplayColumns();
                FillDisplayColumns();
            }
        }

        private void FillDisplayColumns()
        {
            if (m_treeList != null)
            {
                foreach (NTreeListColumn column in m_treeList.Columns)
                {
                    // Column names, not captions, fill the list, because CreateAndApplyFilter
                    // looks the column up by this same name.
                    m_cmbDisplayColumns.Items.Add(column.Name);
                }
            }
        }

        private void ClearDisplayColumns()
        {
            m_cmbDisplayColumns.Items.Clear();
        }

        private void FillFilterOptions()
        {
            m_cmbFilterOptions.FillFromEnum(typeof(CommonStringOptions));
        }

        private void RemoveFilters()
        {
            if (m_treeList != null)
            {
                foreach (NTreeListColumn column in m_treeList.Columns)
                {
                    column.VisibleFilter = null;
                }
            }
        }

        private void CreateAndApplyFilter()
        {
            // All three inputs must be set. For example, the text "ab" with an option but no
            // column creates nothing, and the tree stays unfiltered after RemoveFilters.
            if (m_txtSearch.Text.Length > 0 && m_cmbFilterOptions.SelectedItem != null && m_cmbDisplayColumns.SelectedItem != null)
            {
                m_filterDefinition = new NTreeListColumnStringFilter(m_txtSearch.Text, false, (CommonStringOptions)m_cmbFilterOptions.SelectedItem);
                string column = m_cmbDisplayColumns.SelectedItem.ToString();

                m_treeList.Columns[column].VisibleFilter = m_filterDefinition;
            }
        }

        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter triggers filtering; other keystrokes just edit the text.
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (m_txtSearch.Text.Length > 0)
                {
                    RemoveFilters();
                    CreateAndApplyFilter();
                }
                else
                {
                    RemoveFilters();
                }
            }
        }

        private void OnSearchLeave(object sender, EventArgs e)
        {
            if (m_txtSearch.Text.Length > 0)
            {
                RemoveFilters();
                CreateAndApplyFilter();
            }
            else
            {
                RemoveFilters();
            }
        }

        private void OnResetClick(object sender, EventArgs e)
        {
            Reset();
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combo boxes share this handler. A cleared selection in either one only removes
            // the filters.
            if (!(sender is NComboBox control))
            {
                return;
            }
            if (control.SelectedItem != null)
            {
                RemoveFilters();
                CreateAndApplyFilter();
            }
            else
            {
                RemoveFilters();
            }
        }

        public void Reset()
        {
            // The filters are removed first, and the inputs are then cleared, so later events find
            // incomplete inputs and build no filter.
            RemoveFilters();
            m_txtSearch.Text = "";
            m_cmbFilterOptions.SelectedIndex = -1;
            m_cmbDisplayColumns.SelectedItem = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_pnlContainer = new NUIPanel();
            tableLayoutPanel1 = new TableLayoutPanel();
            m_btnReset = new NButton();
            m_lblSearch = new Label();
            m_cmbFilterOptions = new NComboBox();
            m_cmbDisplayColumns = new NComboBox();
            m_lblOperator = new Label();
            m_lblIn = new Label();
            m_txtSearch = new NTextBox();
            m_pnlContainer.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // m_pnlContainer
            // 
            m_pnlContainer.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            m_pnlContainer.Controls.Add(tableLayoutPanel1);
            m_pnlContainer.Dock = DockStyle.Fill;
            m_pnlContainer.Location = new System.Drawing.Point(0, 0);
            m_pnlContainer.Name = "m_pnlContainer";
            m_pnlContainer.Size = new System.Drawing.Size(550, 28);
            m_pnlContainer.TabIndex = 2;
            m_pnlContainer.Text = "nUIPanel1";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 7;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(m_btnReset, 7, 0);
            tableLayoutPanel1.Controls.Add(m_lblSearch, 0, 0);
            tableLayoutPanel1.Controls.Add(m_cmbFilterOptions, 3, 0);
            tableLayoutPanel1.Controls.Add(m_cmbDisplayColumns, 5, 0);
            tableLayoutPanel1.Controls.Add(m_lblOperator, 2, 0);
            tableLayoutPanel1.Controls.Add(m_lblIn, 4, 0);
            tableLayoutPanel1.Controls.Add(m_txtSearch, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
            tableLayoutPanel1.Size = new System.Drawing.Size(550, 28);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // m_btnReset
            // 
            m_btnReset.Dock = DockStyle.Fill;
            m_btnReset.Image = Properties.Resources.Reset;
            m_btnReset.Location = new System.Drawing.Point(524, 3);
            m_btnReset.Name = "m_btnReset";
            m_btnReset.Size = new System.Drawing.Size(23, 20);
            m_btnReset.TabIndex = 12;
            m_btnReset.TransparentBackground = true;
            m_btnReset.UseVisualStyleBackColor = false;
            m_btnReset.Click += OnResetClick;
            // 
            // m_lblSearch
            // 
            m_lblSearch.AutoSize = true;
            m_lblSearch.Dock = DockStyle.Fill;
            m_lblSearch.Location = new System.Drawing.Point(3, 0);
            m_lblSearch.Name = "m_lblSearch";
            m_lblSearch.Size = new System.Drawing.Size(44, 26);
            m_lblSearch.TabIndex = 0;
            m_lblSearch.Text = "Search";
            m_lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_cmbFilterOptions
            // 
            m_cmbFilterOptions.Dock = DockStyle.Fill;
            m_cmbFilterOptions.Location = new System.Drawing.Point(239, 3);
            m_cmbFilterOptions.Name = "m_cmbFilterOptions";
            m_cmbFilterOptions.Size = new System.Drawing.Size(126, 20);
            m_cmbFilterOptions.TabIndex = 2;
            m_cmbFilterOptions.Text = "nComboBox1";
            m_cmbFilterOptions.SelectedIndexChanged += OnSelectedIndexChanged;
            // 
            // m_cmbDisplayColumns
            // 
            m_cmbDisplayColumns.Dock = DockStyle.Fill;
            m_cmbDisplayColumns.Location = new System.Drawing.Point(392, 3);
            m_cmbDisplayColumns.Name = "m_cmbDisplayColumns";
            m_cmbDisplayColumns.Size = new System.Drawing.Size(126, 20);
            m_cmbDisplayColumns.TabIndex = 3;
            m_cmbDisplayColumns.Text = "nComboBox2";
            m_cmbDisplayColumns.SelectedIndexChanged += OnSelectedIndexChanged;
            // 
            // m_lblOperator
            // 
            m_lblOperator.AutoSize = true;
            m_lblOperator.Dock = DockStyle.Fill;
            m_lblOperator.Location = new System.Drawing.Point(185, 0);
            m_lblOperator.Name = "m_lblOperator";
            m_lblOperator.Size = new System.Drawing.Size(48, 26);
            m_lblOperator.TabIndex = 4;
            m_lblOperator.Text = "Operator";
            m_lblOperator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblIn
            // 
            m_lblIn.AutoSize = true;
            m_lblIn.Dock = DockStyle.Fill;
            m_lblIn.Location = new System.Drawing.Point(371, 0);
            m_lblIn.Name = "m_lblIn";
            m_lblIn.Size = new System.Drawing.Size(15, 26);
            m_lblIn.TabIndex = 5;
            m_lblIn.Text = "in";
            m_lblIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_txtSearch
            // 
            m_txtSearch.Dock = DockStyle.Fill;
            m_txtSearch.Location = new System.Drawing.Point(53, 3);
            m_txtSearch.Name = "m_txtSearch";
            m_txtSearch.Size = new System.Drawing.Size(126, 18);
            m_txtSearch.TabIndex = 6;
            m_txtSearch.Text = "";
            m_txtSearch.Leave += OnSearchLeave;
            m_txtSearch.KeyPress += OnKeyPress;
            // 
            // TreeListStringFilter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_pnlContainer);
            MinimumSize = new System.Drawing.Size(500, 28);
            Name = "TreeListFilter";
            Size = new System.Drawing.Size(550, 28);
            m_pnlContainer.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
